using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Xunit;

namespace CylaLia.LabelPrinting.WinService.Tests
{
    /// <summary>
    /// The service as mono-service runs it, with its profile da.xml in the common application data folder
    /// (the one it reads) and the licence server (035) started here, which grants no label licence.
    /// </summary>
    [Collection("Profile")]
    public class ServiceStartTests
    {
        /// <summary>
        /// The service reads its profile only from this machine-wide folder, so the tests write
        /// da.xml there and share the "Profile" collection, which keeps xUnit from running them in
        /// parallel against the same file.
        /// </summary>
        internal static readonly string ProfileFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia", "CT Label Printing", "Profiles");

        [Fact]
        public void WithoutALabelLicence_TheServiceRefusesToStartAndExits()
        {
            string licenceUrl = "http://127.0.0.1:" + FreePort() + "/";
            string data = Path.Combine(Path.GetTempPath(), "label-licence-" + Guid.NewGuid().ToString("N"));
            string profile = Path.Combine(ProfileFolder, "da.xml");
            // The existing profile is kept so the finally block can put it back; null means there
            // was none, and the written one is deleted instead.
            string saved = File.Exists(profile) ? File.ReadAllText(profile) : null;
            // The licence server must be listening before the service starts, because the service
            // asks it at startup; disposing it comes after the finally block has restored the
            // profile.
            using (var licenceServer = LicenseServer.Host.Program.Start(licenceUrl, data))
            {
                try
                {
                    Directory.CreateDirectory(ProfileFolder);
                    File.WriteAllText(profile,
                        "<?xml version=\"1.0\" encoding=\"utf-8\"?><DatabaseAdmin><DBName>NORRAZO</DBName><DbType>9</DbType>" +
                        "<LicenseServerName>" + licenceUrl + "</LicenseServerName>" +
                        "<WebServerName>http://127.0.0.1:" + FreePort() + "/</WebServerName></DatabaseAdmin>");
                    string exe = typeof(PrintingService).Assembly.Location;
                    // A fresh lock file per run, so no lock left by an earlier run stops
                    // mono-service from starting the service.
                    var start = new ProcessStartInfo("mono-service",
                        "--debug -l:" + Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".lock") + " \"" + exe + "\"")
                    {
                        WorkingDirectory = Path.GetDirectoryName(exe),
                        UseShellExecute = false,
                        RedirectStandardOutput = true
                    };
                    // MONO_IOMAP=all makes Mono ignore case and separator differences in file
                    // paths.
                    start.EnvironmentVariables["MONO_IOMAP"] = "all";
                    using (var service = Process.Start(start))
                    {
                        // Standard output is read before waiting; otherwise a full pipe would
                        // block the service and WaitForExit would time out.
                        var output = service.StandardOutput.ReadToEndAsync();
                        bool exited = service.WaitForExit(60000);
                        // A service still running after 60 s is killed so it does not outlive the
                        // test, and the assertion below then fails.
                        if (!exited) service.Kill();
                        Assert.True(exited);
                        Assert.Equal(1, service.ExitCode);
                        Assert.Contains("Licence Not Valid and not trial from License Server: " + licenceUrl, output.Result);
                    }
                }
                finally
                {
                    if (saved != null) File.WriteAllText(profile, saved); else File.Delete(profile);
                    licenceServer.CloseAsync().Wait();
                    // A failure to delete the temporary data folder does not fail the test.
                    try { Directory.Delete(data, true); } catch (IOException) { }
                }
            }
        }

        /// <summary>
        /// The service's Web API is up while the licence check waits on the licence server (here a port that takes
        /// the request and never answers): 030's GetServerVersion answers the file version of the service's exe, the
        /// entry assembly under mono-service.
        /// </summary>
        [Fact]
        public void GetServerVersion_AnswersTheServiceExesFileVersion()
        {
            // Started but never accepting: connections complete in the backlog and requests get no
            // answer, so the service's licence check waits while its Web API is already up.
            var silentLicenceServer = new TcpListener(IPAddress.Loopback, 0);
            silentLicenceServer.Start();
            string url = "http://127.0.0.1:" + FreePort() + "/", profile = Path.Combine(ProfileFolder, "da.xml");
            string lockFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".lock"), saved = File.Exists(profile) ? File.ReadAllText(profile) : null;
            Process service = null;
            try
            {
                Directory.CreateDirectory(ProfileFolder);
                File.WriteAllText(profile,
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><DatabaseAdmin><DBName>NORRAZO</DBName><DbType>9</DbType>" +
                    "<LicenseServerName>" + silentLicenceServer.LocalEndpoint + "</LicenseServerName>" +
                    "<WebServerName>" + url + "</WebServerName></DatabaseAdmin>");
                string exe = typeof(PrintingService).Assembly.Location;
                var start = new ProcessStartInfo("mono-service",
                    "--debug -l:" + lockFile + " \"" + exe + "\"")
                    { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false };
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                service = Process.Start(start);
                HttpResponseMessage answer = null;
                using (var client = new HttpClient { BaseAddress = new Uri(url) })
                    for (int i = 0; i < 120 && answer == null && !service.HasExited; i++)
                        try { answer = client.GetAsync("api/LabelPrint/GetServerVersion").Result; } catch (AggregateException) { System.Threading.Thread.Sleep(500); }
                // The Web API returns the version as a JSON string, hence the quotes.
                Assert.Equal("\"" + FileVersionInfo.GetVersionInfo(exe).FileVersion + "\"", answer.Content.ReadAsStringAsync().Result);
            }
            finally
            {
                // Here the service does not exit on its own, because its licence check never
                // completes.
                if (service != null && !service.HasExited) service.Kill();
                service?.Dispose();
                silentLicenceServer.Stop();
                // The lock file is removed here because the service is killed rather than stopped.
                File.Delete(lockFile);
                if (saved != null) File.WriteAllText(profile, saved); else File.Delete(profile);
            }
        }

        /// <summary>
        /// Port 0 lets the OS pick an unused port. The port is released again so the caller can
        /// bind it, and nothing holds it in between.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
