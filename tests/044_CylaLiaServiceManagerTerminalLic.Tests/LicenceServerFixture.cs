using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Web.Http.SelfHost;
using CylaLia.License.Client;
using Xunit;

namespace CylaLia.ServiceManager.TerminalLicensing.Tests
{
    /// <summary>
    /// The licence server from its host project, on 127.0.0.1 (a free port) with its files in a
    /// fresh temp folder; the tool's LicenseClientProxy points at it the way MainWindow sets it
    /// ("http://" + host:port). Stops after the tests.
    /// </summary>
    public class LicenceServerFixture : IDisposable
    {
        public string DataFolder { get; }
        private readonly HttpSelfHostServer server;

        public LicenceServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            DataFolder = Path.Combine(Path.GetTempPath(), "terminal-licensing-tests-" + Guid.NewGuid().ToString("N"));
            server = LicenseServer.Host.Program.Start(string.Format("http://127.0.0.1:{0}/", port), DataFolder);

            string licenseServer = string.Format("http://{0}", "127.0.0.1:" + port);
            LicenseClientProxy.LicenseClient = new LicenseServiceWmsPdcClient(licenseServer);
            LicenseClientProxy.LicenseClientPlugin = new LicenseServicePluginClient(licenseServer);
        }

        public void Dispose()
        {
            server.CloseAsync().Wait();
            server.Dispose();
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<LicenceServerFixture> { }
}
