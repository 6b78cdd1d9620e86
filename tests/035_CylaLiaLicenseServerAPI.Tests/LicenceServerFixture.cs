/*
 * Gives the tests in the "server" collection one running licence server. The constructor picks a
 * free loopback port and makes a temp root holding a data folder for the server and a files folder
 * for WriteFile, then starts the host. Dispose stops the server and removes the root.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Web.Http.SelfHost;
using Xunit;

namespace CylaLia.LicenseServer.API.Tests
{
    /// <summary>
    /// Starts the licence server through its host's own start code on 127.0.0.1 (a free port), with
    /// its data folder in a fresh temp folder, and stops it after the tests.
    /// </summary>
    public class LicenceServerFixture : IDisposable
    {
        public string Url { get; }
        public string DataFolder { get; }
        private readonly string root;
        private readonly HttpSelfHostServer server;

        public LicenceServerFixture()
        {
            // Port 0 makes the system choose a free port. The listener is stopped at once so the
            // server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = string.Format("http://127.0.0.1:{0}/", port);
            root = Path.Combine(Path.GetTempPath(), "licence-server-tests-" + Guid.NewGuid().ToString("N"));
            DataFolder = Path.Combine(root, "data");
            Directory.CreateDirectory(Path.Combine(root, "files"));
            server = Host.Program.Start(Url, DataFolder);
        }

        public string WriteFile(string name, string content)
        {
            string path = Path.Combine(root, "files", name);
            File.WriteAllText(path, content);
            return path;
        }

        public void Dispose()
        {
            server.CloseAsync().Wait();
            server.Dispose();
            try { Directory.Delete(root, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Every test class marked with this collection name shares one fixture instance.
    /// </summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<LicenceServerFixture> { }
}
