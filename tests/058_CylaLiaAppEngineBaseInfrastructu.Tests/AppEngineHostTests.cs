using System;
using System.Linq;
using System.Net;
using System.Threading;
using CylaLia.AppEngine.EventBus;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CylaLia.AppEngine.Host.Tests
{
    /// <summary>
    /// The AppEngine's jobs, each from the host's start over HTTP on 127.0.0.1 with the SAP stand-in.
    /// </summary>
    public class AppEngineHostTests : IClassFixture<HostFixture>
    {
        /// <summary>
        /// A class fixture: one host and one company for every test of the class. A row a job
        /// writes stays for the tests that follow, so counts are checked against 1, not against a
        /// fresh table.
        /// </summary>
        private readonly HostFixture host;

        public AppEngineHostTests(HostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void RootAnswersWhileTheHostRuns()
        {
            Assert.Equal(HttpStatusCode.OK, host.Get("", signedIn: false).StatusCode);
        }

        [Fact]
        public void TokenIsGivenForGoodCredentialsAndRefusedForAWrongPassword()
        {
            var good = host.Login(HostFixture.Password);
            Assert.Equal(HttpStatusCode.OK, good.StatusCode);
            var first = JObject.Parse(good.Content.ReadAsStringAsync().Result).Properties().First();
            Assert.Equal("access_token", first.Name);

            var wrong = host.Login("not-the-password");
            Assert.Equal(HttpStatusCode.BadRequest, wrong.StatusCode);
            Assert.Contains("invalid_grant", wrong.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void SecureRouteIsRefusedWithoutTheToken()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, host.Get("test/odata/Colors", signedIn: false).StatusCode);
        }

        [Fact]
        public void RecurringJobRunsAndOneSwitchedOffForTheCompanyDoesNot()
        {
            // Signs the company in before its jobs are waited on.
            Assert.NotNull(host.Token);
            Assert.True(Wait(() => Count("STAMP") == 1), "the job Stamp did not run");
            // Quiet is switched off for this company in the appengine.json the fixture writes, so
            // its row must never appear.
            Assert.Equal(0L, Count("QUIET"));

            var status = host.Http.PostAsync("api/AEComponents/GetJobStatusByCompanyId", Json(new { PluginID = "Test", JobID = "Quiet", CompanyID = host.CompanyId })).Result;
            Assert.False((bool)JObject.Parse(status.Content.ReadAsStringAsync().Result)["Active"]);
        }

        [Fact]
        public void EventBusJobRunsOnAMessagePublishedThroughTheHub()
        {
            Assert.NotNull(host.Token);
            var publisher = new EventBusClient(host.Hub.Url);
            // The publisher is one connection to the hub, so at least 2 means the host's own
            // client has connected as well.
            Assert.True(publisher.InitConnection().Wait(10000));
            // The host subscribes once its client has connected to the hub: until then a message finds no subscriber,
            // so it is published again until the job has run.
            Assert.True(Wait(() => host.Hub.Connections.Count() >= 2));
            Assert.True(Wait(() =>
            {
                // Each try publishes a new message. The check expects exactly one BUS row, however
                // many messages were sent.
                publisher.Publish("BUS", companySchema: host.CompanyDB, contentType: "CYL_COLOR", actionType: "A");
                Thread.Sleep(1000);
                return Count("BUS") == 1;
            }), "the event-bus job did not run");
        }

        [Fact]
        public void ODataFilterAnswersTheMatchingRowsOfAnEntitySet()
        {
            Assert.NotNull(host.Token);
            Assert.True(Wait(() => Count("STAMP") == 1), "the job Stamp did not run");

            var answer = host.Get("test/odata/Colors?$filter=U_Shade eq 'Grey'");
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            var rows = (JArray)JObject.Parse(answer.Content.ReadAsStringAsync().Result)["value"];
            Assert.Contains(rows, row => (string)row["Code"] == "STAMP");
            // Every row must match the filter; containing STAMP alone would also pass for an
            // unfiltered answer.
            Assert.All(rows, row => Assert.Equal("Grey", (string)row["U_Shade"]));
        }

        [Fact]
        public void MissingKeyAnswersNotFoundWithTheTranslatedMessage()
        {
            var answer = host.Get("test/odata/Colors('NONE')");
            Assert.Equal(HttpStatusCode.NotFound, answer.StatusCode);
            Assert.Contains("No TU NONE", answer.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void MenuItemsAreTheFormsOfThePluginsManifests()
        {
            var answer = host.Get("api/SAPIntegration/GetMenuItemsByCompanyId?language=ln_English&companyId=" + host.CompanyId, signedIn: false);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            var form = JArray.Parse(answer.Content.ReadAsStringAsync().Result).Single(f => (string)f["UniqueID"] == "CYL_COLORS");
            Assert.Equal("test", (string)form["RoutePrefix"]);
            Assert.Equal("43520", (string)form["FatherUID"]);
            Assert.True((bool)form["AddToMenu"]);
            Assert.True((bool)form["Active"]);
        }

        [Fact]
        public void PfiGivesTheFieldsOfAnObjectCode()
        {
            var answer = host.Get("pfi/api/ExtendedMetadataInfo/GetAllFieldsForObjectCode/CYL_COLOR");
            var body = answer.Content.ReadAsStringAsync().Result;
            Assert.True(answer.StatusCode == HttpStatusCode.OK, body);
            Assert.Contains(JArray.Parse(body), field => (string)field["Name"] == "U_Shade");
        }

        [Fact]
        public void SessionGivesTheProcessForceCompanyOnItsConnection()
        {
            var answer = host.Get("test/api/ProcessForce/Company");
            var body = answer.Content.ReadAsStringAsync().Result;
            Assert.True(answer.StatusCode == HttpStatusCode.OK, body);
            Assert.True((bool)JObject.Parse(body)["IsConnected"]);
        }

        private long Count(string code) =>
            Convert.ToInt64(host.Scalar("SELECT count(*) FROM \"@CYL_COLOR\" WHERE \"Code\" = @p0", code));

        private static System.Net.Http.StringContent Json(object value) =>
            new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(value), System.Text.Encoding.UTF8, "application/json");

        private static bool Wait(Func<bool> condition)
        {
            // 100 tries 200 ms apart: about 20 seconds at most. An exception from the condition
            // counts as "not yet", so a host still starting or a table not yet made does not end
            // the wait.
            for (var i = 0; i < 100; i++)
            {
                try { if (condition()) return true; } catch (Exception) { }
                Thread.Sleep(200);
            }
            return false;
        }
    }
}
