using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using CylaLia.AppEngine.EventBus;
using CylaLia.AppEngine.Host;
using CylaLia.AppEngine.Host.Tests;
using System.Reflection;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using Newtonsoft.Json.Linq;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.AppEngine.BulkChangePlugin.Tests
{
    /// <summary>
    /// BulkChange from the host's start on a company with ProcessForce's objects: its setup at the first sign-in, its
    /// GET Test over HTTP and its event-bus job BOMToMORUpdateJob from a message published through the hub.
    /// </summary>
    public class BulkChangeTests : IClassFixture<HostFixture>
    {
        /// <summary>
        /// Shared by all instances because xUnit builds a new test class for each test. With the
        /// lock, ProcessForce's objects are installed once per company database, and again only if
        /// the fixture names another one.
        /// </summary>
        private static string installed;
        private readonly HostFixture host;

        public BulkChangeTests(HostFixture host)
        {
            this.host = host;
            // ProcessForce's objects are in the company before its first sign-in (which runs the plug-in's setup).
            lock (typeof(BulkChangeTests))
                if (installed != host.CompanyDB)
                {
                    ProcessForceObjects.Install(HostFixture.Server, host.CompanyDB, HostFixture.UserName, HostFixture.Password, host.Scalar);
                    installed = host.CompanyDB;
                }
        }

        [Fact]
        public void SetupAddsTheUpdateStatusFieldsToTheBillsOfMaterials()
        {
            Assert.NotNull(host.Token);
            // The setup gives the new status field the default "N".
            Assert.Equal("N", host.Scalar("SELECT \"Dflt\" FROM \"CUFD\" WHERE \"TableID\" = '@CT_PF_OBOM' AND \"AliasID\" = 'MORUpdateStatus'"));
            // 2 means both status columns were created on the bill table.
            Assert.Equal(2L, Convert.ToInt64(host.Scalar("SELECT count(*) FROM information_schema.columns WHERE table_name = '@CT_PF_OBOM' AND column_name IN ('U_MORUpdateStatus', 'U_MORUpdateLastStatusMsg')")));
        }

        [Fact]
        public void TestAnswersTheSettingAndRefusesWhileItIsNotSet()
        {
            // This relies on BulkChange.json not being there yet: the endpoint answers BadRequest
            // until the setting exists.
            var unset = host.Get("bulkchange/api/Test/Test");
            Assert.Equal(HttpStatusCode.BadRequest, unset.StatusCode);

            File.WriteAllText(Path.Combine(host.Folder, "data", "BulkChange.json"),
                new JObject { ["BulkChange"] = new JObject { ["AllUpdateInOneTransaction"] = true } }.ToString());
            var set = host.Get("bulkchange/api/Test/Test");
            Assert.Equal(HttpStatusCode.OK, set.StatusCode);
            // The body is the setting's value as a JSON boolean.
            Assert.True((bool)JToken.Parse(set.Content.ReadAsStringAsync().Result));
        }

        [Fact]
        public void BOMToMORUpdateJobInOneTransactionUpdatesEveryManufacturingOrderOfTheBill()
        {
            Assert.NotNull(host.Token);
            LicenceGate.BehindTheGate();
            // Authentication is a non-public property of the host, reached by reflection. Renaming
            // it, or GetSession, breaks this only at run time.
            var authentication = typeof(AppEngineHost).GetProperty("Authentication", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host.Host);
            var session = (Session)authentication.GetType().GetMethod("GetSession").Invoke(authentication, new object[] { host.Token });
            var pf = session.GetCompany<IProcessForceCompany>();
            var company = pf.SapCompany;
            var warehouse = (Warehouses)company.GetBusinessObject(BoObjectTypes.oWarehouses);
            warehouse.WarehouseCode = "BTTWH";
            warehouse.WarehouseName = "BTT warehouse";
            // The DI API's Add and Update return 0 on success; any other number is an error code.
            Assert.Equal(0, warehouse.Add());
            foreach (var code in new[] { "BTTFG", "BTTC1" })
            {
                var item = (Items)company.GetBusinessObject(BoObjectTypes.oItems);
                item.ItemCode = code;
                item.ItemName = "Item " + code;
                item.InventoryUOM = "kg";
                item.DefaultWarehouse = "BTTWH";
                item.InventoryItem = BoYesNoEnum.tYES;
                item.ManageBatchNumbers = BoYesNoEnum.tNO;
                item.ManageSerialNumbers = BoYesNoEnum.tNO;
                item.Frozen = BoYesNoEnum.tNO;
                Assert.Equal(0, item.Add());
                // Each item gets a stock row for the test warehouse, written straight into OITW.
                host.Scalar("INSERT INTO \"OITW\" (\"ItemCode\", \"WhsCode\") VALUES (@p0, 'BTTWH')", code);
                var details = (IItemDetails)pf.CreatePFObject(ObjectTypes.ItemDetails);
                details.U_ItemCode = code;
                Assert.Equal(0, details.Add());
            }
            var bom = (IBillOfMaterial)pf.CreatePFObject(ObjectTypes.BillOfMaterial);
            bom.U_ItemCode = "BTTFG";
            bom.U_Revision = "code00";
            bom.U_Quantity = 1;
            bom.U_WhsCode = "BTTWH";
            bom.Items.U_ItemCode = "BTTC1";
            bom.Items.U_Quantity = 3;
            bom.Items.U_WhsCode = "BTTWH";
            Assert.Equal(0, bom.Add());
            // Two manufacturing orders made from the bill, for 4 and for 2.
            var orders = new[] { 4, 2 }.Select(quantity =>
            {
                var order = (IManufacturingOrder)pf.CreatePFObject(ObjectTypes.ManufacturingOrder);
                order.U_RequiredDate = DateTime.Today.AddDays(7);
                order.U_BOMCode = bom.Code;
                order.U_Quantity = quantity;
                Assert.Equal(0, order.Add());
                return order.DocEntry;
            }).ToList();

            // All orders of a bill saved in one transaction.
            var settings = Path.Combine(host.Folder, "data", "BulkChange.json");
            // The settings file is kept so the finally block can put back what was there, or
            // delete what this test made.
            var before = File.Exists(settings) ? File.ReadAllText(settings) : null;
            File.WriteAllText(settings, new JObject { ["BulkChange"] = new JObject { ["BTM"] = new JObject { ["AllUpdatesInOneTransaction"] = true } } }.ToString());
            try
            {
                var changed = (IBillOfMaterial)pf.CreatePFObject(ObjectTypes.BillOfMaterial);
                Assert.Equal(0, changed.GetByKey(bom.Code));
                changed.Items.SetCurrentLine(0);
                changed.Items.U_Quantity = 5;
                // "U" marks the bill for the job. The publishing loop below waits for it to
                // change.
                changed.UDFItems.Item("U_MORUpdateStatus").Value = "U";
                Assert.Equal(0, changed.Update());

                var publisher = new EventBusClient(host.Hub.Url);
                Assert.True(publisher.InitConnection().Wait(10000));
                // Publishes again, up to 60 times and 1 s apart, while the bill is still "U",
                // because the host may not have subscribed to the hub yet. The loop ends once the
                // job has taken the bill.
                for (var i = 0; i < 60 && (string)host.Scalar("SELECT \"U_MORUpdateStatus\" FROM \"@CT_PF_OBOM\" WHERE \"Code\" = @p0", bom.Code) == "U"; i++)
                {
                    publisher.Publish("{\"Code\": \"" + bom.Code + "\"}", companySchema: host.CompanyDB, contentType: "CT_PF_OBOMCode", actionType: "U");
                    Thread.Sleep(1000);
                }
                // Then waits up to 30 s more while the job still shows the bill as "P".
                Assert.True(SpinWait.SpinUntil(() => (string)host.Scalar("SELECT \"U_MORUpdateStatus\" FROM \"@CT_PF_OBOM\" WHERE \"Code\" = @p0", bom.Code) != "P", 30000));
            }
            finally
            {
                if (before == null) File.Delete(settings); else File.WriteAllText(settings, before);
            }

            var status = (string)host.Scalar("SELECT \"U_MORUpdateStatus\" FROM \"@CT_PF_OBOM\" WHERE \"Code\" = @p0", bom.Code);
            // On failure, the assert message carries the job's last status message.
            Assert.True(status == "S", status + ": " + host.Scalar("SELECT \"U_MORUpdateLastStatusMsg\" FROM \"@CT_PF_OBOM\" WHERE \"Code\" = @p0", bom.Code));
            // The bill is for 1 and its line is now 5, so the order for 4 needs 4 × 5 = 20 and the
            // order for 2 needs 2 × 5 = 10 (before the change, 12 and 6).
            Assert.Equal(20.0, Convert.ToDouble(host.Scalar("SELECT \"U_Result\" FROM \"@CT_PF_MOR3\" WHERE \"DocEntry\" = @p0 AND \"U_ItemCode\" = 'BTTC1'", orders[0])));
            Assert.Equal(10.0, Convert.ToDouble(host.Scalar("SELECT \"U_Result\" FROM \"@CT_PF_MOR3\" WHERE \"DocEntry\" = @p0 AND \"U_ItemCode\" = 'BTTC1'", orders[1])));
        }

        [Fact]
        public void BOMToMORUpdateJobPropagatesABillMarkedUToItsManufacturingOrder()
        {
            Assert.NotNull(host.Token);
            LicenceGate.BehindTheGate();
            // The ProcessForce company of the test's session (as a job's session gives it): a bill of materials of two
            // lines and a manufacturing order for 4 made from it.
            var authentication = typeof(AppEngineHost).GetProperty("Authentication", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host.Host);
            var session = (Session)authentication.GetType().GetMethod("GetSession").Invoke(authentication, new object[] { host.Token });
            var pf = session.GetCompany<IProcessForceCompany>();
            var company = pf.SapCompany;
            var warehouse = (Warehouses)company.GetBusinessObject(BoObjectTypes.oWarehouses);
            warehouse.WarehouseCode = "BTMWH";
            warehouse.WarehouseName = "BTM warehouse";
            Assert.Equal(0, warehouse.Add());
            foreach (var code in new[] { "BTMFG", "BTMC1", "BTMC2" })
            {
                var item = (Items)company.GetBusinessObject(BoObjectTypes.oItems);
                item.ItemCode = code;
                item.ItemName = "Item " + code;
                item.InventoryUOM = "kg";
                item.DefaultWarehouse = "BTMWH";
                item.InventoryItem = BoYesNoEnum.tYES;
                item.ManageBatchNumbers = BoYesNoEnum.tNO;
                item.ManageSerialNumbers = BoYesNoEnum.tNO;
                item.Frozen = BoYesNoEnum.tNO;
                Assert.Equal(0, item.Add());
                host.Scalar("INSERT INTO \"OITW\" (\"ItemCode\", \"WhsCode\") VALUES (@p0, 'BTMWH')", code);
                var details = (IItemDetails)pf.CreatePFObject(ObjectTypes.ItemDetails);
                details.U_ItemCode = code;
                Assert.Equal(0, details.Add());
            }
            var bom = (IBillOfMaterial)pf.CreatePFObject(ObjectTypes.BillOfMaterial);
            bom.U_ItemCode = "BTMFG";
            bom.U_Revision = "code00";
            bom.U_Quantity = 1;
            bom.U_WhsCode = "BTMWH";
            bom.Items.U_ItemCode = "BTMC1";
            bom.Items.U_Quantity = 2;
            bom.Items.U_WhsCode = "BTMWH";
            // Items.Add starts the second line, and the fields set after it fill that line.
            bom.Items.Add();
            bom.Items.U_ItemCode = "BTMC2";
            bom.Items.U_Quantity = 3;
            bom.Items.U_WhsCode = "BTMWH";
            Assert.Equal(0, bom.Add());
            var order = (IManufacturingOrder)pf.CreatePFObject(ObjectTypes.ManufacturingOrder);
            order.U_RequiredDate = DateTime.Today.AddDays(7);
            order.U_BOMCode = bom.Code;
            order.U_Quantity = 4;
            Assert.Equal(0, order.Add());
            // Before the change: 4 × 3 = 12 of BTMC2.
            Assert.Equal(12.0, Convert.ToDouble(host.Scalar("SELECT \"U_Result\" FROM \"@CT_PF_MOR3\" WHERE \"DocEntry\" = @p0 AND \"U_ItemCode\" = 'BTMC2'", order.DocEntry)));

            // The bill changed (its second line 3 -> 5) and marked U (start update), as the bill's form leaves it.
            var changed = (IBillOfMaterial)pf.CreatePFObject(ObjectTypes.BillOfMaterial);
            Assert.Equal(0, changed.GetByKey(bom.Code));
            // Index 1 is the second line, BTMC2.
            changed.Items.SetCurrentLine(1);
            changed.Items.U_Quantity = 5;
            changed.UDFItems.Item("U_MORUpdateStatus").Value = "U";
            Assert.Equal(0, changed.Update());

            // The host's job runs on the message of the bill's update (published again until the host has subscribed).
            var publisher = new EventBusClient(host.Hub.Url);
            Assert.True(publisher.InitConnection().Wait(10000));
            for (var i = 0; i < 60 && (string)host.Scalar("SELECT \"U_MORUpdateStatus\" FROM \"@CT_PF_OBOM\" WHERE \"Code\" = @p0", bom.Code) == "U"; i++)
            {
                publisher.Publish("{\"Code\": \"" + bom.Code + "\"}", companySchema: host.CompanyDB, contentType: "CT_PF_OBOMCode", actionType: "U");
                Thread.Sleep(1000);
            }
            Assert.True(SpinWait.SpinUntil(() => (string)host.Scalar("SELECT \"U_MORUpdateStatus\" FROM \"@CT_PF_OBOM\" WHERE \"Code\" = @p0", bom.Code) != "P", 30000));

            var status = (string)host.Scalar("SELECT \"U_MORUpdateStatus\" FROM \"@CT_PF_OBOM\" WHERE \"Code\" = @p0", bom.Code);
            Assert.True(status == "S", status + ": " + host.Scalar("SELECT \"U_MORUpdateLastStatusMsg\" FROM \"@CT_PF_OBOM\" WHERE \"Code\" = @p0", bom.Code));
            // After the change: 4 × 5 = 20 of BTMC2.
            Assert.Equal(20.0, Convert.ToDouble(host.Scalar("SELECT \"U_Result\" FROM \"@CT_PF_MOR3\" WHERE \"DocEntry\" = @p0 AND \"U_ItemCode\" = 'BTMC2'", order.DocEntry)));
        }
    }
}
