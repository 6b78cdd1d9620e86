using System.Linq;
using System.Net;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.Core.Connection.Factory;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.AppEngine.MRPPlugin.Tests
{
    /// <summary>
    /// MRP loaded by the host from its plug-in folder (mrp/api/…), on the SAP stand-in's company; the company's items,
    /// partners and prices are the test's rows, its MRP scenario and recommendations rows in ProcessForce's tables.
    /// </summary>
    public class MRPPluginTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public MRPPluginTests(PluginHostFixture host)
        {
            this.host = host;
            // xUnit builds a new instance for each test on the same fixture database. IF NOT
            // EXISTS and ON CONFLICT DO NOTHING let this setup run again without failing.
            Assert.NotNull(host.Token);
            host.Execute("CREATE TABLE IF NOT EXISTS \"OITM\" (\"ItemCode\" varchar(50) PRIMARY KEY, \"ItemName\" varchar(100), \"ItmsGrpCod\" integer, " +
                         "\"CardCode\" varchar(15), \"InvntryUom\" varchar(20), \"InvntItem\" char(1), \"QryGroup3\" char(1) DEFAULT 'N')");
            // A3 is not an inventory item, B1 lies after A9 and outside the range, and only A2 has
            // QryGroup3 = 'N'.
            host.Execute("INSERT INTO \"OITM\" VALUES ('A1', 'Steel', 100, 'V1', 'kg', 'Y', 'Y'), ('A2', 'Bolt', 100, 'V1', 'pc', 'Y', 'N'), " +
                         "('A3', 'Paint', 100, 'V1', 'l', 'N', 'Y'), ('B1', 'Pipe', 100, 'V1', 'm', 'Y', 'Y') ON CONFLICT DO NOTHING");
        }

        [Fact]
        public void ItemSelectionReturnsTheInventoryItemsInTheRangeWithTheSelectedProperty()
        {
            Assert.Contains("MRP", host.Host.PluginIds);
            // Selecting property 3 keeps only items with QryGroup3 = 'Y'. A2 drops out, so only A1
            // is left.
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
        public void ItemSelectionWithoutAPropertyListReturnsTheInventoryItemsInTheRange()
        {
            var reply = host.Send(HttpMethod.Post, "mrp/api/MRPItems", new { ItemCodeFrom = "A1", ItemCodeTo = "A9" });
            Assert.True(reply.IsSuccessStatusCode, reply.Content.ReadAsStringAsync().Result);
            // With no property list, both inventory items in A1..A9 come back. They are sorted
            // because the reply's order is not asserted.
            Assert.Equal(new[] { "A1", "A2" }, host.Json(reply).Select(i => (string)i["ItemCode"]).OrderBy(c => c));
        }

        [Fact]
        public void DocumentSelectionReturnsThePurchaseOrdersOfThePartnerRange()
        {
            // Plain CREATE TABLE: OPOR and POR1 may be created by this test only within the
            // fixture's database.
            host.Execute("CREATE TABLE \"OPOR\" (\"DocEntry\" integer PRIMARY KEY, \"DocNum\" integer, \"CardCode\" varchar(15), \"ReqDate\" timestamp, " +
                         "\"TaxDate\" timestamp, \"DocDate\" timestamp, \"DocDueDate\" timestamp, \"DocStatus\" char(1), \"CANCELED\" char(1), \"Confirmed\" char(1))");
            host.Execute("CREATE TABLE \"POR1\" (\"DocEntry\" integer, \"LineNum\" integer, \"ItemCode\" varchar(50), \"WhsCode\" varchar(8), \"LineStatus\" char(1), \"Quantity\" numeric(19,6), PRIMARY KEY (\"DocEntry\", \"LineNum\"))");
            host.Execute("INSERT INTO \"OPOR\" VALUES (1, 501, 'V1', '2026-12-20', '2026-12-01', '2026-12-01', '2026-12-20', 'O', 'N', 'Y'), " +
                         "(2, 502, 'V2', '2026-12-20', '2026-12-01', '2026-12-01', '2026-12-20', 'O', 'N', 'Y')");
            host.Execute("INSERT INTO \"POR1\" VALUES (1, 0, 'A1', '01', 'O', 5), (2, 0, 'A1', '01', 'O', 5)");

            // Both orders are open and have lines in supply warehouse 01. Only V1's order 501 lies
            // in the partner range V1..V1.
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
            // V1's price list is 2 (OCRD.ListNum), so A1 costs 7.5 USD from list 2, not 9 EUR from
            // list 1.
            host.Execute("INSERT INTO \"ITM1\" VALUES ('A1', 1, 9, 'EUR'), ('A1', 2, 7.5, 'USD'), ('A2', 2, 0.2, 'USD') ON CONFLICT DO NOTHING");
            // A2's special price for V1, 0.15 with discount 25, takes the place of its list-2
            // price of 0.2.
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
            // A blank code counts as missing.
            var reply = host.Send(HttpMethod.Post, "mrp/api/MRPOrderRecommendations", new { ScenarioCode = " ", IgnoreProperties = true });
            Assert.False(reply.IsSuccessStatusCode);
            Assert.Contains("Scenario code is required", reply.Content.ReadAsStringAsync().Result);
        }
    
        [Fact]
        public void RecommendationsOfTheScenarioAreTheOpenLinesOfItsItemsInPurchaseUnitsWithTheScenariosDates()
        {
            // The DI company whose CompanyDB is the fixture's database, so the ProcessForce tables
            // land where the host reads.
            var company = DIConnectionFactory.Connections.Values.Select(c => c.GetCompany()).First(c => c.CompanyDB == host.CompanyDB);
            // ProcessForce's MRP scenario, its order recommendations and the items' revisions, as its installer leaves them.
            ProcessForceTables.Install(company, "Documents.MRP.Scenario.Scenario");
            ProcessForceTables.Install(company, "Documents.MRPOrderRecomendations.MRPOrderRecomendations");
            ProcessForceTables.Install(company, "Documents.ItemDetails.ItemDetails");
            host.Execute("INSERT INTO \"@CT_PF_OIDT\" (\"Code\", \"Name\", \"DocEntry\", \"U_ItemCode\") VALUES ('1', '1', 1, 'A2')");
            host.Execute("INSERT INTO \"@CT_PF_IDT1\" (\"Code\", \"LineId\", \"U_Code\", \"U_Description\") VALUES ('1', 1, 'code00', 'Zinc plated')");
            // SAP's item purchasing data, units, warehouses, partners and blanket agreements that the recommendations read.
            host.Execute("ALTER TABLE \"OITM\" ADD COLUMN IF NOT EXISTS \"NumInBuy\" numeric(19,6), ADD COLUMN IF NOT EXISTS \"BuyUnitMsr\" varchar(100), " +
                         "ADD COLUMN IF NOT EXISTS \"PUoMEntry\" integer, ADD COLUMN IF NOT EXISTS \"IUoMEntry\" integer, ADD COLUMN IF NOT EXISTS \"MinOrdrQty\" numeric(19,6), " +
                         "ADD COLUMN IF NOT EXISTS \"OrdrMulti\" numeric(19,6), ADD COLUMN IF NOT EXISTS \"LeadTime\" integer, ADD COLUMN IF NOT EXISTS \"OrdrIntrvl\" smallint, " +
                         "ADD COLUMN IF NOT EXISTS \"ToleranDay\" integer, ADD COLUMN IF NOT EXISTS \"PrcrmntMtd\" char(1), ADD COLUMN IF NOT EXISTS \"CompoWH\" char(1)");
            // NumInBuy = 10 turns inventory quantities into boxes: R1's 50 open units become 5.
            host.Execute("UPDATE \"OITM\" SET \"NumInBuy\" = 10, \"BuyUnitMsr\" = 'Box', \"PUoMEntry\" = 2, \"IUoMEntry\" = 1 WHERE \"ItemCode\" = 'A2'");
            // The price test creates the same table and row, so this works in either test order.
            host.Execute("CREATE TABLE IF NOT EXISTS \"OCRD\" (\"CardCode\" varchar(15) PRIMARY KEY, \"CardName\" varchar(100), \"ListNum\" integer)");
            host.Execute("INSERT INTO \"OCRD\" VALUES ('V1', 'Steelworks', 2) ON CONFLICT DO NOTHING");
            // Plain CREATE TABLE: OUOM, OOAT and OAT1 may be created by this test only.
            host.Execute("CREATE TABLE \"OUOM\" (\"UomEntry\" integer PRIMARY KEY, \"UomCode\" varchar(20), \"UomName\" varchar(100))");
            host.Execute("INSERT INTO \"OUOM\" VALUES (1, 'pc', 'Piece'), (2, 'box', 'Box of 10')");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OWHS\" (\"WhsCode\" varchar(8) PRIMARY KEY)");
            host.Execute("ALTER TABLE \"OWHS\" ADD COLUMN IF NOT EXISTS \"BPLid\" integer");
            host.Execute("CREATE TABLE \"OOAT\" (\"AbsID\" integer PRIMARY KEY, \"Number\" integer, \"BpCode\" varchar(15), \"Status\" char(1))");
            host.Execute("CREATE TABLE \"OAT1\" (\"AgrNo\" integer, \"AgrLineNum\" integer, \"ItemCode\" varchar(50))");
            // Blanket agreement 4 (number 40) of V1 with status 'A' holds a line for A2.
            host.Execute("INSERT INTO \"OOAT\" VALUES (4, 40, 'V1', 'A')");
            host.Execute("INSERT INTO \"OAT1\" VALUES (4, 1, 'A2')");
            // Scenario S1 and its recommendations: two open purchase orders of A2 (prices set by hand), one of another scenario;
            // their times as SAP keeps them (hhmm).
            host.Execute("INSERT INTO \"@CT_PF_OSCE\" (\"Code\", \"Name\", \"DocEntry\", \"U_StartDate\", \"U_EndDate\") VALUES ('S1', 'Spring', 1, '2026-03-01', '2026-05-31')");
            // R3 belongs to scenario S2 and must not appear. R2, due on 2026-04-02, comes before
            // R1, due on 2026-04-10. Both set a custom price of 3.
            host.Execute("INSERT INTO \"@CT_PF_OMRC\" (\"Code\", \"Name\", \"DocEntry\", \"U_ScenarioCode\", \"U_Opened\", \"U_DocumentType\", \"U_CardCode\", \"U_ItemCode\", \"U_Revision\", " +
                         "\"U_WhsCode\", \"U_DueDate\", \"U_DueTime\", \"U_RecomendationDate\", \"U_RecomendationTime\", \"CreateTime\", \"UpdateTime\", \"U_InvntQty\", \"U_OpenInvntQty\", \"U_SelectedQty\", \"U_BaseInvntQty\", \"U_CustomPriceSet\", " +
                         "\"U_CustomPrice\", \"U_CustomDiscountSet\", \"U_CusDiscount\", \"U_DocSeries\", \"U_IsExtraRecommendation\", \"U_IsExtraRecommendationBOM\", \"U_IsFromPlannedStock\") VALUES " +
                         "('R1', 'R1', 1, 'S1', 'Y', '22', 'V1', 'A2', 'code00', '01', '2026-04-10', 1200, '2026-04-01', 800, 900, 900, 50, 50, 50, 50, 'Y', 3, 'Y', 0, 7, 'N', 'N', 'N'), " +
                         "('R2', 'R2', 2, 'S1', 'Y', '22', 'V1', 'A2', 'code00', '01', '2026-04-02', 1200, '2026-03-25', 800, 900, 900, 20, 20, 20, 20, 'Y', 3, 'Y', 0, 7, 'N', 'N', 'N'), " +
                         "('R3', 'R3', 3, 'S2', 'Y', '22', 'V1', 'A2', 'code00', '01', '2026-04-02', 1200, '2026-03-25', 800, 900, 900, 20, 20, 20, 20, 'Y', 3, 'Y', 0, 7, 'N', 'N', 'N')");

            var reply = host.Send(HttpMethod.Post, "mrp/api/MRPOrderRecommendations", new { ScenarioCode = "S1", IgnoreProperties = true, BPIgnoreProperties = true });
            Assert.True(reply.IsSuccessStatusCode, reply.Content.ReadAsStringAsync().Result);
            var scenario = host.Json(reply);
            Assert.Equal("Spring", (string)scenario["ScenarioName"]);
            var lines = scenario["Recommendations"];
            // In due-date order, the quantities in boxes of 10, the partner's blanket agreement.
            Assert.Equal(new[] { "R2", "R1" }, lines.Select(l => (string)l["Code"]));
            Assert.Equal(5m, (decimal)lines[1]["Quantity"]);
            Assert.Equal("Steelworks", (string)lines[1]["CardName"]);
            // Revision code00 of A2 reads its description from @CT_PF_IDT1.
            Assert.Equal("Zinc plated", (string)lines[1]["RevisionName"]);
            Assert.Equal(3m, (decimal)lines[1]["Price"]);

            // Without a property list the properties add no condition.
            var unfiltered = host.Send(HttpMethod.Post, "mrp/api/MRPOrderRecommendations", new { ScenarioCode = "S1", BPIgnoreProperties = true });
            Assert.True(unfiltered.IsSuccessStatusCode, unfiltered.Content.ReadAsStringAsync().Result);
            Assert.Equal(new[] { "R2", "R1" }, host.Json(unfiltered)["Recommendations"].Select(l => (string)l["Code"]));

            // An unknown scenario code is refused as well.
            Assert.False(host.Send(HttpMethod.Post, "mrp/api/MRPOrderRecommendations", new { ScenarioCode = "NONE", IgnoreProperties = true }).IsSuccessStatusCode);
        }
    }
}
