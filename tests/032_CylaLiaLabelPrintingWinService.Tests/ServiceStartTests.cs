using System;
using System.Diagnostics;
using System.IO;
using System.Net;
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
        internal static readonly string ProfileFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia", "CT Label Printing", "Profiles");

        [Fact]
        public void WithoutALabelLicence_TheServiceRefusesToStartAndExits()
        {
            string licenceUrl = "http://127.0.0.1:" + FreePort() + "/";
            string data = Path.Combine(Path.GetTempPath(), "label-licence-" + Guid.NewGuid().ToString("N"));
            string profile = Path.Combine(ProfileFolder, "da.xml");
            string saved = File.Exists(profile) ? File.ReadAllText(profile) : null;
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
                    var start = new ProcessStartInfo("mono-service",
                        "--debug -l:" + Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".lock") + " \"" + exe + "\"")
                    {
                        WorkingDirectory = Path.GetDirectoryName(exe),
                        UseShellExecute = false,
                        RedirectStandardOutput = true
                    };
                    start.EnvironmentVariables["MONO_IOMAP"] = "all";
                    using (var service = Process.Start(start))
                    {
                        var output = service.StandardOutput.ReadToEndAsync();
                        bool exited = service.WaitForExit(60000);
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
                    try { Directory.Delete(data, true); } catch (IOException) { }
                }
            }
        }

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
