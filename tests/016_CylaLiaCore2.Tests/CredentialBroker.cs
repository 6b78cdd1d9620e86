using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace CylaLia.Core2.Tests
{
    /// <summary>
    /// The licence server's company-database credential broker as DataLayer calls it (079's client):
    /// api/PluginLicense/GetServerVersion and api/Database/GetDbCredentials, on 127.0.0.1 for one test.
    /// </summary>
    public sealed class CredentialBroker : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string[] credentials;
        public readonly int Port;

        /// <param name="credentials">user and password (encrypted with the salt) and the salt's key</param>
        public CredentialBroker(string[] credentials)
        {
            this.credentials = credentials;
            // Port 0 has the OS pick a free port. HttpListener needs a fixed port in its prefix,
            // so the port is read from a probe that is stopped before the listener claims it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            // It runs as a background thread so that it does not keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose has closed the listener, and returning ends the
                // thread.
                try { context = listener.GetContext(); } catch { return; }
                var path = context.Request.Url.AbsolutePath;
                // Any other path answers 404 with the JSON body "null".
                object answer = path.EndsWith("/GetServerVersion") ? (object)"5.11.0.0"
                    : path.EndsWith("/GetDbCredentials") ? credentials : null;
                context.Response.StatusCode = answer == null ? 404 : 200;
                var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
