/*
 * Carries the identity, warehouse and quantity of a raw material line. Recalculate scales its
 * Quantity in place, and SimpleBillOfMaterials can copy it into a node.
 */
namespace CylaLia.ProcessForce.API.Costing.Data
{
    internal class SimpleRawMaterial
    {
        public int Sequence { get; set; }

        public string ItemCode { get; set; }

        public string RevisionCode { get; set; }

        public string WarehouseCode { get; set; }

        public double Quantity { get; set; }

        /// <summary>
        /// Leaves the strings null and the numbers 0 for callers that set the properties one by
        /// one.
        /// </summary>
        public SimpleRawMaterial() { }

        public SimpleRawMaterial(int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity)
        {
            Sequence = sequence;
            ItemCode = itemCode;
            RevisionCode = revisionCode;
            WarehouseCode = warehouseCode;
            Quantity = quantity;
        }
    }
}
