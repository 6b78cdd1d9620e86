// Stand-in for a SignalR 2 hub server (the server side of Microsoft.AspNet.SignalR, not served here): answers the
// requests of the SignalR 2 client's long-polling transport (negotiate, connect, reconnect, start, poll, send, abort)
// on an HttpListener and calls the public methods of the hubs it hosts by name.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SignalRHubServer
{
    /// <summary>
    /// A hub: its public methods are the server methods the clients call; Context names the calling connection
    /// and Server sends calls to connected clients.
    /// </summary>
    public abstract class Hub
    {
        [ThreadStatic] private static string _connectionId;

        public HubServer Server { get; internal set; }

        public string Name { get; internal set; }

        /// <summary>The connection that made the current call.</summary>
        protected string ConnectionId => _connectionId;

        /// <summary>Calls a method of this hub on a client.</summary>
        protected void InvokeClient(string connectionId, string method, params object[] args) =>
            Server.Send(connectionId, Name, method, args);

        internal object Call(string connectionId, string method, JArray args)
        {
            var target = GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.DeclaringType != typeof(Hub) && m.DeclaringType != typeof(object)
                                     && string.Equals(m.Name, method, StringComparison.OrdinalIgnoreCase)
                                     && m.GetParameters().Length == (args?.Count ?? 0));
            if (target == null) throw new MissingMethodException(Name, method);
            var parameters = target.GetParameters();
            var values = parameters.Select((p, i) => args[i].ToObject(p.ParameterType)).ToArray();
            _connectionId = connectionId;
            try { return target.Invoke(this, values); }
            finally { _connectionId = null; }
        }

        /// <summary>A connection has gone (abort or no poll for a while).</summary>
        protected internal virtual void OnDisconnected(string connectionId)
        {
        }
    }

    public sealed class HubServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, Hub> _hubs = new ConcurrentDictionary<string, Hub>(StringComparer.OrdinalIgnoreCase);
        private readonly ConcurrentDictionary<string, BlockingCollection<object>> _connections = new ConcurrentDictionary<string, BlockingCollection<object>>();
        private long _cursor;

        /// <param name="url">the address to listen at, e.g. http://127.0.0.1:8081/ (the clients add signalr/…)</param>
        public HubServer(string url)
        {
            Url = url.EndsWith("/") ? url : url + "/";
            _listener.Prefixes.Add(Url);
        }

        public string Url { get; }

        public IEnumerable<string> Connections => _connections.Keys;

        public HubServer MapHub(string name, Hub hub)
        {
            hub.Server = this;
            hub.Name = name;
            _hubs[name] = hub;
            return this;
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(Serve);
        }

        /// <summary>Queues a hub call for the client of the connection (delivered on its next poll).</summary>
        public void Send(string connectionId, string hub, string method, params object[] args)
        {
            if (_connections.TryGetValue(connectionId, out var queue))
                queue.Add(new { H = hub, M = method, A = args });
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); } catch { return; }
                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var query = context.Request.QueryString;
            var connectionId = query["connectionToken"];
            string reply = "";
            try
            {
                switch (context.Request.Url.Segments.Last().TrimEnd('/'))
                {
                    case "negotiate":
                        var id = Guid.NewGuid().ToString("N");
                        _connections[id] = new BlockingCollection<object>();
                        reply = JsonConvert.SerializeObject(new
                        {
                            Url = "/signalr", ConnectionToken = id, ConnectionId = id, KeepAliveTimeout = (double?)null,
                            DisconnectTimeout = 30.0, ConnectionTimeout = 110.0, TryWebSockets = false,
                            ProtocolVersion = query["clientProtocol"], TransportConnectTimeout = 5.0, LongPollDelay = 0.0
                        });
                        break;
                    case "connect":
                    case "reconnect":
                        if (query["transport"] != "longPolling") { context.Response.StatusCode = 400; break; }
                        reply = JsonConvert.SerializeObject(new { C = Cursor(), S = 1, M = new object[0] });
                        break;
                    case "start":
                        reply = "{\"Response\":\"started\"}";
                        break;
                    case "poll":
                        reply = Poll(connectionId);
                        break;
                    case "send":
                        var form = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        var data = form.Split('&').First(p => p.StartsWith("data=")).Substring("data=".Length);
                        reply = Invoke(connectionId, JObject.Parse(WebUtility.UrlDecode(data)));
                        break;
                    case "abort":
                        Disconnect(connectionId);
                        break;
                    default:
                        context.Response.StatusCode = 404;
                        break;
                }
            }
            catch (Exception e)
            {
                context.Response.StatusCode = 500;
                reply = JsonConvert.SerializeObject(new { Error = e.Message });
            }
            var bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentType = "application/json; charset=UTF-8";
            try { context.Response.OutputStream.Write(bytes, 0, bytes.Length); context.Response.Close(); } catch { }
        }

        private string Cursor() => System.Threading.Interlocked.Increment(ref _cursor).ToString();

        /// <summary>Waits a while for calls to the client, then answers with those queued.</summary>
        private string Poll(string connectionId)
        {
            var messages = new List<object>();
            if (connectionId != null && _connections.TryGetValue(connectionId, out var queue))
            {
                // A poll here returns after at most 5 s even with nothing queued. A SignalR 2
                // server holds a long poll open for up to its connection timeout (110 s by
                // default).
                if (queue.TryTake(out var first, 5000)) messages.Add(first);
                while (queue.TryTake(out var next)) messages.Add(next);
            }
            return JsonConvert.SerializeObject(new { C = Cursor(), M = messages });
        }

        private string Invoke(string connectionId, JObject call)
        {
            var callId = call["I"];
            if (!_hubs.TryGetValue((string)call["H"], out var hub))
                return JsonConvert.SerializeObject(new { I = callId, E = "There was an error invoking Hub method '" + call["H"] + "." + call["M"] + "'." });
            try
            {
                var result = hub.Call(connectionId, (string)call["M"], call["A"] as JArray);
                return result == null ? JsonConvert.SerializeObject(new { I = callId }) : JsonConvert.SerializeObject(new { I = callId, R = result });
            }
            catch (Exception e)
            {
                // The exception's own message always goes back to the client. SignalR 2 sends it
                // only with detailed errors on, and otherwise a generic message.
                return JsonConvert.SerializeObject(new { I = callId, E = (e.InnerException ?? e).Message });
            }
        }

        private void Disconnect(string connectionId)
        {
            if (connectionId == null || !_connections.TryRemove(connectionId, out _)) return;
            foreach (var hub in _hubs.Values) hub.OnDisconnected(connectionId);
        }

        public void Dispose() => _listener.Close();
    }
}
