/*
 * Holds one raw material entry for cost roll-up: item and revision codes, sequence, quantities,
 * warehouse, yield and a bill-of-materials flag. Clone gives an independent copy, and Recalculate
 * rescales quantities in place, as Coproduct does.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal class RawMaterial
    {
        public string ItemCode { get; set; }
        public string RevisionCode { get; set; }
        public int Sequence { get; set; }
        public decimal Quantity { get; set; }
        public decimal ResultQuantity { get; set; }
        public decimal BatchResultQuantity { get; set; }
        public string WarehouseCode { get; set; }
        public decimal Yield { get; set; }
        public bool IsBillOfMaterials { get; set; }

        /// <summary>
        /// Starts strings as empty rather than null and numbers at zero, so a new instance can be
        /// read without null checks.
        /// </summary>
        public RawMaterial()
        {
            ItemCode = "";
            RevisionCode = "";
            Sequence = 0;
            Quantity = 0;
            ResultQuantity = 0;
            BatchResultQuantity = 0;
            WarehouseCode = "";
            Yield = 0;
            IsBillOfMaterials = false;
        }

        /// <summary>
        /// Copies every property. All are value types or immutable strings, so changing the copy
        /// leaves the source unchanged.
        /// </summary>
        internal RawMaterial Clone()
        {
            return new RawMaterial()
            {
                ItemCode = ItemCode,
                RevisionCode = RevisionCode,
                Sequence = Sequence,
                Quantity = Quantity,
                ResultQuantity = ResultQuantity,
                BatchResultQuantity = BatchResultQuantity,
                WarehouseCode = WarehouseCode,
                Yield = Yield,
                IsBillOfMaterials = IsBillOfMaterials
            };
        }

        /// <summary>
        /// Scales only Quantity and ResultQuantity; BatchResultQuantity and Yield stay as they
        /// were. For example, Quantity 3 and ResultQuantity 6 with ratio 2 become 6 and 12.
        /// </summary>
        internal void Recalculate(decimal ratio)
        {
            Quantity *= ratio;
            ResultQuantity *= ratio;
        }

    }
}
