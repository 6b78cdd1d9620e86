using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Web.Http.SelfHost;
using CylaLia.Base.Connection;
using CylaLia.Base.Session;
using CylaLia.Configuration;
using CylaLia.ConfigurationWMS;
using CylaLia.Connection;
using CylaLia.WebAPI.Model;
using CylaLia.WMS.API.BusinessObjects;
using Newtonsoft.Json;
using Npgsql;
using OpenNETCF.IoC;
using Xunit;

namespace CylaLia.WMS.Server.Tests
{
    /// <summary>
    /// The WMS server started through its host's start code on 127.0.0.1 (a free port) in this process, with the
    /// licence server (035, its host's start code, a fresh data folder) beside it, and one configured company: a
    /// database of the tests' own on the local PostgreSQL (the SAP stand-in's company server), dropped at the end.
    /// The licence server knows no terminal user (its TerminalUsers.txt cannot be written here: see the README).
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        internal static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        internal static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        internal static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");

        public readonly string CompanyDB = "WMS_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "wms-server-tests-" + Guid.NewGuid().ToString("N"));
        private readonly HttpSelfHostServer licenceServer;
        private readonly HttpSelfHostServer server;
        public readonly HttpClient Http;

        public ServerFixture()
        {
            Admin("CREATE DATABASE \"" + CompanyDB + "\"");
            var licenceUrl = "http://127.0.0.1:" + FreePort() + "/";
            licenceServer = LicenseServer.Host.Program.Start(licenceUrl, Path.Combine(folder, "licence"));

            int port = FreePort();
            var configuration = WMSConfiguration.Manager;
            configuration.Port = port;
            configuration.PortSSL = 0;
            configuration.LicenseServerCylaLia = licenceUrl;
            // the SAP stand-in's company answers as HANA (dst_HANADB)
            configuration.DbServerType = 9;
            configuration.Companies = new List<CompanyConfig> { new CompanyConfig { ServerName = Server, DatabaseName = CompanyDB } };
            LicenceServerConnection.Manager.Reload();

            server = Host.Program.Start("http://127.0.0.1:" + port + "/");
            Http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/") };
        }

        /// <summary>POST api/Identity as ServerConnection.Identify sends it; the answer.</summary>
        public IdentityModel Login(string user, string password)
        {
            var key = string.Join("'", "HK-1", "Terminal 1", Server, CompanyDB, user, password, "");
            var request = new HttpRequestMessage(HttpMethod.Post, "api/Identity") { Content = new StringContent(JsonConvert.SerializeObject(user), Encoding.UTF8, "application/json") };
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(key)));
            request.Headers.Add("clientType", "Desktop");
            return JsonConvert.DeserializeObject<IdentityModel>(Http.SendAsync(request).Result.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// The session that POST api/Identity registers after the licence server's answer (which cannot come here:
        /// the SAP password it hands on is encrypted with a withheld key), made by this test's own call in its own
        /// process: the company signed in through WMSConnection with the test company's own login, registered under
        /// a token with its session, as the Identity controller does. The token.
        /// </summary>
        public string SignIn()
        {
            var connection = new WMSConnection(WMSBaseInfo.Manager, UserName, Password, Server, CompanyDB, "worker");
            Assert.True(connection.Connected, connection.InitErrorMessage);
            var token = RootWorkItem.Services.GetOrCreate<ConnectionManager>().Register(connection);
            RootWorkItem.Items.GetOrCreate<SessionManager>(@"SessionManager_" + connection.ServerName + "_" + connection.DatabaseName).CreateSession(token);
            return token;
        }

        /// <summary>GET with the session's headers, as ServerConnection.Get sends it.</summary>
        public HttpResponseMessage Get(string path, string token)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, path);
            request.Headers.Add("token", token ?? "");
            request.Headers.Add("userWMS", "worker");
            request.Headers.Add("clientType", "Desktop");
            return Http.SendAsync(request).Result;
        }

        /// <summary>PUT with the session's headers and a JSON body, as ServerConnection.Put sends a remote action.</summary>
        public HttpResponseMessage Put(string path, string token, string json)
        {
            var request = new HttpRequestMessage(HttpMethod.Put, path) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
            request.Headers.Add("token", token ?? "");
            request.Headers.Add("userWMS", "worker");
            request.Headers.Add("clientType", "Desktop");
            return Http.SendAsync(request).Result;
        }

        /// <summary>SQL on the test company's database (its master data, which the SAP client would enter).</summary>
        public void Sql(string sql)
        {
            var parts = Server.Split(':');
            var cs = new NpgsqlConnectionStringBuilder
            {
                Host = parts[0], Port = parts.Length > 1 ? int.Parse(parts[1]) : 5432, Database = CompanyDB,
                Username = UserName, Password = Password, Pooling = false
            }.ToString();
            using (var c = new NpgsqlConnection(cs))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            server.CloseAsync().Wait();
            server.Dispose();
            licenceServer.CloseAsync().Wait();
            licenceServer.Dispose();
            NpgsqlConnection.ClearAllPools();
            try { Admin("DROP DATABASE IF EXISTS \"" + CompanyDB + "\" WITH (FORCE)"); } catch { }
            try { Directory.Delete(folder, true); } catch { }
        }

        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        internal static void Admin(string sql) { Scalar("postgres", sql); }

        internal static object Scalar(string database, string sql)
        {
            var parts = Server.Split(':');
            var cs = new NpgsqlConnectionStringBuilder
            {
                Host = parts[0], Port = parts.Length > 1 ? int.Parse(parts[1]) : 5432, Database = database,
                Username = UserName, Password = Password, Pooling = false
            }.ToString();
            using (var c = new NpgsqlConnection(cs))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                c.Open();
                return cmd.ExecuteScalar();
            }
        }

        private static string Setting(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
