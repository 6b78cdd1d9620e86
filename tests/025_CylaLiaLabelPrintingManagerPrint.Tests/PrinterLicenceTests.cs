using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CommonServiceLocator;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Printers.Models;
using CylaLia.LabelPrinting.Manager.Printers.ViewModels;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Services.Tests;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.MefExtensions.Regions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Xunit;

// The test classes write the one profile (da.xml) the process reads: one runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.LabelPrinting.Manager.Printers.Tests
{
    /// <summary>
    /// The printers screen's Assign licence and Remove licence as PrintersView binds them (AssignLisenseCommand,
    /// RemoveLicenseCommand on the selected printer), with the licence figures read from the licence server (035,
    /// started here, which grants no printer licence) when the screen is shown, and Update storing the printers within
    /// the server's licences.
    /// </summary>
    public class PrinterLicenceTests
    {
        [Fact]
        public void LicenceRemovedAndAssigned_IsKeptByUpdateOnlyWithinTheServersLicences()
        {
            string printer = "L" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            string licenceServer = "http://127.0.0.1:" + port + "/";
            listener.Stop();
            string data = Path.Combine(Path.GetTempPath(), "printer-licence-" + Guid.NewGuid().ToString("N"));
            ServiceDatabase.Create();
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_PRINTERS\" (\"PRINTERCODE\", \"PRINTERNAME\", \"PRINTERTYPE\", \"ISENABLED\", \"TYPE\") VALUES (@p0, 'Zebra', 'ZPL', true, 'L')", printer);
            Action restore = ServiceDatabase.Profile();
            var profile = SingletonBaseClass<CurrentProfile>.Instance.DA;
            string savedLicenceServer = profile.LicenseServerName;
            // The server runs as its exe runs, in an application domain of its own with its address and data folder in its
            // configuration: Web API looks for its controllers in every assembly of its domain, and under Mono that search
            // fails on the WPF types (Prism's interactivity) this domain holds.
            string exe = typeof(LicenseServer.Host.Program).Assembly.Location;
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "host.config"), File.ReadAllText(exe + ".config")
                .Replace("\"http://127.0.0.1:30002/\"", "\"" + licenceServer + "\"").Replace("\"licence-server-data\"", "\"" + data + "\""));
            var server = AppDomain.CreateDomain("licence server", null,
                new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(exe), ConfigurationFile = Path.Combine(data, "host.config") });
            new Thread(() => { try { server.ExecuteAssembly(exe); } catch (AppDomainUnloadedException) { } }) { IsBackground = true }.Start();
            for (int i = 0; i < 100 && !Listening(port); i++) Thread.Sleep(100);
            try
            {
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                profile.LicenseServerName = licenceServer;
                var container = new CompositionContainer(new TypeCatalog(typeof(MefServiceLocatorAdapter), typeof(EventAggregator), typeof(MefRegionManager),
                    typeof(MefRegionNavigationService), typeof(MefRegionNavigationJournal), typeof(MefRegionNavigationContentLoader),
                    typeof(DatabaseService), typeof(LicenseService), typeof(PrinterService), typeof(PrintersViewModel),
                    typeof(PrinterPropertiesTests.PrintersView)));
                container.ComposeExportedValue(container);
                var locator = container.GetExportedValue<IServiceLocator>();
                ServiceLocator.SetLocatorProvider(() => locator);
                var regionManager = container.GetExportedValue<IRegionManager>();
                regionManager.Regions.Add(new SingleActiveRegion { Name = "MainContentRegion" });
                regionManager.RequestNavigate("MainContentRegion", new Uri("PrintersView", UriKind.Relative));
                var printers = container.GetExportedValue<PrintersViewModel>();
                for (int i = 0; i < 100 && !(printers.IsConnectedToLS && printers.Printers.Any(p => p.PrinterCode == printer)); i++) Thread.Sleep(100);
                Assert.True(printers.IsConnectedToLS);
                printers.Selected = printers.Printers.Single(p => p.PrinterCode == printer);

                printers.RemoveLicenseCommand.Execute(null);
                Assert.False(printers.Selected.IsEnabled);
                Assert.Equal(1, printers.RemainingLicense);
                printers.AssignLisenseCommand.Execute(null);
                Assert.True(printers.Selected.IsEnabled);
                Assert.Equal(0, printers.RemainingLicense);
                printers.UpdateCommand.Execute(null);

                // The server grants no printer licence, so Update stores the printer without one.
                Assert.False((bool)ServiceDatabase.Sql(ServiceDatabase.Schema, "SELECT \"ISENABLED\" FROM \"CT_LP_PRINTERS\" WHERE \"PRINTERCODE\" = @p0", printer));
            }
            finally
            {
                profile.LicenseServerName = savedLicenceServer;
                restore();
                AppDomain.Unload(server);
                try { Directory.Delete(data, true); } catch (IOException) { }
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTERS\" WHERE \"PRINTERCODE\" = @p0", printer);
            }
        }

        private static bool Listening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }
    }
}
