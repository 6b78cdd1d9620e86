using System.Collections.Generic;
using System.IO;
using System.Text;
using CylaLia.LabelPrinting.Drivers;
using CylaLia.LabelsService.Hub;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CylaLia.LabelPrinting.API.Tests
{
    /// <summary>
    /// The driver plug-ins: DriverManager loads each driver dll from the Drivers folder beside the service's
    /// assemblies; the CT Gateway proxy driver (057) sends the label to the gateway's LabelHub (the stand-in).
    /// </summary>
    public class DriverTests
    {
        [Fact]
        public void DriversFolder_ProxyDriverIsLoadedAndPrintsToTheGatewayHub()
        {
            string bin = Path.GetDirectoryName(typeof(DriverManager).Assembly.Location);
            string drivers = Path.Combine(bin, "Drivers");
            // CreateDirectory does nothing if the folder exists, and overwrite lets reruns replace
            // the dll.
            Directory.CreateDirectory(drivers);
            File.Copy(Path.Combine(bin, "ProxyDriver.dll"), Path.Combine(drivers, "ProxyDriver.dll"), true);

            IDriver driver = new DriverManager().GetDriverFromFilename("proxydriver.dll");
            Assert.NotNull(driver);
            Assert.Equal("CT Gateway", driver.ShortDriverName);

            // Each run gets its own output folder, deleted at the end.
            string output = Path.Combine(Path.GetTempPath(), "labelhub-" + System.Guid.NewGuid().ToString("N"));
            using (var hub = new LabelHub(0, output))
            {
                var report = new Report("Pallet", Encoding.UTF8.GetBytes(@"C:\ProgramData\Reports\Labels\Pallet.rpt"));
                var parameters = new RunParameters { PrinterCode = "ZEBRA1" };
                var settings = new List<IDriverProperty> { new DriverProperty { ParameterName = "CTServiceLayer", Value = hub.Address } };

                PrintResult result = driver.Print(report, parameters, settings);

                Assert.True(result.Sucess);
                JObject print;
                // The hub may record other calls first. The loop skips them until a "Print"
                // arrives, waiting up to 10 seconds for each one.
                do Assert.True(hub.Invocations.TryTake(out print, 10000)); while ((string)print["M"] != "Print");
                Assert.Equal("ZEBRA1", (string)print["A"][0]);
                // The report file reaches the gateway relative to its Reports folder.
                Assert.Contains("<ReportFile>" + System.Convert.ToBase64String(Encoding.UTF8.GetBytes(@"Labels\Pallet.rpt")) + "</ReportFile>", (string)print["A"][1][0]);
                // The first print is expected in print-1.xml.
                Assert.Contains("ZEBRA1", File.ReadAllText(Path.Combine(output, "print-1.xml")));
            }
            // The folder is deleted only after the hub is disposed.
            Directory.Delete(output, true);
        }

        [Fact]
        public void ProxyDriver_WithoutAHub_ReportsNotConnected()
        {
            // The free port is released again, so nothing listens at this address and the driver
            // cannot connect.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            string address = "127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var settings = new List<IDriverProperty> { new DriverProperty { ParameterName = "CTServiceLayer", Value = address } };

            PrintResult result = new ProxyDriver.ZalviTix().Print(new Report("Pallet", new byte[0]), new RunParameters { PrinterCode = "ZEBRA1" }, settings);

            Assert.False(result.Sucess);
            // Exactly one error is expected, and its code is 100.
            Assert.Equal(100, Assert.Single(result.Errors).Item1);
        }
    }
}
