using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>An item's ingredient data rolled up from its bill of materials.</summary>
    [Collection("company")]
    public class ItemIngredientDataTests
    {
        private readonly TestCompany db;

        public ItemIngredientDataTests(TestCompany db)
        {
            this.db = db;
            LicenceGate.BehindTheGate();
            // the item ingredient data object, in the company the collection shares
            if (db.Scalar("SELECT to_regclass('\"@CT_PF_OIID\"')") is System.DBNull)
                PfObjects.Install(ConnectionHolder.GetCompany(db.Token), "CylaLia.ProcessForce.API.Documents.Ingredients.ItemIngredientData");
        }

        [Fact]
        public void RolledUpEnergyCountsEachComponentByItsQuantity()
        {
            var company = ConnectionHolder.GetCompany(db.Token);
            var warehouse = (Warehouses)company.GetBusinessObject(BoObjectTypes.oWarehouses);
            warehouse.WarehouseCode = "IGDWH";
            warehouse.WarehouseName = "Ingredients warehouse";
            // DI Add returns 0 on success; any other value is an error code.
            Assert.Equal(0, warehouse.Add());
            foreach (var code in new[] { "IGDFG", "IGDC1" })
            {
                var item = (Items)company.GetBusinessObject(BoObjectTypes.oItems);
                item.ItemCode = code;
                item.ItemName = "Item " + code;
                item.InventoryUOM = "kg";
                item.DefaultWarehouse = "IGDWH";
                item.InventoryItem = BoYesNoEnum.tYES;
                item.ManageBatchNumbers = BoYesNoEnum.tNO;
                item.ManageSerialNumbers = BoYesNoEnum.tNO;
                item.Frozen = BoYesNoEnum.tNO;
                Assert.Equal(0, item.Add());
                db.ItemInWarehouse(code, "IGDWH");
                var details = (IItemDetails)db.Company.CreatePFObject(ObjectTypes.ItemDetails);
                details.U_ItemCode = code;
                Assert.Equal(0, details.Add());
            }

            // 1 of the finished item takes 2 of the component
            var bom = (IBillOfMaterial)db.Company.CreatePFObject(ObjectTypes.BillOfMaterial);
            bom.U_ItemCode = "IGDFG";
            bom.U_Revision = "code00";
            bom.U_Quantity = 1;
            bom.U_WhsCode = "IGDWH";
            // With one line only, Items.Add is not called: the fields go on the first, current
            // line.
            bom.Items.U_ItemCode = "IGDC1";
            bom.Items.U_Quantity = 2;
            bom.Items.U_WhsCode = "IGDWH";
            Assert.Equal(0, bom.Add());

            var component = (IItemIngredientData)db.Company.CreatePFObject(ObjectTypes.ItemIngredientData);
            component.U_ItemCode = "IGDC1";
            component.U_Revision = "code00";
            component.U_Quantity = 1;
            component.U_KCal = 100;
            // The component's data is stored first, so the roll-up has 100 kcal per 1 of the
            // component to read.
            Assert.Equal(0, component.Add());

            var finished = (IItemIngredientData)db.Company.CreatePFObject(ObjectTypes.ItemIngredientData);
            finished.U_ItemCode = "IGDFG";
            finished.U_Revision = "code00";
            finished.U_Quantity = 1;
            // Rollup fills the finished item's values from its bill before Add stores them: 1
            // finished takes 2 components × 100 kcal = 200.
            Assert.True(finished.Rollup());
            Assert.Equal(0, finished.Add());

            // 100 kcal in each of the 2 components
            Assert.Equal(200.0, System.Convert.ToDouble(db.Scalar("SELECT \"U_KCal\" FROM \"@CT_PF_OIID\" WHERE \"U_ItemCode\" = 'IGDFG'")));
        }
    }
}
