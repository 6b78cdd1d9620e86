using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using SignalRHubServer;

namespace CylaLia.AppEngine.Host.Tests
{
    /// <summary>
    /// The AppEngine started as its README starts it, on 127.0.0.1: its plug-in folder holds this assembly as the
    /// plug-in "Test" (manifest.json), the event-bus hub stand-in runs beside it, and the company is a database of
    /// the tests' own on the local PostgreSQL (the SAP stand-in's company server), dropped at the end.
    /// </summary>
    public sealed class HostFixture : IDisposable
    {
        /// <summary>
        /// Each setting can be set by an environment variable. An empty variable falls back to the
        /// default just as an unset one does.
        /// </summary>
        internal static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        internal static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        internal static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");

        /// <summary>
        /// Each fixture gets its own database: "AE_" plus 8 upper-case hex digits of a GUID. It is
        /// always quoted in SQL, since PostgreSQL folds unquoted names to lower case.
        /// </summary>
        public readonly string CompanyDB = "AE_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "appengine-tests-" + Guid.NewGuid().ToString("N"));
        public readonly HttpClient Http;
        public readonly HubServer Hub;
        public readonly AppEngineHost Host;
        public readonly string CompanyId;

        public HostFixture()
        {
            // The database exists before the host and hub start. Dispose drops it.
            Admin("CREATE DATABASE \"" + CompanyDB + "\"");
            // Two FreePort calls give two ports. Each is released before it is bound, so it is
            // free only as far as no other process takes it in between.
            var address = "http://127.0.0.1:" + FreePort() + "/";
            Hub = new HubServer("http://127.0.0.1:" + FreePort() + "/").MapHub("EventBus", new EventBusHub());
            Hub.Start();

            // The plug-in folder: this assembly as plug-in "Test", and the plug-ins the build puts in Plugins/.
            var plugins = Path.Combine(Folder, "Plugins");
            Directory.CreateDirectory(Path.Combine(plugins, "Test"));
            File.WriteAllText(Path.Combine(plugins, "Test", "manifest.json"), JsonConvert.SerializeObject(new
            {
                id = "Test", routePrefix = "test", assemblies = new[] { typeof(HostFixture).Assembly.Location },
                forms = new[] { new { uniqueId = "CYL_COLORS", url = "test/colors", menuItem = true, fatherUID = "43520", menuCaption = "Colors" } }
            }));
            // Only the top-level files of each built plug-in folder are copied. CopyFolder does
            // not descend into subfolders, and File.Copy throws if a file is already there.
            var built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins");
            if (Directory.Exists(built))
                foreach (var dir in Directory.GetDirectories(built))
                    CopyFolder(dir, Path.Combine(plugins, Path.GetFileName(dir)));

            // The settings: the job Quiet of plug-in Test is switched off for this company; a Google Maps key.
            CompanyId = AppEngineHost.CompanyId("sld", Server, CompanyDB);
            Directory.CreateDirectory(Path.Combine(Folder, "data"));
            File.WriteAllText(Path.Combine(Folder, "data", "appengine.json"),
                new JObject
                {
                    ["Jobs"] = new JObject { [CompanyId] = new JObject { ["Test"] = new JObject { ["Quiet"] = false } } },
                    ["General"] = new JObject { ["Common"] = new JObject { ["GoogleMapsAPIKey"] = "maps-key-of-the-engine" } }
                }.ToString());

            // The plug-in folder and the settings file are written before Start, so the host finds
            // them as it starts.
            Host = AppEngineHost.Start(new HostSettings
            {
                Address = address, PluginsFolder = plugins, ConfigurationFolder = Path.Combine(Folder, "data"), EventBusAddress = Hub.Url
            });
            // The client carries no default Authorization header. Get and the tests' Post add the
            // bearer token per request.
            Http = new HttpClient { BaseAddress = new Uri(address) };
        }

        /// <summary>POST /Token as the SAP client does; the reply.</summary>
        public HttpResponseMessage Login(string password) =>
            Http.PostAsync("Token", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "grant_type", "password" }, { "AppType", "SAP" }, { "SLDServer", "sld" }, { "ServerInstance", Server },
                { "CompanySchema", CompanyDB }, { "Language", "ln_English" }, { "UserName", UserName }, { "Password", password }
            })).Result;

        private string _token;

        /// <summary>A token of the SAP client (signed in once).</summary>
        public string Token => _token ?? (_token = JObject.Parse(Login(Password).Content.ReadAsStringAsync().Result).Properties().First().Value.ToString());

        public HttpResponseMessage Get(string path, bool signedIn = true)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, path);
            if (signedIn) request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Token);
            return Http.SendAsync(request).Result;
        }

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

        public void Dispose()
        {
            // Host and hub stop first, so nothing of theirs still uses the database when it is
            // dropped.
            Host.Dispose();
            Hub.Dispose();
            // The company's sign-ins end with it: a later host of the run must not find its connections (ProcessForce's
            // costing takes the first one it finds).
            foreach (var token in CylaLia.Core.Connection.Factory.DIConnectionFactory.Connections.Where(c => c.Value.GetCompany().CompanyDB == CompanyDB).Select(c => c.Key).ToList())
                try { CylaLia.Core.Connection.ConnectionHolder.DIConnection.Disconnect(token); } catch { }
            // Clearing pools and WITH (FORCE) end any connection still open on the database, which
            // would otherwise block the DROP.
            NpgsqlConnection.ClearAllPools();
            // Failures here are swallowed, so a cleanup error never hides the test's own result.
            try { Admin("DROP DATABASE IF EXISTS \"" + CompanyDB + "\" WITH (FORCE)"); } catch { }
            try { Directory.Delete(Folder, true); } catch { }
        }

        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            // Only the files directly in the folder are copied.
            foreach (var file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port. It is freed again at Stop.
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
            // Server is "host" or "host:port". Without a port, 5432 is used.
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
