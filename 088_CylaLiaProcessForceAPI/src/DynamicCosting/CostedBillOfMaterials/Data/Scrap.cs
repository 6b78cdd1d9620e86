/*
 * Adds a scrap type, a BOM line number and an inventory UoM to the shared line data in BaseData.
 * All three constructors set BillOfMaterialsLineNo and InventoryUoM to "". Type stays
 * ScrapType.Unknown unless the seven-argument overload supplies one.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal class Scrap : BaseData
    {
        public ScrapType Type { get; set; }
        public string BillOfMaterialsLineNo { get; set; }
        public string InventoryUoM { get; set; }
        public Scrap() : base()
        {
            this.Type = ScrapType.Unknown;
            this.BillOfMaterialsLineNo = "";
            this.InventoryUoM = "";
        }

        /// <summary>
        /// The six values go straight to BaseData. Without a type argument, Type remains
        /// ScrapType.Unknown.
        /// </summary>
        public Scrap(string parentGuid, int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity) : base(parentGuid, sequence, itemCode, revisionCode, warehouseCode, quantity)
        {
            this.Type = ScrapType.Unknown;
            this.BillOfMaterialsLineNo = "";
            this.InventoryUoM = "";
        }

        public Scrap(string parentGuid, int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity, ScrapType type) : base(parentGuid, sequence, itemCode, revisionCode, warehouseCode, quantity)
        {
            this.Type = type;
            this.BillOfMaterialsLineNo = "";
            this.InventoryUoM = "";
        }

    }
}
