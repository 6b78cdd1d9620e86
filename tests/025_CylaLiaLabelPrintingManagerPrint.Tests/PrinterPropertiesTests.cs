using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading;
using CommonServiceLocator;
using CylaLia.LabelPrinting.API;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Printers.Models;
using CylaLia.LabelPrinting.Manager.Printers.ViewModels;
using CylaLia.LabelPrinting.Manager.Printers.ViewModels.Templates;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Services.Tests;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.MefExtensions.Regions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.Printers.Tests
{
    /// <summary>
    /// The printers screen as PrintersView binds it, opened in the content region through Prism's navigation: its
    /// Properties (PropertiesCommand with the selected printer) opens DefaultPrinterProperties with one row per setting
    /// of the printer type's driver (the CT Gateway proxy driver from the Drivers folder), whose Update stores the
    /// settings in CT_LP_PRINTERPARAMETERS and goes back through the journal to the printers screen.
    /// </summary>
    public class PrinterPropertiesTests
    {
        [Fact]
        public void Properties_OfTheSelectedPrinter_AreStoredByUpdate()
        {
            // A new code for each run, "P" + 8 hex digits, e.g. "P3F9A0C1B". It serves as both the
            // printer type code and the printer code, so cleanup can find every row by it.
            string printer = "P" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            string bin = Path.GetDirectoryName(typeof(DriverManager).Assembly.Location);
            // The driver is loaded from a Drivers folder beside the assemblies. The proxy driver
            // is copied there, overwriting an earlier copy.
            Directory.CreateDirectory(Path.Combine(bin, "Drivers"));
            File.Copy(Path.Combine(bin, "ProxyDriver.dll"), Path.Combine(bin, "Drivers", "ProxyDriver.dll"), true);
            ServiceDatabase.Create();
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_PRINTERTYPES\" (\"PRINTERTYPECODE\", \"PRINTERTYPENAME\", \"PRINTERDRIVERNAME\") VALUES (@p0, 'Gateway', 'ProxyDriver.dll')", printer);
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_PRINTERS\" (\"PRINTERCODE\", \"PRINTERNAME\", \"PRINTERTYPE\", \"ISENABLED\", \"TYPE\") VALUES (@p0, 'Zebra', @p0, true, 'L')", printer);
            // The returned action puts the previous profile back; it runs first in finally.
            Action restore = ServiceDatabase.Profile();
            try
            {
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                // Only Prism's MEF navigation parts, the services, the two view models and the two
                // views below are composed.
                var container = new CompositionContainer(new TypeCatalog(typeof(MefServiceLocatorAdapter), typeof(EventAggregator), typeof(MefRegionManager),
                    typeof(MefRegionNavigationService), typeof(MefRegionNavigationJournal), typeof(MefRegionNavigationContentLoader),
                    typeof(DatabaseService), typeof(LicenseService), typeof(PrinterService), typeof(PrintersViewModel), typeof(DefaultPrinterPropertiesViewModel),
                    typeof(PrintersView), typeof(DefaultPrinterProperties)));
                // The container exports itself because Prism's MefServiceLocatorAdapter imports
                // the CompositionContainer.
                container.ComposeExportedValue(container);
                var locator = container.GetExportedValue<IServiceLocator>();
                // Code that resolves through ServiceLocator.Current gets parts from this
                // container.
                ServiceLocator.SetLocatorProvider(() => locator);
                var regionManager = container.GetExportedValue<IRegionManager>();
                // With no shell, the region is added by hand. SingleActiveRegion keeps one active
                // view, so ActiveViews.Single() is the screen shown.
                regionManager.Regions.Add(new SingleActiveRegion { Name = "MainContentRegion" });
                var region = regionManager.Regions["MainContentRegion"];
                regionManager.RequestNavigate("MainContentRegion", new Uri("PrintersView", UriKind.Relative));
                var printers = container.GetExportedValue<PrintersViewModel>();
                // The printers are read asynchronously. The loop polls up to 10 s for this run's
                // printer before selecting it.
                for (int i = 0; i < 100 && !printers.Printers.Any(p => p.PrinterCode == printer); i++) Thread.Sleep(100);
                printers.Selected = printers.Printers.Single(p => p.PrinterCode == printer);

                printers.PropertiesCommand.Execute(printers.Selected);

                // Properties navigates within the same region, so the properties view replaces the
                // printers view.
                var properties = Assert.IsType<DefaultPrinterProperties>(region.ActiveViews.Single()).DataContext;
                Assert.Equal(printer, properties.PrinterCode);
                var address = Assert.IsType<TextViewModel>(properties.Properties.First());   // CTServiceLayer, the driver's first setting
                // Before Update, the setting shows "None".
                Assert.Equal("None", address.TextValue);
                address.TextValue = "127.0.0.1:8090";
                properties.UpdateCommand.Execute(null);

                Assert.Equal("127.0.0.1:8090", ServiceDatabase.Sql(ServiceDatabase.Schema,
                    "SELECT \"NVARCHARVALUE\" FROM \"CT_LP_PRINTERPARAMETERS\" WHERE \"PRINTERCODE\" = @p0 AND \"PARAMETERNAME\" = 'CTServiceLayer'", printer));
                // After Update, the journal has gone back, so the printers view is the active view
                // again.
                Assert.IsType<PrintersView>(region.ActiveViews.Single());
            }
            finally
            {
                restore();
                // Rows are deleted in this order: the parameters and the printer go before the
                // printer type they name.
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTERPARAMETERS\" WHERE \"PRINTERCODE\" = @p0", printer);
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTERS\" WHERE \"PRINTERCODE\" = @p0", printer);
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTERTYPES\" WHERE \"PRINTERTYPECODE\" = @p0", printer);
            }
        }

        // Stand-ins of the WPF views (which do not load under Mono): named and exported as 025's views, each with its
        // view model as DataContext, to which it hands Prism's navigation calls as Prism hands them to a view's DataContext.
        public abstract class ViewOf<T> : INavigationAware where T : class, INavigationAware
        {
            protected ViewOf(T viewModel) { DataContext = viewModel; }
            public T DataContext { get; private set; }
            public bool IsNavigationTarget(NavigationContext c) => DataContext.IsNavigationTarget(c);
            public void OnNavigatedFrom(NavigationContext c) => DataContext.OnNavigatedFrom(c);
            public void OnNavigatedTo(NavigationContext c) => DataContext.OnNavigatedTo(c);
        }

        /// <summary>
        /// The export name is the relative URI passed to RequestNavigate. With no creation policy,
        /// one shared view is returned when the journal goes back.
        /// </summary>
        [Export("PrintersView")]
        public class PrintersView : ViewOf<PrintersViewModel>
        {
            [ImportingConstructor] public PrintersView(PrintersViewModel viewModel) : base(viewModel) { }
        }

        /// <summary>
        /// NonShared: each navigation to the properties creates a new view.
        /// </summary>
        [Export("DefaultPrinterProperties"), PartCreationPolicy(CreationPolicy.NonShared)]
        public class DefaultPrinterProperties : ViewOf<DefaultPrinterPropertiesViewModel>
        {
            [ImportingConstructor] public DefaultPrinterProperties(DefaultPrinterPropertiesViewModel viewModel) : base(viewModel) { }
        }
    }
}
