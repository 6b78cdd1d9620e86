namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    /// <summary>
    /// Leaf raw material line of a costed bill of materials.
    /// </summary>
    internal class RawMaterial : BaseData
    {
        public string BillOfMaterialsLineNo { get; set; }
        public string InventoryUoM { get; set; }

        public RawMaterial() : base()
        {
            BillOfMaterialsLineNo = "";
            InventoryUoM = "";
        }

        /// <summary>
        /// The line number and inventory unit are not taken as arguments; they start empty here, as
        /// in the parameterless constructor.
        /// </summary>
        public RawMaterial(string parentGuid, int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity) : base(parentGuid, sequence, itemCode, revisionCode, warehouseCode, quantity)
        {
            BillOfMaterialsLineNo = "";
            InventoryUoM = "";
        }
    }
}
