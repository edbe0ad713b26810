// The host: starts the stand-in device with the app installed and feeds it the lines of standard input.
using System;

namespace example
{
    public static class Program
    {
        public static void Main()
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            StandIn.Device.Run(typeof(slidingTap.MainActivity).Assembly, Console.In, Console.Out);
        }
    }
}
