using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data.Model;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.ProcessForce.API.Tests;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder;
using CylaLia.Core.Connection.Factory;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.PDC.Tests
{
    /// <summary>
    /// The jobs of the windows the tile opens: the attachments form's Open through the command its row binds
    /// (AttachmentInfo.OpenAttachment); pick and pack through the commands its manager sends (the manager does not load
    /// under Mono).
    /// </summary>
    public partial class PdcTerminalTests
    {
        /// <summary>
        /// The attachments form: a listed attachment (the form's line, as AttachmentsModel fills it from GetAttachments)
        /// opened by its row's Open button: its file is fetched from the order's attachment and written into the
        /// terminal's attachments folder, which the file's program then opens.
        /// </summary>
        [Fact]
        public void AttachmentOpensIntoTheAttachmentsFolder()
        {
            var file = Path.Combine(host.Folder, "plan.pdf");
            Directory.CreateDirectory(host.Folder);
            File.WriteAllBytes(file, new byte[] { 0x25, 0x50, 0x44, 0x46 });
            host.Execute("INSERT INTO \"@CT_PF_MOR19\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_AttDate\", \"U_AttFileName\", \"U_FullPath\") " +
                "VALUES (2, 1, 1, '2026-03-01', 'plan.pdf', @p0) ON CONFLICT DO NOTHING", file);
            var listed = BaseModel.AppEngineClient.Commands.GetAttachments(new CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.AttachmentsReqData { MorDocEntry = 2, attachmentsFromMor = true }).Result.Single();
            var line = new AttachmentInfo { FileName = listed.Item1, Path = listed.Item2, Date = listed.Item3, TableName = listed.Item4, Key = listed.Item5, ColumnName = listed.Item6, LineNum = listed.Item7 };

            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CylaLia", "PDC", "Attachments");
            var created = new[] { Path.GetDirectoryName(Path.GetDirectoryName(folder)), Path.GetDirectoryName(folder), folder }.Where(d => !Directory.Exists(d)).ToList();
            var opened = Path.Combine(folder, "plan.pdf");
            var before = File.Exists(opened) ? File.ReadAllBytes(opened) : null;
            try
            {
                line.OpenAttachment.Execute(null);
                Assert.Equal(new byte[] { 0x25, 0x50, 0x44, 0x46 }, File.ReadAllBytes(opened));
            }
            finally
            {
                if (before != null) File.WriteAllBytes(opened, before); else File.Delete(opened);
                foreach (var directory in Enumerable.Reverse(created)) Directory.Delete(directory);
            }
        }

        /// <summary>
        /// Pick and pack, a material issue (TimeRegistryEntry.OpenIssueMaterialsWindow over an IssuePickManager, whose
        /// class Mono cannot load: it holds the WPF tile), through what the manager sends: the order's material lines for
        /// the operation as GetAvailbleItems reads them (GetPickOrdersMaterialToUse); the window's OK (Confirm, ExecConfirm:
        /// the order's status read, then CreateNewPickOrder) with the line of a listed material (ExecAddNewItem) of 3, sent
        /// as CreateNewPickOrder builds it (CreatePickOrder); the pick order's quantity then counted as picked, and the issue
        /// history LoadMaterialHistory reads (GetIssueInventoryHistory).
        /// </summary>
        [Fact]
        public void PickAndPackIssuesTheOrdersMaterial()
        {
            var order = OrderForPicking();
            var commands = BaseModel.AppEngineClient.Commands;
            Func<dynamic> material = () => commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetPickOrdersMaterialToUse, true)
                .Replace("@DocEntry", order.ToString()).Replace("@RtgOprCode", "1")).Result.First;
            var screw = material();
            Assert.Equal("SCREW|1|Main|N", $"{screw.ItemCode.Value}|{screw.BaseLineNum.Value}|{screw.WhsName.Value}|{screw.ManagedBy.Value}");
            Assert.Equal(0d, BaseModel.GetDouble((string)screw.TotalPicked.Value, 0d));
            // 4 pumps of 2 screws: the line's total (U_Result) as its planned quantity, all of it left to pick
            Assert.Equal("8|0", $"{BaseModel.GetDouble((string)screw.PlannedQuantity.Value, 0d)}|{BaseModel.GetDouble((string)screw.ActualQuantity.Value, 0d)}");

            // ExecConfirm: an order neither finished nor closed gets its pick order
            Assert.Equal("RL", (string)commands.GetQueryResult<dynamic>($"SELECT \"U_Status\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = {order}").Result.First.U_Status.Value);
            // the line of a material managed by neither batch nor serial: one picked entry of the line's quantity
            var line = new PickOrderRequiredItems
            {
                U_DocType = "60", U_ItemCode = "SCREW", U_PickedQty = 3, U_PlannedQty = BaseModel.GetDouble((string)screw.PlannedQuantity.Value, 0d), U_BaseEntry = order, U_OprCode = "OP10",
                U_BaseLineNo = int.Parse((string)screw.BaseLineNum.Value), U_Revision = (string)screw.Revision.Value, U_BaseRef = "IT", U_BaseType = "999000001",
                U_SrcWhsCode = (string)screw.WhsCode.Value, U_DstWhsCode = (string)screw.WhsCode.Value,
                PickedItems = new List<PickOrderPickedItems> { new PickOrderPickedItems { U_Quantity = 3, U_ItemCode = "SCREW" } }
            };
            var created = commands.CreatePickOrder(new PickOrder
            {
                U_Employee = 21, U_Remarks = "line 1", U_Date = DateTime.Today, RequiredItems = new List<PickOrderRequiredItems> { line }
            }).Result;
            Assert.True(created.DocEntry > 0);
            Assert.Equal("O|21|line 1", host.Scalar("SELECT concat_ws('|', \"Status\", \"U_Employee\", \"U_Remarks\") FROM \"@CT_PF_OPOR\" WHERE \"DocEntry\" = @p0", created.DocEntry));
            Assert.Equal($"SCREW|code00|8.000000|3.000000|PPWH|999000001|{order}|1|IT", host.Scalar("SELECT concat_ws('|', \"U_ItemCode\", \"U_Revision\", \"U_PlannedQty\", \"U_PickedQty\", \"U_SrcWhsCode\", " +
                "\"U_BaseType\", \"U_BaseEntry\", \"U_BaseLineNo\", \"U_BaseRef\") FROM \"@CT_PF_POR1\" WHERE \"DocEntry\" = @p0", created.DocEntry));
            // the picked entry on its required line (1)
            Assert.Equal("SCREW|3.000000|1", host.Scalar("SELECT concat_ws('|', \"U_ItemCode\", \"U_Quantity\", \"U_ReqItmLn\") FROM \"@CT_PF_POR2\" WHERE \"DocEntry\" = @p0", created.DocEntry));
            // the order's manual item lines locked while the pick order takes them
            Assert.Equal("Y", host.Scalar("SELECT \"U_Locked\" FROM \"@CT_PF_MOR3\" WHERE \"DocEntry\" = @p0 AND \"U_ItemCode\" = 'SCREW'", order));
            Assert.Equal(3d, BaseModel.GetDouble((string)material().TotalPicked.Value, 0d));

            var issued = commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetIssueInventoryHistory, true).Replace("@DocEntry", order.ToString())).Result.First;
            Assert.Equal($"{created.DocEntry}|SCREW|1|3", $"{issued.DocEntry.Value}|{issued.ItemCode.Value}|{issued.BaseLine.Value}|{BaseModel.GetDouble((string)issued.MovedQuantity.Value, 0d)}");

            // a pick order for a line of no order: refused, the terminal's error names the service's message
            line.U_BaseEntry = -1;
            var refused = Assert.Throws<AggregateException>(() => commands.CreatePickOrder(new PickOrder
            {
                U_Employee = 21, U_Date = DateTime.Today, RequiredItems = new List<PickOrderRequiredItems> { line }
            }).Result);
            Assert.Contains("Creating pick order error", refused.InnerException.Message);
        }

        /// <summary>
        /// A released manufacturing order for 4 pumps (PPFG) made from a bill of materials with 2 screws each (SCREW), in
        /// warehouse PPWH ("Main"), as 088's and the PDC plug-in's tests make it; the pick order object with its series and
        /// the settings an order's update reads, as the PDC plug-in's tests install them.
        /// </summary>
        private int OrderForPicking()
        {
            var company = Company;
            PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.PickOrder.PickOrder");
            PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.ManufacturingRelations.ManufacturingRelations");
            host.Execute("INSERT INTO \"NNM1\" VALUES ('CT_PF_PickOrder', 2, 'Primary', 1, 'Default', 0, 'N')");
            host.Execute("ALTER TABLE \"OWHS\" ADD COLUMN IF NOT EXISTS \"BinActivat\" varchar(1) DEFAULT 'N'");
            PfObjects.Fields(company, "@CT_PF_CONFIG", BoFieldTypes.db_Alpha, "ProCreateDocSchMOR", "EnableRefMorPlnCst", "MrpCoProdItemCode", "MrpHrItemCode",
                "PoExMoDlDt", "PostWiPVar", "RefreshMorPlnCosts", "SubOprQty", "AutoCreateQCTestDocuments", "MORStatusToCreateQCTestDocument",
                "MORStatusToCreateQCTestDocumentForOperations", "CreateOneQCTestWhileStatusChange");
            host.Execute("UPDATE \"@CT_PF_CONFIG\" SET \"U_AutoCreateQCTestDocuments\" = 'N', \"U_MORStatusToCreateQCTestDocument\" = 'NO', " +
                "\"U_MORStatusToCreateQCTestDocumentForOperations\" = 'NO'");
            ProcessForceTables.Table(company, "CT_PF_OQCT", BoUTBTableType.bott_Document, new[]
            {
                ProcessForceTables.Field("MnfOrder", BoFieldTypes.db_Numeric, 11), ProcessForceTables.Field("Origin")
            });
            var warehouse = (Warehouses)company.GetBusinessObject(BoObjectTypes.oWarehouses);
            warehouse.WarehouseCode = "PPWH";
            warehouse.WarehouseName = "Main";
            Assert.Equal(0, warehouse.Add());
            var pf = CylaLia.ProcessForce.API.ProcessForceCompanyInitializator.CreateCompany();
            pf.Connect(DIConnectionFactory.Connections.First(c => c.Value.GetCompany().CompanyDB == host.CompanyDB).Key);
            foreach (var code in new[] { "PPFG", "SCREW" })
            {
                var item = (Items)company.GetBusinessObject(BoObjectTypes.oItems);
                item.ItemCode = code;
                item.ItemName = code;
                item.BarCode = "";
                item.InventoryUOM = "pcs";
                item.DefaultWarehouse = "PPWH";
                item.InventoryItem = BoYesNoEnum.tYES;
                item.ManageBatchNumbers = BoYesNoEnum.tNO;
                item.ManageSerialNumbers = BoYesNoEnum.tNO;
                item.Frozen = BoYesNoEnum.tNO;
                Assert.Equal(0, item.Add());
                host.Execute("INSERT INTO \"OITW\" (\"ItemCode\", \"WhsCode\") VALUES (@p0, 'PPWH')", code);
                var details = (CylaLia.ProcessForce.API.Documents.ItemDetails.IItemDetails)pf.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.ItemDetails);
                details.U_ItemCode = code;
                Assert.Equal(0, details.Add());
            }
            var bom = (CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterial)pf.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.BillOfMaterial);
            bom.U_ItemCode = "PPFG";
            bom.U_Revision = "code00";
            bom.U_Quantity = 1;
            bom.U_WhsCode = "PPWH";
            bom.Items.U_ItemCode = "SCREW";
            bom.Items.U_Quantity = 2;
            bom.Items.U_WhsCode = "PPWH";
            Assert.Equal(0, bom.Add());
            var order = (CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder)pf.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.ManufacturingOrder);
            order.U_RequiredDate = DateTime.Today.AddDays(7);
            order.U_BOMCode = bom.Code;
            order.U_Quantity = 4;
            Assert.Equal(0, order.Add());
            host.Execute("UPDATE \"@CT_PF_OMOR\" SET \"U_Status\" = 'RL' WHERE \"DocEntry\" = @p0", order.DocEntry);
            return order.DocEntry;
        }
    }
}
