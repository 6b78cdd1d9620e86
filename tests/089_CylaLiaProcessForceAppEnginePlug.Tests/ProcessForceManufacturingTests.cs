using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using CylaLia.AppEngine.EventBus;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.Core.Connection.Factory;
using CylaLia.ProcessForce.API.Tests;
using Newtonsoft.Json.Linq;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Tests
{
    /// <summary>
    /// The job groups whose objects stand on items (J1 bills of materials, J4 manufacturing orders), from the host's start, in a company of
    /// their own: the objects and settings 088's tests install (item details, bill of materials, manufacturing order),
    /// with the SAP columns and procedures they read; the items' details are added by the test's own ProcessForce
    /// company. The test goes behind the licence gate by its own call.
    /// </summary>
    public class ProcessForceManufacturingTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public ProcessForceManufacturingTests(PluginHostFixture host)
        {
            this.host = host;
            Assert.NotNull(host.Token); // signed in
            LicenceGate.BehindTheGate();
            var company = Company;
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_CONFIG"))
            {
                CylaLia.ProcessForce.API.Tests.PfObjects.Install(company);
                PfDatabase.SapColumns(host.Scalar);
                PfDatabase.Procedures(host.Scalar);
            }
        }

        /// <summary>J1 bills of materials: a bill of materials with an item line over OData.</summary>
        [Fact]
        public void BillOfMaterialsWithAnItemIsAddedReadPatchedOverOData()
        {
            Items("BOMWH", "CAKE", "FLOUR");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/odata/BillOfMaterial", new
            {
                WithDefauls = false, U_ItemCode = "CAKE", U_Revision = "code00", U_Quantity = 1.0, U_WhsCode = "BOMWH",
                Items = new[] { new { U_ItemCode = "FLOUR", U_Quantity = 2.0, U_WhsCode = "BOMWH" } }
            }));
            var code = (string)added["Code"];

            var items = Ok(host.Send(HttpMethod.Get, "processforce/odata/BillOfMaterial('" + code + "')/Items"));
            Assert.Equal("FLOUR", (string)items["value"].Single()["U_ItemCode"]);

            var patched = Ok(host.Send(HttpMethod.Post, "processforce/odata/BillOfMaterial('" + code + "')", new { U_Remarks = "Sponge" }, "PATCH"));
            Assert.Equal("Sponge", (string)patched["U_Remarks"]);
            Assert.Equal("Sponge", host.Scalar("SELECT \"U_Remarks\" FROM \"@CT_PF_OBOM\" WHERE \"Code\" = @p0", code));
            Assert.Equal(2.0, Convert.ToDouble(host.Scalar("SELECT \"U_Quantity\" FROM \"@CT_PF_BOM1\" WHERE \"Code\" = @p0 AND \"U_ItemCode\" = 'FLOUR'", code)));

            Missing("processforce/odata/BillOfMaterial('MISSING')");
        }

        /// <summary>
        /// J1 bills of materials: a bill POSTed with two item lines keeps both, and a PUT of both lines writes each
        /// line's values to the line of its U_LineNum (063's row helpers filled and updated the row that was current
        /// before, so the first line was lost and a PUT swapped values).
        /// </summary>
        [Fact]
        public void BillOfMaterialsWithTwoItemsKeepsBothOverOData()
        {
            Items("PIEWH", "PIE", "APPLE", "DOUGH");
            var code = (string)Ok(host.Send(HttpMethod.Post, "processforce/odata/BillOfMaterial", new
            {
                WithDefauls = false, U_ItemCode = "PIE", U_Revision = "code00", U_Quantity = 1.0, U_WhsCode = "PIEWH",
                Items = new[] { new { U_ItemCode = "APPLE", U_Quantity = 3.0, U_WhsCode = "PIEWH" }, new { U_ItemCode = "DOUGH", U_Quantity = 1.0, U_WhsCode = "PIEWH" } }
            }))["Code"];
            Func<string, double> quantity = item => Convert.ToDouble(host.Scalar("SELECT \"U_Quantity\" FROM \"@CT_PF_BOM1\" WHERE \"Code\" = @p0 AND \"U_ItemCode\" = @p1", code, item));
            Assert.Equal(3.0, quantity("APPLE"));
            Assert.Equal(1.0, quantity("DOUGH"));

            Func<string, int> line = item => Convert.ToInt32(host.Scalar("SELECT \"U_LineNum\" FROM \"@CT_PF_BOM1\" WHERE \"Code\" = @p0 AND \"U_ItemCode\" = @p1", code, item));
            Ok(host.Send(HttpMethod.Put, "processforce/odata/BillOfMaterial('" + code + "')", new
            {
                U_ItemCode = "PIE", Items = new[] { new { U_LineNum = line("APPLE"), U_Quantity = 4.0 }, new { U_LineNum = line("DOUGH"), U_Quantity = 6.0 } }
            }));
            Assert.Equal(4.0, quantity("APPLE"));
            Assert.Equal(6.0, quantity("DOUGH"));
        }

        /// <summary>
        /// J4 manufacturing orders: an order made from a bill of materials over OData, its lines taken from the bill
        /// (not patched: an order's update runs 088's query UpdateAccountCostingOnSpecificMOR, which no part holds).
        /// </summary>
        [Fact]
        public void ManufacturingOrderFromABillIsAddedAndReadOverOData()
        {
            Items("MORWH", "BREAD", "WATER");
            var bom = Ok(host.Send(HttpMethod.Post, "processforce/odata/BillOfMaterial", new
            {
                WithDefauls = false, U_ItemCode = "BREAD", U_Revision = "code00", U_Quantity = 1.0, U_WhsCode = "MORWH",
                Items = new[] { new { U_ItemCode = "WATER", U_Quantity = 3.0, U_WhsCode = "MORWH" } }
            }));
            // the order's lines come from its bill (WithDefauls keeps them)
            var added = Ok(host.Send(HttpMethod.Post, "processforce/odata/ManufacturingOrder", new
            {
                WithDefauls = true, U_BOMCode = (string)bom["Code"], U_Quantity = 4.0, U_RequiredDate = DateTime.Today.AddDays(7)
            }));
            var docEntry = (int)added["DocEntry"];
            Assert.Equal("BREAD", (string)added["U_ItemCode"]);

            var items = Ok(host.Send(HttpMethod.Get, "processforce/odata/ManufacturingOrder(" + docEntry + ")/Items"));
            Assert.Equal(3.0, (double)items["value"].Single(i => (string)i["U_ItemCode"] == "WATER")["U_Quantity"]);
            Assert.Equal(12.0, Convert.ToDouble(host.Scalar("SELECT \"U_Result\" FROM \"@CT_PF_MOR3\" WHERE \"DocEntry\" = @p0 AND \"U_ItemCode\" = 'WATER'", docEntry)));

            Missing("processforce/odata/ManufacturingOrder(999999)");
        }

        /// <summary>
        /// The event-bus job SynchronizeBillOfMaterialsJob on the message of a bill of materials (CT_PF_OBOMCode, its
        /// Code): with ProcessForce's bill-of-materials synchronisation on (@CT_PF_CONFIG.U_BomSync), the bill of the
        /// item's MRP-default revision becomes SAP's production tree (OITT/ITT1) through the DI API.
        /// </summary>
        [Fact]
        public void BillOfMaterialsBecomesSapsProductTreeOnItsMessage()
        {
            Items("JAMWH", "JAM", "FRUIT");
            var code = (string)Ok(host.Send(HttpMethod.Post, "processforce/odata/BillOfMaterial", new
            {
                WithDefauls = false, U_ItemCode = "JAM", U_Revision = "code00", U_Quantity = 2.0, U_WhsCode = "JAMWH",
                Items = new[] { new { U_ItemCode = "FRUIT", U_Quantity = 3.0, U_WhsCode = "JAMWH" } }
            }))["Code"];
            // the synchronisation switch of ProcessForce's general settings, on
            var company = Company;
            var field = (UserFieldsMD)company.GetBusinessObject(BoObjectTypes.oUserFields);
            field.TableName = "@CT_PF_CONFIG";
            field.Name = "BomSync";
            field.Description = "BomSync";
            field.Type = BoFieldTypes.db_Alpha;
            field.EditSize = 1;
            Assert.True(field.Add() == 0, company.GetLastErrorDescription());
            host.Execute("UPDATE \"@CT_PF_CONFIG\" SET \"U_BomSync\" = 'Y'");

            // The host's job runs on the message (published again until the host has subscribed).
            var publisher = new EventBusClient(host.Hub.Url);
            Assert.True(publisher.InitConnection().Wait(10000));
            for (var i = 0; i < 60 && Tree("JAM") == 0; i++)
            {
                publisher.Publish("{\"Value\": {\"Code\": \"" + code + "\"}}", companySchema: host.CompanyDB, contentType: "CT_PF_OBOMCode", actionType: "U");
                Thread.Sleep(1000);
            }
            Assert.Equal(1L, Tree("JAM"));
            Assert.Equal("JAMWH", host.Scalar("SELECT \"ToWH\" FROM \"OITT\" WHERE \"Code\" = 'JAM'"));
            Assert.Equal(2.0, Convert.ToDouble(host.Scalar("SELECT \"Qauntity\" FROM \"OITT\" WHERE \"Code\" = 'JAM'")));
            // the line's planned amount (the bill's U_Result)
            Assert.Equal(Convert.ToDouble(host.Scalar("SELECT \"U_Result\" FROM \"@CT_PF_BOM1\" WHERE \"Code\" = @p0 AND \"U_ItemCode\" = 'FRUIT'", code)),
                Convert.ToDouble(host.Scalar("SELECT \"Quantity\" FROM \"ITT1\" WHERE \"Father\" = 'JAM' AND \"Code\" = 'FRUIT'")));
        }

        /// <summary>
        /// The event-bus job RestoreItemDetailsJob on the message of an item (content type 4, its ItemCode): an item
        /// without ProcessForce's item details gets them (088's ItemDetailsService), with the settings' default
        /// revision and an inventory line for that revision in each of the item's warehouses (their stock limits).
        /// </summary>
        [Fact]
        public void ItemWithoutDetailsGetsThemOnItsMessage()
        {
            var company = Company;
            foreach (var whsCode in new[] { "SYRWH1", "SYRWH2" })
            {
                var warehouse = (Warehouses)company.GetBusinessObject(BoObjectTypes.oWarehouses);
                warehouse.WarehouseCode = whsCode;
                warehouse.WarehouseName = whsCode;
                Assert.True(warehouse.Add() == 0, company.GetLastErrorDescription());
            }
            var item = (SAPbobsCOM.Items)company.GetBusinessObject(BoObjectTypes.oItems);
            item.ItemCode = "SYRUP";
            item.ItemName = "Syrup";
            item.InventoryUOM = "l";
            item.DefaultWarehouse = "SYRWH1";
            item.InventoryItem = BoYesNoEnum.tYES;
            item.ManageBatchNumbers = BoYesNoEnum.tNO;
            item.ManageSerialNumbers = BoYesNoEnum.tNO;
            item.Frozen = BoYesNoEnum.tNO;
            Assert.True(item.Add() == 0, company.GetLastErrorDescription());
            host.Execute("INSERT INTO \"OITW\" (\"ItemCode\", \"WhsCode\", \"MinStock\", \"MaxStock\", \"MinOrder\") VALUES ('SYRUP', 'SYRWH1', 10, 50, 5), ('SYRUP', 'SYRWH2', 0, 20, 2)");

            var publisher = new EventBusClient(host.Hub.Url);
            Assert.True(publisher.InitConnection().Wait(10000));
            for (var i = 0; i < 60 && Lines("SYRUP") < 2; i++)
            {
                publisher.Publish("{\"Value\": {\"ItemCode\": \"SYRUP\"}}", companySchema: host.CompanyDB, contentType: "4", actionType: "A");
                Thread.Sleep(1000);
            }
            Assert.Equal(1L, host.Scalar("SELECT count(*) FROM \"@CT_PF_OIDT\" WHERE \"U_ItemCode\" = 'SYRUP'"));
            var revision = (string)host.Scalar("SELECT R.\"U_Code\" FROM \"@CT_PF_IDT1\" R INNER JOIN \"@CT_PF_OIDT\" D ON D.\"Code\" = R.\"Code\" WHERE D.\"U_ItemCode\" = 'SYRUP'");
            Assert.Equal(host.Scalar("SELECT \"U_RevCode\" FROM \"@CT_PF_CONFIG\""), revision);
            Assert.Equal(2L, Lines("SYRUP"));
            Assert.Equal(50.0, Convert.ToDouble(host.Scalar("SELECT \"U_MaxStock\" FROM \"@CT_PF_IDT13\" WHERE \"U_ParentItemCode\" = 'SYRUP' AND \"U_WhsCode\" = 'SYRWH1' AND \"U_RevisionCode\" = @p0", revision)));
            Assert.Equal(2.0, Convert.ToDouble(host.Scalar("SELECT \"U_ReqStock\" FROM \"@CT_PF_IDT13\" WHERE \"U_ParentItemCode\" = 'SYRUP' AND \"U_WhsCode\" = 'SYRWH2' AND \"U_RevisionCode\" = @p0", revision)));
        }

        /// <summary>
        /// The event-bus job RestoreItemCostingEventBusJob on the message of an item's details (CT_PF_ItemDetails, U,
        /// their Code): the item's revision gets its item costing (@CT_PF_OITC) in a cost category added after the
        /// details were saved (088's ItemCostingDbSynchronizer, through ProcessForce's procedure CT_PF_CostingDataForItemProc).
        /// </summary>
        [Fact]
        public void ItemCostingFollowsItsItemDetailsMessage()
        {
            Items("TOFWH", "TOFFEE");
            host.Execute("INSERT INTO \"@CT_PF_OCCT\" (\"Code\", \"Name\", \"DocEntry\") VALUES ('TOF', 'Toffee costs', 90)");
            var details = (string)host.Scalar("SELECT \"Code\" FROM \"@CT_PF_OIDT\" WHERE \"U_ItemCode\" = 'TOFFEE'");
            Func<long> costings = () => (long)host.Scalar("SELECT count(*) FROM \"@CT_PF_OITC\" WHERE \"U_ItemCode\" = 'TOFFEE' AND \"U_CostCategoryCode\" = 'TOF'");
            Assert.Equal(0L, costings());

            var publisher = new EventBusClient(host.Hub.Url);
            Assert.True(publisher.InitConnection().Wait(10000));
            for (var i = 0; i < 60 && costings() == 0; i++)
            {
                publisher.Publish("{\"Code\": \"" + details + "\"}", companySchema: host.CompanyDB, contentType: "CT_PF_ItemDetails", actionType: "U");
                Thread.Sleep(1000);
            }
            Assert.Equal(1L, costings());
            Assert.Equal(host.Scalar("SELECT \"U_RevCode\" FROM \"@CT_PF_CONFIG\""),
                host.Scalar("SELECT \"U_RevCode\" FROM \"@CT_PF_OITC\" WHERE \"U_ItemCode\" = 'TOFFEE' AND \"U_CostCategoryCode\" = 'TOF'"));
        }

        /// <summary>
        /// The event-bus job AdditionalBatchDetailsCreatorEB on SAP's message of a new batch (content type 10000044, A,
        /// its AbsEntry as text): the batch gets ProcessForce's additional batch details (@CT_PF_OABT, 088's
        /// AdditionalBatchDetailsGenerator) with its values and the document that made it, and the details and their
        /// log's first instance carry the batch's creator (HANA's UPDATE … FROM … INNER JOIN, through the stand-in
        /// Sap.Data.Hana).
        /// </summary>
        [Fact]
        public void BatchGetsItsAdditionalDetailsOnItsMessage()
        {
            Items("HONWH", "HONEY");
            var company = Company;
            CylaLia.ProcessForce.API.Tests.PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails.AdditionalBatchDetails", "CT_PF_AABT");
            // SAP's batch table with ProcessForce's fields (its installer adds them) and the inventory log of the
            // receipt that made batch H-1 (user 57)
            host.Execute("CREATE TABLE IF NOT EXISTS \"OBTN\" (\"AbsEntry\" integer PRIMARY KEY, \"ItemCode\" varchar(50), \"DistNumber\" varchar(36), \"SysNumber\" integer, \"Status\" char(1), " +
                         "\"MnfSerial\" varchar(36), \"LotNumber\" varchar(36), \"ExpDate\" timestamp, \"MnfDate\" timestamp, \"InDate\" timestamp, \"Location\" varchar(100), \"Notes\" text, \"UserSign\" integer, " +
                         "\"U_Revision\" varchar(50), \"U_RevisionDesc\" varchar(100), \"U_SupNumber\" varchar(100), \"U_ExpiryTime\" integer, \"U_ConsDate\" timestamp, " +
                         "\"U_InDate\" timestamp, \"U_LstInDate\" timestamp, \"U_NxtInDate\" timestamp, \"U_MnfDocEntry\" integer, \"U_WCoDate\" timestamp, \"U_WExDate\" timestamp, " +
                         "\"U_QCStatus\" varchar(1), \"U_Remarks\" text, \"U_BestBefDate\" timestamp, \"U_Origin\" varchar(100))");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OITL\" (\"LogEntry\" integer PRIMARY KEY, \"DocEntry\" integer, \"DocLine\" integer, \"DocType\" integer, \"ItemCode\" varchar(50))");
            host.Execute("CREATE TABLE IF NOT EXISTS \"ITL1\" (\"LogEntry\" integer, \"ItemCode\" varchar(50), \"SysNumber\" integer, \"MdAbsEntry\" integer)");
            host.Execute("INSERT INTO \"OBTN\" (\"AbsEntry\", \"ItemCode\", \"DistNumber\", \"SysNumber\", \"Status\", \"MnfSerial\", \"LotNumber\", \"InDate\", \"UserSign\", \"U_ExpiryTime\", \"U_MnfDocEntry\", \"U_QCStatus\", \"U_Origin\") " +
                         "VALUES (71, 'HONEY', 'H-1', 1, '0', 'M-1', 'L-1', '2026-03-02', 57, 0, 0, 'A', 'NZ')");
            host.Execute("INSERT INTO \"OITL\" VALUES (71, 12, 0, 59, 'HONEY')");
            host.Execute("INSERT INTO \"ITL1\" VALUES (71, 'HONEY', 1, 71)");
            Func<object> creator = () => host.Scalar("SELECT \"UserSign\" FROM \"@CT_PF_AABT\" WHERE \"U_ItemCode\" = 'HONEY' AND \"LogInst\" = 1");

            var publisher = new EventBusClient(host.Hub.Url);
            Assert.True(publisher.InitConnection().Wait(10000));
            for (var i = 0; i < 60 && !Equals(creator(), 57); i++)
            {
                publisher.Publish("{\"Value\": {\"AbsEntry\": \"71\"}}", companySchema: host.CompanyDB, contentType: "10000044", actionType: "A",
                    eventType: "SAPB1Object", publisherApp: "SAPB1", publisher: "AppEngine");
                Thread.Sleep(1000);
            }
            Assert.Equal(57, creator());
            Assert.Equal(1L, host.Scalar("SELECT count(*) FROM \"@CT_PF_OABT\" WHERE \"U_ItemCode\" = 'HONEY'"));
            Assert.Equal(57, host.Scalar("SELECT \"UserSign\" FROM \"@CT_PF_OABT\" WHERE \"U_ItemCode\" = 'HONEY'"));
            Assert.Equal("H-1", host.Scalar("SELECT \"U_DistNumber\" FROM \"@CT_PF_OABT\" WHERE \"U_ItemCode\" = 'HONEY'"));
            Assert.Equal("L-1", host.Scalar("SELECT \"U_LotNumber\" FROM \"@CT_PF_OABT\" WHERE \"U_ItemCode\" = 'HONEY'"));
            Assert.Equal("NZ", host.Scalar("SELECT \"U_Origin\" FROM \"@CT_PF_OABT\" WHERE \"U_ItemCode\" = 'HONEY'"));
            // the receipt that made the batch
            Assert.Equal(12, Convert.ToInt32(host.Scalar("SELECT \"U_BaseEntry\" FROM \"@CT_PF_OABT\" WHERE \"U_ItemCode\" = 'HONEY'")));
            Assert.Equal("59", Convert.ToString(host.Scalar("SELECT \"U_BaseType\" FROM \"@CT_PF_OABT\" WHERE \"U_ItemCode\" = 'HONEY'")));
        }

        /// <summary>The inventory lines of an item's details.</summary>
        private long Lines(string itemCode) => (long)host.Scalar("SELECT count(*) FROM \"@CT_PF_IDT13\" WHERE \"U_ParentItemCode\" = @p0", itemCode);

        private long Tree(string itemCode)
        {
            try { return (long)host.Scalar("SELECT count(*) FROM \"OITT\" WHERE \"Code\" = @p0", itemCode); }
            catch (Npgsql.PostgresException) { return 0; } // the stand-in makes OITT at its first tree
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
                item.InventoryUOM = "kg";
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

        private void Missing(string path)
        {
            var answer = host.Send(HttpMethod.Get, path);
            Assert.True(answer.StatusCode == HttpStatusCode.NotFound, path + ": " + answer.Content.ReadAsStringAsync().Result);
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
