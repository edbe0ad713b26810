// Stand-in for the recitation servers (server{n}.mp3quran.net), which are not reachable here: a small HTTP proxy on
// this machine that answers each request from a folder laid out as FOLDER/HOST/PATH, for example
// recitations/server7.mp3quran.net/basit/036.mp3. The app's URLs stay as they are: HTTP_PROXY points at it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIn
{
    public class RecitationServer : IDisposable
    {
        readonly TcpListener listener;
        readonly string folder;
        public readonly List<string> Requests = new List<string>();

        public RecitationServer(string folder, int port = 0)
        {
            this.folder = Path.GetFullPath(folder);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>The proxy setting that points the app's requests here.</summary>
        public string ProxyUrl => "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;

        void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => Answer(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Answer(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var request = reader.ReadLine()?.Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                if (request == null || request.Length < 2) return;
                var uri = new Uri(request[1], UriKind.Absolute);
                lock (Requests) Requests.Add(uri.ToString());
                var file = Path.GetFullPath(Path.Combine(folder, uri.Host, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/')));
                var found = file.StartsWith(folder + Path.DirectorySeparatorChar) && File.Exists(file);
                var body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found");
                var head = $"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Type: {(found ? "audio/mpeg" : "text/plain")}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";
                try
                {
                    stream.Write(Encoding.ASCII.GetBytes(head));
                    // At about 160 KB/s, as a network would deliver it, so a download shows its progress.
                    for (int sent = 0; request[0] != "HEAD" && sent < body.Length; sent += 16384)
                    {
                        stream.Write(body, sent, Math.Min(16384, body.Length - sent));
                        Thread.Sleep(100);
                    }
                }
                catch (IOException) { }
            }
        }

        public void Dispose() => listener.Stop();
    }
}
