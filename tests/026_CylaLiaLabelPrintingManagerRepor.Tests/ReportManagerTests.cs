using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CommonServiceLocator;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Companies.Services;
using CylaLia.LabelPrinting.Manager.Reports.Models;
using CylaLia.LabelPrinting.Manager.Reports.ViewModels;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Services.Tests;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.MefExtensions.Regions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.Reports.Tests
{
    /// <summary>
    /// The reports screen as ReportsView binds it, opened in the content region through Prism's navigation: its Manage
    /// reports (ManageReportsCommand) opens ReportManagerView, whose Generate (GenerateTemplatesCommand) stores the
    /// report of the selected template for the selected printer in CT_LP_REPORTREPRESENTATION.
    /// </summary>
    public class ReportManagerTests
    {
        [Fact]
        public void ManageReports_GeneratesTheSelectedTemplatesReportForTheSelectedPrinter()
        {
            // A new template code for each run, "R" + 8 hex digits. The printer code is the same
            // code with "P" appended, e.g. "R3F9A0C1B" and "R3F9A0C1BP".
            string code = "R" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            ServiceDatabase.Create();
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_PRINTINGTEMPLATES\" (\"TEMPLATECODE\", \"TEMPLATENAME\", \"DESCRIPTION\") VALUES (@p0, 'Box label', ' ')", code);
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_PRINTERS\" (\"PRINTERCODE\", \"PRINTERNAME\", \"ISENABLED\", \"TYPE\") VALUES (@p0, 'Zebra', true, 'R')", code + "P");
            Action restore = ServiceDatabase.Profile();
            try
            {
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                var container = new CompositionContainer(new TypeCatalog(typeof(MefServiceLocatorAdapter), typeof(EventAggregator), typeof(MefRegionManager),
                    typeof(MefRegionNavigationService), typeof(MefRegionNavigationJournal), typeof(MefRegionNavigationContentLoader),
                    typeof(DatabaseService), typeof(SAPService), typeof(ReportsService), typeof(ReportsViewModel), typeof(ReportManagerViewModel),
                    typeof(ReportsView), typeof(ReportManagerView)));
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
                regionManager.RequestNavigate("MainContentRegion", new Uri("ReportsView", UriKind.Relative));

                // Manage reports navigates within the same region, replacing the reports view with
                // the report manager.
                container.GetExportedValue<ReportsViewModel>().ManageReportsCommand.Execute(null);

                var manager = Assert.IsType<ReportManagerView>(region.ActiveViews.Single()).DataContext;
                // TemplatesList holds template codes, so this run's code must be listed before it
                // is selected.
                Assert.Contains(code, manager.TemplatesList);
                manager.SelectedTemplate = code;
                manager.SelectedPrinter = code + "P";
                manager.GenerateTemplatesCommand.Execute(null);

                // Generation is asynchronous. The loop polls up to 100 × 100 ms = 10 s for a
                // stored row.
                for (int i = 0; i < 100 && Count(code) == 0; i++) Thread.Sleep(100);
                // The stored file name is the template code followed by the printer code, e.g.
                // "R3F9A0C1B" + "R3F9A0C1BP" gives "R3F9A0C1BR3F9A0C1BP".
                Assert.Equal(code + code + "P", ServiceDatabase.Sql(ServiceDatabase.Schema,
                    "SELECT \"FILENAME\" FROM \"CT_LP_REPORTREPRESENTATION\" WHERE \"TEMPLATECODE\" = @p0 AND \"PRINTERCODE\" = @p1", code, code + "P"));
                // Exactly one row: a single generation stores one representation for the template
                // and printer pair.
                Assert.Equal(1L, Count(code));
            }
            finally
            {
                restore();
                // Rows are deleted in this order: the representations go before the printer and
                // the template they name.
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_REPORTREPRESENTATION\" WHERE \"TEMPLATECODE\" = @p0", code);
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTERS\" WHERE \"PRINTERCODE\" = @p0", code + "P");
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTINGTEMPLATES\" WHERE \"TEMPLATECODE\" = @p0", code);
            }
        }

        // The report manager is one shared instance: a printer stored after its first visit is generated for when the
        // screen is opened again (its lists are read at every visit, not only when it was built).
        [Fact]
        public void ManageReports_OpenedAgain_GeneratesForAPrinterStoredSinceTheFirstVisit()
        {
            string code = "R" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            ServiceDatabase.Create();
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_PRINTINGTEMPLATES\" (\"TEMPLATECODE\", \"TEMPLATENAME\", \"DESCRIPTION\") VALUES (@p0, 'Box label', ' ')", code);
            Action restore = ServiceDatabase.Profile();
            try
            {
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                var container = new CompositionContainer(new TypeCatalog(typeof(MefServiceLocatorAdapter), typeof(EventAggregator), typeof(MefRegionManager),
                    typeof(MefRegionNavigationService), typeof(MefRegionNavigationJournal), typeof(MefRegionNavigationContentLoader),
                    typeof(DatabaseService), typeof(SAPService), typeof(ReportsService), typeof(ReportsViewModel), typeof(ReportManagerViewModel),
                    typeof(ReportsView), typeof(ReportManagerView)));
                // The container exports itself because Prism's MefServiceLocatorAdapter imports
                // the CompositionContainer.
                container.ComposeExportedValue(container);
                var locator = container.GetExportedValue<IServiceLocator>();
                ServiceLocator.SetLocatorProvider(() => locator);
                var regionManager = container.GetExportedValue<IRegionManager>();
                regionManager.Regions.Add(new SingleActiveRegion { Name = "MainContentRegion" });
                var region = regionManager.Regions["MainContentRegion"];
                regionManager.RequestNavigate("MainContentRegion", new Uri("ReportsView", UriKind.Relative));
                // The first visit builds the shared report manager before the printer exists.
                // Navigating back to the reports screen makes the next Manage reports a new visit.
                container.GetExportedValue<ReportsViewModel>().ManageReportsCommand.Execute(null);
                regionManager.RequestNavigate("MainContentRegion", new Uri("ReportsView", UriKind.Relative));

                // A printer stored since then, in the service's list as the printers screen's read puts it there.
                ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_PRINTERS\" (\"PRINTERCODE\", \"PRINTERNAME\", \"ISENABLED\", \"TYPE\") VALUES (@p0, 'Zebra', true, 'R')", code + "P");
                container.GetExportedValue<IDatabaseService>().GetItems<InstalledPrinterBM, InstalledPrinterTR>(new DbParameters());
                container.GetExportedValue<ReportsViewModel>().ManageReportsCommand.Execute(null);

                // This is the view model built on the first visit; only a read at this visit can
                // list the new printer.
                var manager = Assert.IsType<ReportManagerView>(region.ActiveViews.Single()).DataContext;
                manager.SelectedTemplate = code;
                manager.SelectedPrinter = code + "P";
                manager.GenerateTemplatesCommand.Execute(null);

                for (int i = 0; i < 100 && Count(code) == 0; i++) Thread.Sleep(100);
                Assert.Equal(code + code + "P", ServiceDatabase.Sql(ServiceDatabase.Schema,
                    "SELECT \"FILENAME\" FROM \"CT_LP_REPORTREPRESENTATION\" WHERE \"TEMPLATECODE\" = @p0 AND \"PRINTERCODE\" = @p1", code, code + "P"));
            }
            finally
            {
                restore();
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_REPORTREPRESENTATION\" WHERE \"TEMPLATECODE\" = @p0", code);
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTERS\" WHERE \"PRINTERCODE\" = @p0", code + "P");
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTINGTEMPLATES\" WHERE \"TEMPLATECODE\" = @p0", code);
            }
        }

        /// <summary>
        /// Counts the representations of this run's template only, whatever the printer.
        /// </summary>
        private static long Count(string code) => Convert.ToInt64(ServiceDatabase.Sql(ServiceDatabase.Schema,
            "SELECT count(*) FROM \"CT_LP_REPORTREPRESENTATION\" WHERE \"TEMPLATECODE\" = @p0", code));

        // Stand-ins of the WPF views (which do not load under Mono): named and exported as 026's views, each with its
        // view model as DataContext, to which it hands Prism's navigation calls as Prism hands them to a view's DataContext.
        public abstract class ViewOf<T> : INavigationAware where T : class
        {
            protected ViewOf(T viewModel) { DataContext = viewModel; }
            public T DataContext { get; private set; }
            /// <summary>
            /// T is constrained only to class, so the view model is cast at each call. A view model
            /// without INavigationAware throws InvalidCastException on navigation.
            /// </summary>
            public bool IsNavigationTarget(NavigationContext c) => ((INavigationAware)DataContext).IsNavigationTarget(c);
            public void OnNavigatedFrom(NavigationContext c) => ((INavigationAware)DataContext).OnNavigatedFrom(c);
            public void OnNavigatedTo(NavigationContext c) => ((INavigationAware)DataContext).OnNavigatedTo(c);
        }

        /// <summary>
        /// The export name is the relative URI passed to RequestNavigate.
        /// </summary>
        [Export("ReportsView")]
        public class ReportsView : ViewOf<ReportsViewModel>
        {
            [ImportingConstructor] public ReportsView(ReportsViewModel viewModel) : base(viewModel) { }
        }

        /// <summary>
        /// With no NonShared policy, the container returns one view across visits, and therefore
        /// one report manager view model.
        /// </summary>
        [Export("ReportManagerView")]
        public class ReportManagerView : ViewOf<ReportManagerViewModel>
        {
            [ImportingConstructor] public ReportManagerView(ReportManagerViewModel viewModel) : base(viewModel) { }
        }
    }
}
