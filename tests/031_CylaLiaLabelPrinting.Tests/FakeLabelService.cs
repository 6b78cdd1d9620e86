using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace CylaLia.LabelPrinting.WebApiClient.Tests
{
    /// <summary>
    /// Test helper: the label print service's Web API on 127.0.0.1. Each request is recorded as
    /// "METHOD /path?query" with its body, and answered by the given function from what it holds
    /// (status code and JSON body).
    /// </summary>
    internal sealed class FakeLabelService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Func<string, string, Tuple<int, string>> answer;
        public readonly ConcurrentQueue<Tuple<string, string>> Requests = new ConcurrentQueue<Tuple<string, string>>();
        public readonly string Url;

        public FakeLabelService(Func<string, string, Tuple<int, string>> answer)
        {
            this.answer = answer;
            // Port 0 makes the system pick a free port. The probe is stopped at once so that
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            // The loop runs on the thread pool, and the constructor returns once the listener has
            // started.
            Task.Run(Loop);
        }

        private async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContextAsync throws once the listener is closed, which ends the loop.
                try { ctx = await listener.GetContextAsync(); }
                catch { return; }
                string request = ctx.Request.HttpMethod + " " + ctx.Request.RawUrl;
                string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                // The request is queued before its reply is sent, so it is in Requests by the time
                // the client has a response.
                Requests.Enqueue(Tuple.Create(request, body));
                var reply = answer(request, body);
                // A null body gives an empty reply with the given status code.
                var bytes = Encoding.UTF8.GetBytes(reply.Item2 ?? string.Empty);
                ctx.Response.StatusCode = reply.Item1;
                ctx.Response.ContentType = "application/json";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            // Closing stops the listener, and the loop then returns.
            listener.Close();
        }
    }
}
