// Stand-in for the CT Gateway label service's SignalR hub "LabelHub" (the hub 057's proxy driver and 065's
// LabelsConnector call): on 127.0.0.1 it speaks the SignalR 2 wire protocol (negotiate, server-sent events,
// start, send, abort), answers GetDevices with one printer named after the hub, and takes each Print,
// writing what it received (printer code, reports, run parameters) to a file in its output folder.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace CylaLia.LabelsService.Hub
{
    public sealed class LabelHub : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly BlockingCollection<JObject> Invocations = new BlockingCollection<JObject>();
        public readonly string Address;
        /// <summary>The folder each Print is written to (print-N.xml); none when null.</summary>
        public readonly string OutputFolder;
        private HttpListenerContext events;
        private int prints;

        /// <summary>A hub on the given port of 127.0.0.1 (0: a free one).</summary>
        public LabelHub(int port = 0, string outputFolder = null)
        {
            OutputFolder = outputFolder;
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Address = "127.0.0.1:" + port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(Loop);
        }

        private async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch { return; }
                var _ = Task.Run(() => Answer(ctx));
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            try
            {
                var q = ctx.Request.QueryString;
                string path = ctx.Request.Url.AbsolutePath;
                if (path.EndsWith("/negotiate"))
                    Write(ctx, new JObject { ["Url"] = "/signalr", ["ConnectionToken"] = "t1", ["ConnectionId"] = "c1",
                        ["KeepAliveTimeout"] = 20.0, ["DisconnectTimeout"] = 30.0, ["ConnectionTimeout"] = 110.0,
                        ["TryWebSockets"] = false, ["ProtocolVersion"] = q["clientProtocol"],
                        ["TransportConnectTimeout"] = 5.0, ["LongPollDelay"] = 0.0 }.ToString());
                else if (path.EndsWith("/connect") && q["transport"] == "serverSentEvents")
                {
                    ctx.Response.ContentType = "text/event-stream";
                    ctx.Response.SendChunked = true;
                    var bytes = Encoding.UTF8.GetBytes("data: initialized\n\ndata: {\"C\":\"m1\",\"S\":1,\"M\":[]}\n\n");
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.OutputStream.Flush();
                    events = ctx; // the stream stays open until the client aborts
                }
                else if (path.EndsWith("/abort"))
                {
                    Write(ctx, "{}");
                    events?.Response.Close();
                }
                else if (path.EndsWith("/start"))
                    Write(ctx, "{\"Response\":\"started\"}");
                else if (path.EndsWith("/send"))
                {
                    string form = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    var call = JObject.Parse(WebUtility.UrlDecode(form.Substring(form.IndexOf('=') + 1)));
                    if ((string)call["M"] == "Print")
                        Received(call);
                    Invocations.Add(call);
                    var reply = new JObject { ["I"] = call["I"] };
                    if ((string)call["M"] == "GetDevices")
                        reply["R"] = new JArray(new JObject { ["ID"] = "1", ["Name"] = (string)call["H"], ["IsEnabled"] = true });
                    Write(ctx, reply.ToString());
                }
                else
                    Write(ctx, "{}");
            }
            catch { }
        }

        /// <summary>Writes a Print's arguments (printer code, reports, run parameters) to the output folder.</summary>
        private void Received(JObject call)
        {
            var args = (JArray)call["A"];
            var text = new StringBuilder("<Print Printer=\"" + WebUtility.HtmlEncode((string)args[0]) + "\">\n");
            foreach (var report in args[1]) text.Append("<Report>").Append(WebUtility.HtmlEncode((string)report)).Append("</Report>\n");
            foreach (var parameters in args[2]) text.Append("<Parameters>").Append(WebUtility.HtmlEncode((string)parameters)).Append("</Parameters>\n");
            text.Append("</Print>\n");
            Console.Write(text);
            if (OutputFolder == null) return;
            Directory.CreateDirectory(OutputFolder);
            File.WriteAllText(Path.Combine(OutputFolder, "print-" + System.Threading.Interlocked.Increment(ref prints) + ".xml"), text.ToString());
        }

        private static void Write(HttpListenerContext ctx, string json)
        {
            var bytes = Encoding.UTF8.GetBytes(json);
            ctx.Response.ContentType = "application/json";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>LabelHub.exe [port [output folder]]: serves the hub until Enter is pressed.</summary>
        public static void Main(string[] args)
        {
            using (var hub = new LabelHub(args.Length > 0 ? int.Parse(args[0]) : 0, args.Length > 1 ? args[1] : null))
            {
                Console.WriteLine("LabelHub at " + hub.Address);
                Console.ReadLine();
            }
        }
    }
}
