using System;
using System.ComponentModel.Composition.Hosting;
using System.Threading;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Requests.ViewModels;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Xunit;

// The test classes write the one profile (da.xml) the process reads: one runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.LabelPrinting.Manager.Requests.Tests
{
    /// <summary>
    /// The request details screen as its view binds it (RequestDetailsView: the copies field's RepeatCount and its
    /// CreateARequestCommand) on the service database's HANA path: the shown request is saved again as new requests
    /// with its details.
    /// </summary>
    public class RequestCopyTests
    {
        // The navigation service a screen is opened with (Prism reads the URI's query only with a region).
        private static readonly MefServiceLocatorAdapter Locator = new MefServiceLocatorAdapter(new CompositionContainer());

        [Fact]
        public void RequestDetails_CopiesTheShownRequestWithItsDetailsAsNewRequests()
        {
            string company = "COPY_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            ServiceDatabase.Create();
            long id = Convert.ToInt64(ServiceDatabase.Sql(ServiceDatabase.Schema,
                "INSERT INTO \"CT_LP_REQUESTS\" (\"COMPANYDATABASE\", \"PRINTER\", \"STATUS\", \"REPORTSTATUS\", \"REQUESTER\") VALUES (@p0, 'P1', 'F', 'F', 'SAP') RETURNING \"REQUESTID\"", company));
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_REQUESTDETAILS\" (\"REQUESTID\", \"PKEY\", \"PVALUE\", \"PTYPE\") VALUES (@p0, 'ItemCode', 'A100', 'S')", id);
            Action restore = ServiceDatabase.Profile();
            try
            {
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                var screen = new RequestDetailsViewModel(new DatabaseService(new EventAggregator()), new RegionManager(), new EventAggregator());
                screen.OnNavigatedTo(new NavigationContext(new RegionNavigationService(Locator, new RegionNavigationContentLoader(Locator), new RegionNavigationJournal()) { Region = new SingleActiveRegion() }, new Uri("RequestDetailsView?RequestId=" + id, UriKind.Relative)));
                Assert.True(Wait(() => screen.RequestTR != null && screen.RequestDetails != null && screen.RequestDetails.Count == 1));

                screen.RepeatCount = 2;
                screen.CreateARequestCommand.Execute(null);

                Assert.True(Wait(() => Count("SELECT count(*) FROM \"CT_LP_REQUESTS\" WHERE \"COMPANYDATABASE\" = @p0 AND \"STATUS\" = 'C' AND \"REPORTSTATUS\" = 'C' AND \"PRINTER\" = 'P1'", company) == 2));
                Assert.Equal(2L, Count("SELECT count(*) FROM \"CT_LP_REQUESTDETAILS\" d JOIN \"CT_LP_REQUESTS\" r ON r.\"REQUESTID\" = d.\"REQUESTID\" " +
                    "WHERE r.\"COMPANYDATABASE\" = @p0 AND r.\"REQUESTID\" <> @p1 AND d.\"PKEY\" = 'ItemCode' AND d.\"PVALUE\" = 'A100'", company, id));
                Assert.True(Wait(() => screen.RequestTR.RequestId != id));
            }
            finally
            {
                restore();
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_REQUESTDETAILS\" WHERE \"REQUESTID\" IN (SELECT \"REQUESTID\" FROM \"CT_LP_REQUESTS\" WHERE \"COMPANYDATABASE\" = @p0)", company);
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_REQUESTS\" WHERE \"COMPANYDATABASE\" = @p0", company);
            }
        }

        private static long Count(string sql, params object[] values) => Convert.ToInt64(ServiceDatabase.Sql(ServiceDatabase.Schema, sql, values));

        /// <summary>The screen loads and saves asynchronously and posts its results: waits up to ten seconds.</summary>
        private static bool Wait(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(100);
            return done();
        }
    }
}
