using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CylaLia.LabelPrinting.API.Tests
{
    /// <summary>An SMTP server on 127.0.0.1 that takes every message and keeps its envelope and text.</summary>
    internal sealed class SmtpListener : IDisposable
    {
        /// <summary>
        /// Port 0 takes any free port. Port is read from LocalEndpoint after Start.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly BlockingCollection<string> Messages = new BlockingCollection<string>();
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public SmtpListener()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                // One client is served at a time. The next is accepted after QUIT or a disconnect.
                while (true)
                    using (var client = listener.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    using (var reader = new StreamReader(stream, Encoding.ASCII))
                    using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                    {
                        var message = new StringBuilder();
                        // The client waits for this 220 greeting before it sends its first
                        // command.
                        writer.WriteLine("220 localhost");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            message.AppendLine(line);
                            if (line.StartsWith("DATA"))
                            {
                                writer.WriteLine("354 go ahead");
                                while ((line = reader.ReadLine()) != null && line != ".") message.AppendLine(line);
                                writer.WriteLine("250 queued");
                            }
                            else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                            else writer.WriteLine("250 OK");
                        }
                        // One entry is stored per connection, holding the commands as well as the
                        // text.
                        Messages.Add(message.ToString());
                    }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        public void Dispose() { listener.Stop(); }
    }
}
