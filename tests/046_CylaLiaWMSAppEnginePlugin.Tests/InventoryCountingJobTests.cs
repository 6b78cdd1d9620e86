using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using CylaLia.AppEngine.EventBus;
using Xunit;

namespace CylaLia.WMS.AppEngine.Plugin.Tests
{
    /// <summary>
    /// The WMS plug-in's inventory-counting jobs, run by the host for the company of the test's sign-in.
    /// </summary>
    [Collection(WmsHostCollection.Name)]
    public class InventoryCountingJobTests
    {
        private readonly WmsHostFixture host;

        public InventoryCountingJobTests(WmsHostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void PublishedInventoryPostingClosesItsCounting()
        {
            var added = host.Send(HttpMethod.Post, "wms/api/InventoryCountingHeader", new { Name = "Count 1", U_Status = 2, WithDefauls = false });
            Assert.True(added.IsSuccessStatusCode, added.Content.ReadAsStringAsync().Result);
            var code = (string)host.Json(added)["Code"];
            Assert.Equal("started", Status(code));
            host.Execute("INSERT INTO \"OIQR\" (\"DocEntry\", \"U_WMSCode\") VALUES (7, @p0)", code);

            var publisher = new EventBusClient(host.Hub.Url);
            Assert.True(publisher.InitConnection().Wait(10000));
            // The host subscribes once its client has connected to the hub: until then a message finds no subscriber,
            // so the posting is published again until the job has closed the counting.
            Assert.True(Wait(() => host.Hub.Connections.Count() >= 2));
            Assert.True(Wait(() =>
            {
                publisher.Publish("{\"DocEntry\": 7}", companySchema: host.CompanyDB, contentType: "10000071", actionType: "A");
                Thread.Sleep(1000);
                return Status(code) == "closed";
            }), "the counting was not closed");
        }

        private string Status(string code) =>
            Convert.ToString(host.Scalar("SELECT lower(\"U_Status\") FROM \"@CT_WMS_OINC\" WHERE \"Code\" = @p0", code));

        private static bool Wait(Func<bool> condition)
        {
            for (var i = 0; i < 50; i++)
            {
                try { if (condition()) return true; } catch (Exception) { }
                Thread.Sleep(200);
            }
            return false;
        }
    }
}
