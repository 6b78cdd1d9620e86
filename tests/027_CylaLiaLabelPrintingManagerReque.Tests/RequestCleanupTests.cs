using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CylaLia.LabelPrinting.Manager.Requests.Models;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.Requests.Tests
{
    /// <summary>
    /// J19, the requests clean-up wizard (RequestCleanupWizardWindow: Preview with the filter, then the CSV backup and
    /// the deletion of the previewed ids) through RequestCleanupService on the service database's HANA path.
    /// </summary>
    public class RequestCleanupTests
    {
        [Fact]
        public void Cleanup_PreviewsBacksUpAndDeletesTheFilteredRequestsWithTheirRows()
        {
            // A new company name for each run, so the filters see only this run's requests and
            // cleanup deletes them by company.
            string company = "CLEAN_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            ServiceDatabase.Create();
            // Inserts a request of this company with the given status and returns its generated
            // REQUESTID.
            Func<string, long> request = status => Convert.ToInt64(ServiceDatabase.Sql(ServiceDatabase.Schema,
                "INSERT INTO \"CT_LP_REQUESTS\" (\"COMPANYDATABASE\", \"PRINTER\", \"STATUS\", \"REQUESTER\") VALUES (@p0, 'P1', @p1, 'SAP') RETURNING \"REQUESTID\"", company, status));
            // Two failed ("E") requests and one finished ("F"). Only failed1 gets an error log
            // row.
            long failed1 = request("E"), failed2 = request("E"), finished = request("F");
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_ERRORLOGS\" (\"REQUESTID\", \"MESSAGE\") VALUES (@p0, 'no printer')", failed1);
            Action restore = ServiceDatabase.Profile();
            string backup = null;
            try
            {
                using (var service = new RequestCleanupService(ServiceDatabase.UserName, ServiceDatabase.Password))
                {
                    Assert.Contains(company, service.GetCompanyDatabases());

                    var preview = service.Preview(new RequestCleanupFilter { CompanyDatabase = company, Status = "E" });
                    Assert.Equal(2, preview.TotalCount);
                    // The preview lists the ids in insertion order: failed1, then failed2.
                    Assert.Equal(new List<long> { failed1, failed2 }, preview.RequestIds);
                    Assert.All(preview.Rows, r => Assert.Equal("E", r.Status));

                    backup = service.ExportToCsv(preview.RequestIds);
                    var lines = File.ReadAllLines(backup);
                    Assert.StartsWith("RequestId,CompanyDatabase,Printer,Status", lines[0]);
                    // One header line plus one line for each of the two previewed requests.
                    Assert.Equal(3, lines.Length);
                    Assert.StartsWith(failed1 + "," + company + ",P1,E", lines[1]);

                    // Delete returns the number of requests removed. Their error log rows go too,
                    // as checked after the service is disposed.
                    Assert.Equal(2, service.Delete(preview.RequestIds));
                    var left = service.Preview(new RequestCleanupFilter { CompanyDatabase = company });
                    // With no status in the filter, only the finished request is left.
                    Assert.Equal(new List<long> { finished }, left.RequestIds);
                }
                Assert.Equal(0L, Convert.ToInt64(ServiceDatabase.Sql(ServiceDatabase.Schema, "SELECT count(*) FROM \"CT_LP_ERRORLOGS\" WHERE \"REQUESTID\" = @p0", failed1)));
            }
            finally
            {
                restore();
                // The backup CSV is removed. The finished request, and any request left by a
                // failure, is deleted by company.
                if (backup != null) File.Delete(backup);
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_REQUESTS\" WHERE \"COMPANYDATABASE\" = @p0", company);
            }
        }
    }
}
