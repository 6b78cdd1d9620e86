using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CylaLia.AppEngine.EventBus.Tests
{
    /// <summary>
    /// Test-only hub on 127.0.0.1: answers the SignalR 2 requests of the long-polling transport
    /// (negotiate, connect, start, poll, send, abort), records each hub call the client sends,
    /// answers Subscribe with an id and can push a hub call to the client.
    /// </summary>
    internal sealed class HubEndpoint : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly BlockingCollection<string> _toClient = new BlockingCollection<string>();
        public readonly BlockingCollection<JObject> Calls = new BlockingCollection<JObject>();
        public readonly string Url;

        public HubEndpoint()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            _listener.Prefixes.Add(Url);
            _listener.Start();
            Task.Run(Serve);
        }

        public JObject NextCall(string method)
        {
            while (Calls.TryTake(out var call, 10000))
                if ((string)call["M"] == method) return call;
            throw new TimeoutException("no " + method);
        }

        public void Push(string method, object argument) =>
            _toClient.Add(JsonConvert.SerializeObject(new { C = "1", M = new[] { new { H = "EventBus", M = method, A = new[] { argument } } } }));

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await _listener.GetContextAsync(); } catch { return; }
                _ = Task.Run(() => Answer(ctx));
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            var query = ctx.Request.QueryString;
            string reply = "";
            switch (ctx.Request.Url.Segments[ctx.Request.Url.Segments.Length - 1])
            {
                case "negotiate":
                    reply = JsonConvert.SerializeObject(new
                    {
                        Url = "/signalr", ConnectionToken = "t", ConnectionId = "c1", KeepAliveTimeout = (double?)null,
                        DisconnectTimeout = 3.0, ConnectionTimeout = 110.0, TryWebSockets = false,
                        ProtocolVersion = query["clientProtocol"], TransportConnectTimeout = 5.0, LongPollDelay = 0.0
                    });
                    break;
                case "connect":
                    if (query["transport"] != "longPolling") ctx.Response.StatusCode = 400;
                    else reply = "{\"C\":\"0\",\"S\":1,\"M\":[]}";
                    break;
                case "start":
                    reply = "{\"Response\":\"started\"}";
                    break;
                case "poll":
                    if (!_toClient.TryTake(out reply, 2000)) reply = "{\"C\":\"0\",\"M\":[]}";
                    break;
                case "send":
                    var form = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    var call = JObject.Parse(WebUtility.UrlDecode(form.Substring("data=".Length)));
                    Calls.Add(call);
                    reply = (string)call["M"] == "Subscribe"
                        ? JsonConvert.SerializeObject(new { I = call["I"], R = "sub-" + call["I"] })
                        : JsonConvert.SerializeObject(new { I = call["I"] });
                    break;
            }
            var bytes = Encoding.UTF8.GetBytes(reply);
            ctx.Response.ContentType = "application/json";
            try { ctx.Response.OutputStream.Write(bytes, 0, bytes.Length); ctx.Response.Close(); } catch { }
        }

        public void Dispose() => _listener.Close();
    }
}
