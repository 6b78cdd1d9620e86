using System.Linq;
using System.Net;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using Xunit;

namespace CylaLia.AppEngine.MRPPlugin.Tests
{
    /// <summary>
    /// MRP loaded by the host from its plug-in folder (mrp/api/…), on the SAP stand-in's company; the company's items,
    /// partners and prices are the test's rows.
    /// </summary>
    public class MRPPluginTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public MRPPluginTests(PluginHostFixture host)
        {
            this.host = host;
            Assert.NotNull(host.Token);
            host.Execute("CREATE TABLE IF NOT EXISTS \"OITM\" (\"ItemCode\" varchar(50) PRIMARY KEY, \"ItemName\" varchar(100), \"ItmsGrpCod\" integer, " +
                         "\"CardCode\" varchar(15), \"InvntryUom\" varchar(20), \"InvntItem\" char(1), \"QryGroup3\" char(1) DEFAULT 'N')");
            host.Execute("INSERT INTO \"OITM\" VALUES ('A1', 'Steel', 100, 'V1', 'kg', 'Y', 'Y'), ('A2', 'Bolt', 100, 'V1', 'pc', 'Y', 'N'), " +
                         "('A3', 'Paint', 100, 'V1', 'l', 'N', 'Y'), ('B1', 'Pipe', 100, 'V1', 'm', 'Y', 'Y') ON CONFLICT DO NOTHING");
        }

        [Fact]
        public void ItemSelectionReturnsTheInventoryItemsInTheRangeWithTheSelectedProperty()
        {
            Assert.Contains("MRP", host.Host.PluginIds);
            var reply = host.Send(HttpMethod.Post, "mrp/api/MRPItems", new
            {
                ItemCodeFrom = "A1", ItemCodeTo = "A9",
                ItemProperties = new[] { new { ItmsTypCod = "3", ItmsGrpNam = "Purchased", Selected = true }, new { ItmsTypCod = "4", ItmsGrpNam = "Made", Selected = false } }
            });
            Assert.True(reply.IsSuccessStatusCode, reply.Content.ReadAsStringAsync().Result);
            var items = host.Json(reply).Select(i => (string)i["ItemCode"]).ToList();
            Assert.Equal(new[] { "A1" }, items);
        }

        [Fact]
        public void DocumentSelectionReturnsThePurchaseOrdersOfThePartnerRange()
        {
            host.Execute("CREATE TABLE \"OPOR\" (\"DocEntry\" integer PRIMARY KEY, \"DocNum\" integer, \"CardCode\" varchar(15), \"ReqDate\" timestamp, " +
                         "\"TaxDate\" timestamp, \"DocDate\" timestamp, \"DocDueDate\" timestamp, \"DocStatus\" char(1), \"CANCELED\" char(1), \"Confirmed\" char(1))");
            host.Execute("CREATE TABLE \"POR1\" (\"DocEntry\" integer, \"LineNum\" integer, \"ItemCode\" varchar(50), \"WhsCode\" varchar(8), \"LineStatus\" char(1), \"Quantity\" numeric(19,6), PRIMARY KEY (\"DocEntry\", \"LineNum\"))");
            host.Execute("INSERT INTO \"OPOR\" VALUES (1, 501, 'V1', '2026-12-20', '2026-12-01', '2026-12-01', '2026-12-20', 'O', 'N', 'Y'), " +
                         "(2, 502, 'V2', '2026-12-20', '2026-12-01', '2026-12-01', '2026-12-20', 'O', 'N', 'Y')");
            host.Execute("INSERT INTO \"POR1\" VALUES (1, 0, 'A1', '01', 'O', 5), (2, 0, 'A1', '01', 'O', 5)");

            var reply = host.Send(HttpMethod.Post, "mrp/api/MRPDocuments", new { DocumentType = 2, AllItems = true, SupplyWarehouses = new[] { "01" }, DemandWarehouses = new string[0], BPCodeFrom = "V1", BPCodeTo = "V1" });
            Assert.True(reply.IsSuccessStatusCode, reply.Content.ReadAsStringAsync().Result);
            var documents = host.Json(reply);
            Assert.Equal("501", (string)Assert.Single(documents)["DocumentNumber"]);
        }

        [Fact]
        public void PriceIsThePartnersSpecialPriceElseTheItemsPriceInThePartnersPriceList()
        {
            host.Execute("CREATE TABLE IF NOT EXISTS \"OCRD\" (\"CardCode\" varchar(15) PRIMARY KEY, \"CardName\" varchar(100), \"ListNum\" integer)");
            host.Execute("CREATE TABLE IF NOT EXISTS \"ITM1\" (\"ItemCode\" varchar(50), \"PriceList\" integer, \"Price\" numeric(19,6), \"Currency\" varchar(3), PRIMARY KEY (\"ItemCode\", \"PriceList\"))");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OSPP\" (\"ItemCode\" varchar(50), \"CardCode\" varchar(15), \"Price\" numeric(19,6), \"Currency\" varchar(3), \"Discount\" numeric(19,6), \"Valid\" char(1), PRIMARY KEY (\"ItemCode\", \"CardCode\"))");
            host.Execute("INSERT INTO \"OCRD\" VALUES ('V1', 'Steelworks', 2) ON CONFLICT DO NOTHING");
            host.Execute("INSERT INTO \"ITM1\" VALUES ('A1', 1, 9, 'EUR'), ('A1', 2, 7.5, 'USD'), ('A2', 2, 0.2, 'USD') ON CONFLICT DO NOTHING");
            host.Execute("INSERT INTO \"OSPP\" VALUES ('A2', 'V1', 0.15, 'USD', 25, 'Y') ON CONFLICT DO NOTHING");

            var listed = host.Json(host.Send(HttpMethod.Post, "mrp/api/MRPOrderRecommendations/GetPrice",
                new { CardCode = "V1", ItemCode = "A1", Quantity = 10, PostingDate = "2026-12-01" }));
            Assert.Equal(7.5m, (decimal)listed["Price"]);
            Assert.Equal("USD", (string)listed["CurrencyCode"]);

            var special = host.Json(host.Send(HttpMethod.Post, "mrp/api/MRPOrderRecommendations/GetPrice",
                new { CardCode = "V1", ItemCode = "A2", Quantity = 10, PostingDate = "2026-12-01" }));
            Assert.Equal(0.15m, (decimal)special["Price"]);
            Assert.Equal(25m, (decimal)special["Discount"]);
        }

        [Fact]
        public void RecommendationsWithoutAScenarioCodeAreRefused()
        {
            var reply = host.Send(HttpMethod.Post, "mrp/api/MRPOrderRecommendations", new { ScenarioCode = " ", IgnoreProperties = true });
            Assert.False(reply.IsSuccessStatusCode);
            Assert.Contains("Scenario code is required", reply.Content.ReadAsStringAsync().Result);
        }
    }
}
