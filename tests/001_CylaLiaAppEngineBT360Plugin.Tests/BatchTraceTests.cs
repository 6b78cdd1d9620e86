using System;
using System.Net;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CylaLia.AppEngine.BT360Plugin.Tests
{
    /// <summary>
    /// BT360 over HTTP from the host's start. Its CT_PF_BT360_* procedure routes are not tested: DataLayer.GetConnection
    /// has no connection from the host's start (the host's login leaves CoreCompany without the licence server whose
    /// credential broker 016's data layer needs).
    /// </summary>
    public class BatchTraceTests : IClassFixture<HostFixture>
    {
        private readonly HostFixture host;

        public BatchTraceTests(HostFixture host)
        {
            this.host = host;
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

        [Fact]
        public void GoogleMapsKeyIsTheEngineSetting()
        {
            var answer = host.Get("bt360/api/BT360Common/GetGoogleMapsApiKey");
            Assert.True(answer.StatusCode == HttpStatusCode.OK, answer.Content.ReadAsStringAsync().Result);
            Assert.Equal("maps-key-of-the-engine", JToken.Parse(answer.Content.ReadAsStringAsync().Result).ToString());
        }
    }
}
