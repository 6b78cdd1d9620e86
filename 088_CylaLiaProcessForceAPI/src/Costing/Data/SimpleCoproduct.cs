/*
 * Carries the identity, warehouse and quantity of a coproduct line. SimpleBillOfMaterials can copy
 * it into a node, and Recalculate scales its Quantity directly.
 */
namespace CylaLia.ProcessForce.API.Costing.Data
{
    internal class SimpleCoproduct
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
        public SimpleCoproduct() { }

        public SimpleCoproduct(int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity)
        {
            Sequence = sequence;
            ItemCode = itemCode;
            RevisionCode = revisionCode;
            WarehouseCode = warehouseCode;
            Quantity = quantity;
        }
    }
}
