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
        /// <summary>The recitation server's stand-in, reached through the proxy setting for the whole test run.</summary>
        public static readonly RecitationServer Server;
        static readonly string recitations = Path.Combine(Path.GetTempPath(), "slidingTap-recitations-" + Guid.NewGuid().ToString("N"));

        static App()
        {
            Server = new RecitationServer(recitations);
            Environment.SetEnvironmentVariable("HTTP_PROXY", Server.ProxyUrl);
        }

        /// <summary>Silent MPEG audio of the given length: 38.28 frames of 1152 samples at 44.1 kHz a second.</summary>
        public static byte[] Silence(int seconds)
        {
            var frame = new byte[417];
            frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0xC4;
            var data = new byte[frame.Length * (int)Math.Ceiling(seconds * 44100 / 1152.0)];
            for (int i = 0; i < data.Length; i += frame.Length) frame.CopyTo(data, i);
            return data;
        }

        /// <summary>Puts a recitation on the server at host/path.</summary>
        public static void Recitation(string hostAndPath, int seconds)
        {
            var file = Path.Combine(recitations, hostAndPath);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, Silence(seconds));
        }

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

        public static string AppData(this Device device, string file) => Path.Combine(device.DataDir, ".config", file);
    }
}
