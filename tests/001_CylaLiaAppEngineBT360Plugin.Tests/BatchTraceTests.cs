using System;
using System.Net;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CylaLia.AppEngine.BT360Plugin.Tests
{
    /// <summary>
    /// BT360 over HTTP from the host's start: the batch overview and the clean-up of traces through the CT_PF_BT360_*
    /// procedures (called with HANA's "call" on the SAP stand-in), on the company's batch tables.
    /// </summary>
    public class BatchTraceTests : IClassFixture<BatchTraceTests.Company>
    {
        public sealed class Company : IDisposable
        {
            public readonly HostFixture Host = new HostFixture();

            public Company()
            {
                BatchTraceCompany.Create(Host);
            }

            public void Dispose() => Host.Dispose();
        }

        private readonly HostFixture host;

        public BatchTraceTests(Company company)
        {
            host = company.Host;
        }

        [Fact]
        public void DocumentNumberIsReadFromTheDocumentsTable()
        {
            // A delivery (object type 15, table ODLN keyed by DocEntry) shows its DocNum.
            host.Scalar("CREATE TABLE IF NOT EXISTS \"ODLN\" (\"DocEntry\" integer PRIMARY KEY, \"DocNum\" integer)");
            host.Scalar("INSERT INTO \"ODLN\" VALUES (13, 1013)");
            var answer = host.Get("bt360/api/Batch/GetDocumentNumber/15/13");
            Assert.True(answer.StatusCode == HttpStatusCode.OK, answer.Content.ReadAsStringAsync().Result);
            Assert.Equal("1013", JToken.Parse(answer.Content.ReadAsStringAsync().Result).ToString());
            // An unknown object type gives an empty number.
            Assert.Equal("", JToken.Parse(host.Get("bt360/api/Batch/GetDocumentNumber/NOSUCH/1").Content.ReadAsStringAsync().Result).ToString());
        }

        [Fact(Skip = "DataLayer.GetConnection has no connection from the host's start: the host's login leaves CoreCompany without a licence server, whose credential broker DataLayer needs")]
        public void OverviewCountsWhatTheBatchReached()
        {
            var guid = Guid.NewGuid().ToString();
            var answer = host.Get("bt360/api/Overview/Overview/RAW/1/" + guid);
            Assert.True(answer.StatusCode == HttpStatusCode.OK, answer.Content.ReadAsStringAsync().Result);
            var overview = JObject.Parse(answer.Content.ReadAsStringAsync().Result);

            // B1 and the batch F1 received from production order 7, which went to customer C1 on one delivery.
            Assert.Equal(2, (int)overview["BatchesQuantity"]);
            Assert.Equal(1, (int)overview["NumberOfAffectedProducts"]);
            Assert.Equal(1, (int)overview["ProductionOrdersQuantity"]);
            Assert.Equal(1, (int)overview["DeliveriesQuantity"]);
            Assert.Equal(1, (int)overview["CustomersQuantity"]);
            Assert.Equal("60kg", (string)overview["InventoryQuantity"]);
            Assert.Equal(2L, Convert.ToInt64(host.Scalar("SELECT count(*) FROM \"CT_PF_BT360_TRACE\" WHERE \"Guid\" = @p0", guid)));
        }

        [Fact(Skip = "DataLayer.GetConnection has no connection from the host's start: the host's login leaves CoreCompany without a licence server, whose credential broker DataLayer needs")]
        public void CleanUpRemovesTracesOlderThanTheMinutesGiven()
        {
            host.Scalar("INSERT INTO \"CT_PF_BT360_TRACE\" VALUES ('old', 1, now() - interval '2 hours'), ('new', 1, now())");
            var request = new HttpRequestMessage(HttpMethod.Post, "bt360/api/CleanUp/CleanUp/60") { Content = new StringContent("") };
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", host.Token);
            var answer = host.Http.SendAsync(request).Result;

            Assert.True(answer.StatusCode == HttpStatusCode.OK, answer.Content.ReadAsStringAsync().Result);
            Assert.Equal(0L, Convert.ToInt64(host.Scalar("SELECT count(*) FROM \"CT_PF_BT360_TRACE\" WHERE \"Guid\" = 'old'")));
            Assert.Equal(1L, Convert.ToInt64(host.Scalar("SELECT count(*) FROM \"CT_PF_BT360_TRACE\" WHERE \"Guid\" = 'new'")));
        }
    }
}
