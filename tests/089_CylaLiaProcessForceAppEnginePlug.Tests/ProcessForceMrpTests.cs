using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.Core.Connection;
using CylaLia.Core.Connection.Factory;
using CylaLia.ProcessForce.API.Tests;
using Newtonsoft.Json.Linq;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Tests
{
    /// <summary>
    /// J12 MRP from the host's start: a scenario's run (the OData action PF.RunScenario, 088's MRP engine) over one
    /// warehouse, in a company of its own with the ProcessForce objects 088's tests install, the scenario, its
    /// recommendations and the preferred vendors; the run's working table @CT_PF_OMRB and its procedure
    /// CT_PF_OMRB_FillData, which ProcessForce's installer (not in the repository) makes, are made here. The test goes
    /// behind the licence gate by its own call.
    /// </summary>
    public class ProcessForceMrpTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public ProcessForceMrpTests(PluginHostFixture host)
        {
            this.host = host;
            Assert.NotNull(host.Token); // signed in
            LicenceGate.BehindTheGate();
            var company = Company;
            if (((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_CONFIG")) return;
            CylaLia.ProcessForce.API.Tests.PfObjects.Install(company);
            PfDatabase.SapColumns(host.Scalar);
            PfDatabase.Procedures(host.Scalar);
            CylaLia.ProcessForce.API.Tests.PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.MRP.Scenario.Scenario");
            CylaLia.ProcessForce.API.Tests.PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations.MRPOrderRecomendations", "CT_PF_AMRC");
            // the log of its links (SAP keeps a logged object's child rows in a log table of their own)
            host.Execute("CREATE TABLE IF NOT EXISTS \"@CT_PF_AMRC1\" (LIKE \"@CT_PF_MRC1\")");
            host.Execute("ALTER TABLE \"@CT_PF_AMRC1\" ADD COLUMN IF NOT EXISTS \"LogInst\" integer");
            CylaLia.ProcessForce.API.Tests.PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors.PreferredVendors");
            CylaLia.ProcessForce.API.Tests.PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.MRP.BPLeadTime.BPLeadTime");
            // SAP's tables and columns the run reads that the stand-in does not make (as SAP's schema has them)
            host.Execute("ALTER TABLE \"OITM\" ADD COLUMN IF NOT EXISTS \"UgpEntry\" integer DEFAULT -1, ADD COLUMN IF NOT EXISTS \"IUoMEntry\" integer DEFAULT -1, " +
                         "ADD COLUMN IF NOT EXISTS \"ItmsGrpCod\" integer DEFAULT 100, ADD COLUMN IF NOT EXISTS \"CardCode\" varchar(15), ADD COLUMN IF NOT EXISTS \"InvntItem\" varchar(1) DEFAULT 'Y'");
            host.Execute("ALTER TABLE \"OWHS\" ADD COLUMN IF NOT EXISTS \"BPLid\" integer, ADD COLUMN IF NOT EXISTS \"U_ILeadTime\" varchar(20)");
            host.Execute("ALTER TABLE \"OADM\" ADD COLUMN IF NOT EXISTS \"HldCode\" varchar(20), ADD COLUMN IF NOT EXISTS \"DfltWhs\" varchar(8), " +
                         "ADD COLUMN IF NOT EXISTS \"DaysBack\" integer DEFAULT 0, ADD COLUMN IF NOT EXISTS \"DaysFwrd\" integer DEFAULT 0, ADD COLUMN IF NOT EXISTS \"ConsumeMtd\" varchar(1) DEFAULT 'F'");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OITB\" (\"ItmsGrpCod\" integer PRIMARY KEY, \"ItmsGrpNam\" varchar(20))");
            host.Execute("INSERT INTO \"OITB\" VALUES (100, 'Items')");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OUGP\" (\"UgpEntry\" integer PRIMARY KEY, \"UgpCode\" varchar(20), \"UgpName\" varchar(100))");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OUOM\" (\"UomEntry\" integer PRIMARY KEY, \"UomCode\" varchar(20), \"UomName\" varchar(100))");
            host.Execute("CREATE TABLE IF NOT EXISTS \"ORIT\" (\"Code\" integer PRIMARY KEY, \"Name\" varchar(30), \"OrdrIntrvl\" integer, \"IntrvlType\" varchar(1), \"IntrvlDay\" integer)");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OCRD\" (\"CardCode\" varchar(15) PRIMARY KEY, \"CardName\" varchar(100), \"CardType\" varchar(1), \"ShipToDef\" varchar(50), " +
                         "\"ShipType\" smallint, \"U_LeadTime\" varchar(20), \"U_ILeadTime\" varchar(20), \"U_DelTimeSlot\" integer, \"U_DfltPrty\" integer)");
            host.Execute("CREATE TABLE IF NOT EXISTS \"CRD1\" (\"CardCode\" varchar(15), \"Address\" varchar(50), \"AdresType\" varchar(1), " +
                         "\"U_LeadTime\" varchar(20), \"U_ILeadTime\" varchar(20), \"U_DelTimeSlot\" integer)");
            host.Execute("CREATE TABLE IF NOT EXISTS \"ORDR\" (\"DocEntry\" integer PRIMARY KEY, \"DocNum\" integer, \"DocDate\" timestamp, \"DocDueDate\" timestamp, " +
                         "\"CardCode\" varchar(15), \"CANCELED\" varchar(1), \"DocStatus\" varchar(1))");
            host.Execute("CREATE TABLE IF NOT EXISTS \"RDR1\" (\"DocEntry\" integer, \"LineNum\" integer, \"ItemCode\" varchar(50), \"Quantity\" numeric(19,6), " +
                         "\"OpenInvQty\" numeric(19,6), \"WhsCode\" varchar(8), \"ShipDate\" timestamp, \"U_DelTime\" integer, \"ConsumeFCT\" varchar(1) DEFAULT 'N', " +
                         "\"U_Revision\" varchar(50), \"U_Classification\" varchar(50), \"Project\" varchar(20), \"OcrCode\" varchar(8), \"OcrCode2\" varchar(8), " +
                         "\"OcrCode3\" varchar(8), \"OcrCode4\" varchar(8), \"OcrCode5\" varchar(8), \"LineStatus\" varchar(1))");
            foreach (var table in new[] { "OBTN", "OSRN" }) // batches and serial numbers, and their quantities per warehouse
            {
                host.Execute("CREATE TABLE IF NOT EXISTS \"" + table + "\" (\"AbsEntry\" integer PRIMARY KEY, \"ItemCode\" varchar(50), \"DistNumber\" varchar(36), " +
                             "\"Status\" varchar(1), \"ExpDate\" timestamp, \"U_Revision\" varchar(50))");
                host.Execute("CREATE TABLE IF NOT EXISTS \"" + table.Substring(0, 3) + "Q\" (\"AbsEntry\" integer PRIMARY KEY, \"MdAbsEntry\" integer, \"WhsCode\" varchar(8), \"Quantity\" numeric(19,6))");
            }
            host.Execute("INSERT INTO \"OCRD\" VALUES ('V1', 'Parts vendor', 'S', '', NULL, NULL, NULL, NULL, NULL)");
            // ProcessForce's working table of a run's items and the procedure that fills it: the items the scenario
            // selects (all inventory items, or its item lines @CT_PF_SCE3) and, below them, the components of their bills
            // of materials, tagged with the run's GUID (U_IsBasedFromMRPScenario: Y for a selected item)
            host.Execute("CREATE TABLE IF NOT EXISTS \"@CT_PF_OMRB\" (\"Code\" varchar(50), \"Name\" varchar(100), \"U_ScenarioGuid\" varchar(50), " +
                         "\"U_ItemCode\" varchar(50), \"U_IsBasedFromMRPScenario\" varchar(1))");
            host.Execute(@"CREATE PROCEDURE ""CT_PF_OMRB_FillData"" (""ScenarioCode"" text, ""GUID"" text) LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO ""@CT_PF_OMRB"" (""Code"", ""Name"", ""U_ScenarioGuid"", ""U_ItemCode"", ""U_IsBasedFromMRPScenario"")
    WITH RECURSIVE sel AS (
        SELECT i.""ItemCode"" FROM ""OITM"" i JOIN ""@CT_PF_OSCE"" s ON s.""Code"" = ""ScenarioCode""
        WHERE COALESCE(i.""InvntItem"", 'Y') = 'Y' AND (s.""U_AllItems"" = 'Y'
            OR EXISTS (SELECT 1 FROM ""@CT_PF_SCE3"" l WHERE l.""Code"" = s.""Code"" AND l.""U_ItemCode"" = i.""ItemCode""))),
    below (""ItemCode"") AS (
        SELECT CAST(""ItemCode"" AS text) FROM sel
        UNION
        SELECT CAST(l.""U_ItemCode"" AS text) FROM below JOIN ""@CT_PF_OBOM"" b ON b.""U_ItemCode"" = below.""ItemCode""
        JOIN ""@CT_PF_BOM1"" l ON l.""Code"" = b.""Code"" AND COALESCE(l.""U_ItemCode"", '') <> '')
    SELECT ""GUID"" || '-' || ROW_NUMBER() OVER (), ""ItemCode"", ""GUID"", ""ItemCode"",
           CASE WHEN ""ItemCode"" IN (SELECT ""ItemCode"" FROM sel) THEN 'Y' ELSE 'N' END FROM below;
END $$");
        }

        /// <summary>
        /// A sales order for 5 bikes, each made from a frame and two wheels (both bought): the run saves a
        /// manufacturing order recommendation for the bikes and purchase recommendations for the frames and wheels,
        /// by the bill's quantities and the items' lead times, read back through the scenario's recommendations.
        /// The run's debug package then replays through RunScenarioFromDebugFile to the same recommendations.
        /// </summary>
        [Fact]
        public void SalesOrderGivesAnOrderForTheItemAndPurchasesForItsComponents()
        {
            Items("MRPWH", "BIKE", "FRAME", "WHEEL");
            host.Execute("UPDATE \"@CT_PF_IDT1\" SET \"U_ProcurementMethod\" = 'M', \"U_LeadTime\" = 2 WHERE \"U_ParentItemCode\" = 'BIKE'");
            host.Execute("UPDATE \"@CT_PF_IDT1\" SET \"U_ProcurementMethod\" = 'B', \"U_LeadTime\" = 5 WHERE \"U_ParentItemCode\" IN ('FRAME', 'WHEEL')");
            host.Execute("UPDATE \"OITM\" SET \"CardCode\" = 'V1', \"PrcrmntMtd\" = 'B' WHERE \"ItemCode\" IN ('FRAME', 'WHEEL')");
            Ok(host.Send(HttpMethod.Post, "processforce/odata/BillOfMaterial", new
            {
                WithDefauls = false, U_ItemCode = "BIKE", U_Revision = "code00", U_Quantity = 1.0, U_WhsCode = "MRPWH",
                Items = new[] { new { U_ItemCode = "FRAME", U_Quantity = 1.0, U_WhsCode = "MRPWH" }, new { U_ItemCode = "WHEEL", U_Quantity = 2.0, U_WhsCode = "MRPWH" } }
            }));
            var due = DateTime.Today.AddDays(30);
            var order = (Documents)Company.GetBusinessObject(BoObjectTypes.oOrders);
            order.CardCode = "C1";
            order.DocDueDate = due;
            order.Lines.ItemCode = "BIKE";
            order.Lines.Quantity = 5;
            order.Lines.WarehouseCode = "MRPWH";
            order.Lines.ShipDate = due;
            Assert.True(order.Add() == 0, Company.GetLastErrorDescription());
            // SAP keeps a line's open quantity beside its quantity
            host.Execute("UPDATE \"RDR1\" SET \"OpenInvQty\" = \"Quantity\"");

            var recommendations = Run(Scenario("SO"), true);
            // the order due on the sales order's date, released its 2 days of lead time before; the parts (purchase
            // requests of the items' vendor) due at the order's release, each released its 5 days before
            var made = recommendations.Single(r => (string)r["ItemCode"] == "BIKE");
            Assert.Equal(5.0, (double)made["InventoryQty"]);
            Assert.Equal(due, ((DateTime)made["DueDate"]).Date);
            Assert.Equal(due.AddDays(-2), ((DateTime)made["ReleaseDate"]).Date);
            foreach (var (part, quantity) in new[] { ("FRAME", 5.0), ("WHEEL", 10.0) })
            {
                var bought = recommendations.Single(r => (string)r["ItemCode"] == part);
                Assert.Equal(quantity, (double)bought["InventoryQty"]);
                Assert.Equal("V1", (string)bought["CardCode"]);
                Assert.Equal(due.AddDays(-2), ((DateTime)bought["DueDate"]).Date);
                Assert.Equal(due.AddDays(-7), ((DateTime)bought["ReleaseDate"]).Date);
            }
            Assert.Equal(3L, host.Scalar("SELECT count(*) FROM \"@CT_PF_OMRC\" WHERE \"U_ScenarioCode\" = 'SO'"));
            // the run's working rows are gone
            Assert.Equal(0L, host.Scalar("SELECT count(*) FROM \"@CT_PF_OMRB\""));

            // the debug package replays to the same recommendations
            var package = (string)host.Scalar("SELECT \"U_DebugResult\" FROM \"@CT_PF_OSCE\" WHERE \"Code\" = 'SO'");
            // (the replay adds a mock connection: put back; so is the connection mode, should the replay not put it back)
            var connType = ConnectionHolder.connType;
            var dataLayer = ConnectionHolder.CanUseDataLayer;
            var tokens = DIConnectionFactory.Connections.Keys.ToList();
            var files = Directory.GetFiles(Path.GetDirectoryName(package));
            try
            {
                var replay = Ok(host.Send(HttpMethod.Post, "processforce/api/Scenario/RunScenarioFromDebugFile", JToken.Parse(File.ReadAllText(package))));
                Assert.Equal(new[] { "BIKE", "FRAME", "WHEEL" }, replay["Recomendations"].Select(r => (string)r["ItemCode"]).OrderBy(c => c));
                // the replay runs without a connection and then puts the process's connection mode back
                Assert.Equal(connType, ConnectionHolder.connType);
                Assert.Equal(dataLayer, ConnectionHolder.CanUseDataLayer);
            }
            finally
            {
                File.Delete(package);
                foreach (var file in Directory.GetFiles(Path.GetDirectoryName(package)).Except(files)) // the replay's graph of the items
                    File.Delete(file);
                ConnectionHolder.connType = connType;
                ConnectionHolder.CanUseDataLayer = dataLayer;
                foreach (var token in DIConnectionFactory.Connections.Keys.Except(tokens).ToList())
                    DIConnectionFactory.Connections.Remove(token);
            }
        }

        /// <summary>A scenario with no demand in its warehouse saves no recommendation.</summary>
        [Fact]
        public void ScenarioWithoutDemandSavesNoRecommendation()
        {
            Items("IDLEWH", "KITE");
            Assert.Empty(Run(Scenario("IDLE", "IDLEWH"), false));
            Assert.Equal(0L, host.Scalar("SELECT count(*) FROM \"@CT_PF_OMRC\" WHERE \"U_ScenarioCode\" = 'IDLE'"));
        }

        /// <summary>
        /// The vendor's rule for no address and no shipping method, stored with shipping type -1, sets the bought
        /// item's lead time: its purchase recommendation is released the rule's 3 days before it is due, not the
        /// item's 5.
        /// </summary>
        [Fact]
        public void VendorRuleWithoutShippingMethodSetsThePurchaseLeadTime()
        {
            Items("RULEWH", "PUMP");
            host.Execute("UPDATE \"@CT_PF_IDT1\" SET \"U_ProcurementMethod\" = 'B', \"U_LeadTime\" = 5 WHERE \"U_ParentItemCode\" = 'PUMP'");
            host.Execute("INSERT INTO \"OCRD\" VALUES ('V3', 'Pump vendor', 'S', '', NULL, NULL, NULL, NULL, NULL)");
            host.Execute("UPDATE \"OITM\" SET \"CardCode\" = 'V3', \"PrcrmntMtd\" = 'B' WHERE \"ItemCode\" = 'PUMP'");
            host.Execute("INSERT INTO \"@CT_PF_OBLT\" (\"Code\", \"DocEntry\", \"U_CardCode\", \"U_Priority\", \"U_Address\", \"U_TrnspCode\", \"U_Active\", \"U_Add\", \"U_LeadTime\") " +
                         "VALUES ('V3', 1, 'V3', 1, '', -1, 'Y', 'N', 3)");
            var due = DateTime.Today.AddDays(30);
            var order = (Documents)Company.GetBusinessObject(BoObjectTypes.oOrders);
            order.CardCode = "C1";
            order.DocDueDate = due;
            order.Lines.ItemCode = "PUMP";
            order.Lines.Quantity = 4;
            order.Lines.WarehouseCode = "RULEWH";
            order.Lines.ShipDate = due;
            Assert.True(order.Add() == 0, Company.GetLastErrorDescription());
            host.Execute("UPDATE \"RDR1\" SET \"OpenInvQty\" = \"Quantity\"");

            var bought = Run(Scenario("RULE", "RULEWH"), false).Single(r => (string)r["ItemCode"] == "PUMP");
            Assert.Equal(4.0, (double)bought["InventoryQty"]);
            Assert.Equal(due, ((DateTime)bought["DueDate"]).Date);
            Assert.Equal(due.AddDays(-3), ((DateTime)bought["ReleaseDate"]).Date);
        }

        /// <summary>A scenario over one warehouse, with its sales orders for all items, recommending manufacturing orders for made items.</summary>
        private string Scenario(string code, string whsCode = "MRPWH")
        {
            return (string)Ok(host.Send(HttpMethod.Post, "processforce/odata/Scenario", new
            {
                WithDefauls = false, Code = code, Name = code, U_StartDate = DateTime.Today, U_EndDate = DateTime.Today.AddDays(60),
                U_MRPMode = "RunByWarehouse", U_AllItems = "Yes", U_SalesOrder = "Yes", U_RcmMOR = "Yes", U_MRPProcessingMethod = "Async",
                Warehouses = new[] { new { U_WhsCode = whsCode, U_InclInventory = "Yes", U_Supply = "Yes", U_Demand = "Yes" } }
            }))["Code"];
        }

        /// <summary>Runs the scenario, waits for its status, and reads back its recommendations.</summary>
        private JToken[] Run(string code, bool debug)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NordeRio", "PF", "MRP");
            Directory.CreateDirectory(folder);
            var before = Directory.GetFiles(folder);
            try
            {
                var started = host.Send(HttpMethod.Post, "processforce/odata/Scenario('" + code + "')/PF.RunScenario", new { debug });
                Assert.True(started.StatusCode == HttpStatusCode.OK, started.Content.ReadAsStringAsync().Result);
                string status = "R";
                for (int i = 0; i < 120 && (status == "R" || status == "N" || status == ""); i++)
                {
                    Thread.Sleep(1000);
                    status = Convert.ToString(host.Scalar("SELECT \"U_Status\" FROM \"@CT_PF_OSCE\" WHERE \"Code\" = @p0", code));
                }
                Assert.True(status == "S", status + ": " + host.Scalar("SELECT \"U_LastErrorMsg\" FROM \"@CT_PF_OSCE\" WHERE \"Code\" = @p0", code));
                return Ok(host.Send(HttpMethod.Get, "processforce/odata/Scenario('" + code + "')/PF.GetRecommendations()"))["value"].ToArray();
            }
            finally
            {
                foreach (var file in Directory.GetFiles(folder).Except(before).Where(f => !f.EndsWith("_Package.json", StringComparison.Ordinal)))
                    File.Delete(file);
            }
        }

        /// <summary>A warehouse with items in it, each with its ProcessForce item details (added by the test's own company).</summary>
        private void Items(string whsCode, params string[] itemCodes)
        {
            var company = Company;
            var warehouse = (Warehouses)company.GetBusinessObject(BoObjectTypes.oWarehouses);
            warehouse.WarehouseCode = whsCode;
            warehouse.WarehouseName = whsCode;
            Assert.True(warehouse.Add() == 0, company.GetLastErrorDescription());
            var pf = CylaLia.ProcessForce.API.ProcessForceCompanyInitializator.CreateCompany();
            pf.Connect(DIConnectionFactory.Connections.First(c => c.Value.GetCompany().CompanyDB == host.CompanyDB).Key);
            foreach (var code in itemCodes)
            {
                var item = (SAPbobsCOM.Items)company.GetBusinessObject(BoObjectTypes.oItems);
                item.ItemCode = code;
                item.ItemName = code;
                item.InventoryUOM = "pc";
                item.DefaultWarehouse = whsCode;
                item.InventoryItem = BoYesNoEnum.tYES;
                item.ManageBatchNumbers = BoYesNoEnum.tNO;
                item.ManageSerialNumbers = BoYesNoEnum.tNO;
                item.Frozen = BoYesNoEnum.tNO;
                Assert.True(item.Add() == 0, company.GetLastErrorDescription());
                host.Execute("INSERT INTO \"OITW\" (\"ItemCode\", \"WhsCode\") VALUES (@p0, @p1)", code, whsCode);
                var details = (CylaLia.ProcessForce.API.Documents.ItemDetails.IItemDetails)pf.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.ItemDetails);
                details.U_ItemCode = code;
                Assert.Equal(0, details.Add());
            }
        }

        private JToken Ok(HttpResponseMessage answer)
        {
            var text = answer.Content.ReadAsStringAsync().Result;
            Assert.True(answer.StatusCode == HttpStatusCode.OK, answer.RequestMessage.RequestUri + ": " + text);
            return JToken.Parse(text);
        }

        /// <summary>The DI company of the test's session (the host keeps it in Core's connections under the session's token).</summary>
        private Company Company =>
            DIConnectionFactory.Connections.Values.Select(c => c.GetCompany()).First(c => c.CompanyDB == host.CompanyDB);
    }
}
