using System;
using System.Collections.Specialized;
using System.ComponentModel.Composition.Hosting;
using System.Threading;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Companies.Services;
using CylaLia.LabelPrinting.Manager.Reports.Models;
using CylaLia.LabelPrinting.Manager.Reports.ViewModels;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Services.Tests;
using Microsoft.Practices.Prism.MefExtensions.Regions;
using Microsoft.Practices.Prism.PubSubEvents;
using Xunit;

// The test classes write the one profile (da.xml) the process reads: one runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.LabelPrinting.Manager.Reports.Tests
{
    /// <summary>
    /// The reports screen's Refresh as ReportsView binds it (RefreshCommand): a report stored in
    /// CT_LP_REPORTREPRESENTATION after the screen read its list is listed; its Remove empty reports (RemoveEmptyCommand)
    /// deletes that report, stored without content, from CT_LP_REPORTREPRESENTATION.
    /// </summary>
    public class ReportsRefreshTests
    {
        [Fact]
        public void Refresh_ListsAReportStoredAfterTheListWasRead_AndRemoveEmptyDeletesItWithoutContent()
        {
            string code = "F" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            ServiceDatabase.Create();
            Action restore = ServiceDatabase.Profile();
            try
            {
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                var container = new CompositionContainer(new TypeCatalog(typeof(EventAggregator), typeof(MefRegionManager),
                    typeof(DatabaseService), typeof(SAPService), typeof(ReportsService), typeof(ReportsViewModel)));
                var reports = container.GetExportedValue<ReportsViewModel>();
                // The list the view model reads when it is made lands when its Clear resets the collection.
                int resets = 0;
                reports.ReportFiles.CollectionChanged += (s, e) => { if (e.Action == NotifyCollectionChangedAction.Reset) resets++; };
                for (int i = 0; i < 100 && resets == 0; i++) Thread.Sleep(100);
                ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_REPORTREPRESENTATION\" (\"PRINTERCODE\", \"TEMPLATECODE\", \"FILENAME\") VALUES (@p0, @p0, 'Box.rpt')", code);

                reports.RefreshCommand.Execute(null);

                Assert.Contains(reports.ReportFiles, f => f.TemplateCode == code && f.PrinterCode == code && f.FileName == "Box.rpt");

                reports.RemoveEmptyCommand.Execute(null);   // reads the reports and deletes the empty ones on a worker
                Func<object> stored = () => ServiceDatabase.Sql(ServiceDatabase.Schema, "SELECT count(*) FROM \"CT_LP_REPORTREPRESENTATION\" WHERE \"TEMPLATECODE\" = @p0", code);
                for (int i = 0; i < 100 && !0L.Equals(stored()); i++) Thread.Sleep(100);
                Assert.Equal(0L, stored());
            }
            finally
            {
                restore();
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_REPORTREPRESENTATION\" WHERE \"TEMPLATECODE\" = @p0", code);
            }
        }
    }
}
