// The host: starts the stand-in device with the app installed and feeds it the lines of standard input.
// `serve FOLDER PORT` runs the stand-in recitation server instead (see README).
using System;

namespace example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            if (args.Length == 3 && args[0] == "serve")
            {
                using var server = new StandIn.RecitationServer(args[1], int.Parse(args[2]));
                Console.WriteLine("recitation server: set HTTP_PROXY=" + server.ProxyUrl + "; Ctrl+C stops it");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            StandIn.Device.Run(typeof(slidingTap.MainActivity).Assembly, Console.In, Console.Out);
        }
    }
}
