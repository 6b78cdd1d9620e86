using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using SignalRHubServer;

namespace CylaLia.AppEngine.Host.Tests
{
    /// <summary>
    /// The AppEngine started as its README starts it, on 127.0.0.1, with the plug-in folder that the plug-ins' builds
    /// fill (copied beside the tests, Plugins/), the event-bus hub stand-in beside it and a company database of the
    /// tests' own on the local PostgreSQL (the SAP stand-in's company server), dropped at the end.
    /// </summary>
    public sealed class PluginHostFixture : IDisposable
    {
        internal static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        internal static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        internal static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");

        public readonly string CompanyDB = "AE_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "appengine-plugin-tests-" + Guid.NewGuid().ToString("N"));
        public readonly HttpClient Http;
        public readonly HubServer Hub;
        public readonly AppEngineHost Host;

        public PluginHostFixture()
        {
            // The host's jobs wait on the host's own HTTP answers (ProcessForce's update asks the AppEngine's start page,
            // allowing it 1.5 s): the pool has threads to answer at once, as on a machine with more cores.
            ThreadPool.GetMinThreads(out var workers, out var ports);
            ThreadPool.SetMinThreads(Math.Max(workers, 16), Math.Max(ports, 16));
            Admin("CREATE DATABASE \"" + CompanyDB + "\"");
            Hub = new HubServer("http://127.0.0.1:" + FreePort() + "/").MapHub("EventBus", new EventBusHub());
            Hub.Start();
            Directory.CreateDirectory(Path.Combine(Folder, "data"));
            File.WriteAllText(Path.Combine(Folder, "data", "appengine.json"), "{}");
            string address = null;
            // A free port can be taken by another socket before the host opens it: then the host starts on another.
            for (int attempt = 1; Host == null; attempt++)
                try
                {
                    address = "http://127.0.0.1:" + FreePort() + "/";
                    Host = AppEngineHost.Start(new HostSettings
                    {
                        Address = address, PluginsFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins"),
                        ConfigurationFolder = Path.Combine(Folder, "data"), EventBusAddress = Hub.Url
                    });
                }
                catch (AggregateException e) when (attempt < 3 && e.InnerException is SocketException) { }
            Http = new HttpClient { BaseAddress = new Uri(address) };
        }

        private string _token;

        /// <summary>A token of the SAP client (signed in once; the first sign-in runs the plug-ins' setups).</summary>
        public string Token
        {
            get
            {
                if (_token != null) return _token;
                var reply = Http.PostAsync("Token", new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "grant_type", "password" }, { "AppType", "SAP" }, { "SLDServer", "sld" }, { "ServerInstance", Server },
                    { "CompanySchema", CompanyDB }, { "Language", "ln_English" }, { "UserName", UserName }, { "Password", Password }
                })).Result;
                var text = reply.Content.ReadAsStringAsync().Result;
                if (!reply.IsSuccessStatusCode) throw new InvalidOperationException("Sign-in refused: " + text);
                return _token = JObject.Parse(text).Properties().First().Value.ToString();
            }
        }

        /// <summary>A request with the token; body (if any) as JSON; the method it stands for (X-HTTP-Method-Override), if any.</summary>
        public HttpResponseMessage Send(HttpMethod method, string path, object body = null, string methodOverride = null)
        {
            var request = new HttpRequestMessage(method, path);
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Token);
            if (methodOverride != null) request.Headers.Add("X-HTTP-Method-Override", methodOverride);
            if (body != null) request.Content = new StringContent(body as string ?? JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            return Http.SendAsync(request).Result;
        }

        public JToken Json(HttpResponseMessage response) => JToken.Parse(response.Content.ReadAsStringAsync().Result);

        public object Scalar(string sql, params object[] args)
        {
            using (var c = new NpgsqlConnection(ConnectionString(CompanyDB)))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i]);
                c.Open();
                return cmd.ExecuteScalar();
            }
        }

        public void Execute(string sql, params object[] args)
        {
            using (var c = new NpgsqlConnection(ConnectionString(CompanyDB)))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i]);
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            Host.Dispose();
            Hub.Dispose();
            // The company's DI connections go before its database does: ProcessForce reads the process's first
            // connection once (its costing tools), which must be a company still there for a later test class.
            foreach (var token in CylaLia.Core.Connection.Factory.DIConnectionFactory.Connections.Where(c => c.Value.GetCompany().CompanyDB == CompanyDB).Select(c => c.Key).ToList())
                try { CylaLia.Core.Connection.ConnectionHolder.DIConnection.Disconnect(token); } catch { }
            NpgsqlConnection.ClearAllPools();
            try { Admin("DROP DATABASE IF EXISTS \"" + CompanyDB + "\" WITH (FORCE)"); } catch { }
            try { Directory.Delete(Folder, true); } catch { }
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static void Admin(string sql)
        {
            using (var c = new NpgsqlConnection(ConnectionString("postgres")))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private static string ConnectionString(string database)
        {
            var parts = Server.Split(':');
            return new NpgsqlConnectionStringBuilder
            {
                Host = parts[0], Port = parts.Length > 1 ? int.Parse(parts[1]) : 5432, Database = database,
                Username = UserName, Password = Password, Pooling = false,
                SearchPath = database == "postgres" ? null : "\"" + database + "\",public"
            }.ToString();
        }

        private static string Setting(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
