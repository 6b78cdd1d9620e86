using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace CylaLia.LabelsService.LabelsClientAPI.Tests
{
    /// <summary>
    /// Test helper: a label service hub on 127.0.0.1 speaking the SignalR 2 wire protocol
    /// (negotiate, server-sent events, start, send, abort). It records every hub invocation and
    /// answers GetDevices with one printer named after the hub the client asked for.
    /// </summary>
    internal sealed class FakeLabelHub : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly BlockingCollection<JObject> Invocations = new BlockingCollection<JObject>();
        public readonly string Address;
        private HttpListenerContext events;

        public FakeLabelHub()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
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
    }
}
