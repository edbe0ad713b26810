using System;
using System.IO;
using StandIn;

// The device is one per process: tests take turns with it.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace slidingTap.Tests
{
    /// <summary>Starts the app on the stand-in device in a fresh data folder, as on a newly installed phone.</summary>
    static class App
    {
        public static Device Start(string dataDir = null)
        {
            dataDir ??= Path.Combine(Path.GetTempPath(), "slidingTap-" + Guid.NewGuid().ToString("N"));
            // A new process: the splash has not run yet and MainActivity has no pending request.
            splashActivity.firstTime = true;
            MainActivity.fromWhere = "";
            var device = Device.Start(typeof(MainActivity).Assembly, dataDir, TextWriter.Null);
            device.Settle();
            return device;
        }

        public static string Personal(this Device device, string file) => Path.Combine(device.DataDir, "Documents", file);
    }
}
