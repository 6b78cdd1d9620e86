/*
 * Holds one coproduct entry for cost roll-up: item and revision codes, quantities, warehouse,
 * yield, sequence and a bill-of-materials flag. Clone gives an independent copy, and Recalculate
 * rescales its quantities in place.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal class Coproduct
    {
        public string ItemCode { get; set; }
        public string RevisionCode { get; set; }
        public decimal Quantity { get; set; }
        public decimal ResultQuantity { get; set; }
        public decimal BatchResultQuantity { get; set; }
        public string WarehouseCode { get; set; }
        public decimal Yield { get; set; }
        public int SequenceNo { get; set; }
        public bool IsBillOfMaterials { get; set; }

        /// <summary>
        /// Starts strings as empty rather than null and numbers at zero, so a new instance can be
        /// read without null checks.
        /// </summary>
        public Coproduct()
        {
            ItemCode = "";
            RevisionCode = "";
            Quantity = 0;
            ResultQuantity = 0;
            BatchResultQuantity = 0;
            WarehouseCode = "";
            Yield = 0;
            SequenceNo = 0;
            IsBillOfMaterials = false;
        }

        /// <summary>
        /// Copies every property. All are value types or immutable strings, so later changes to the
        /// copy, such as Recalculate, leave the source unchanged.
        /// </summary>
        internal Coproduct Clone()
        {
            return new Coproduct()
            {
                ItemCode = ItemCode,
                RevisionCode = RevisionCode,
                Quantity = Quantity,
                ResultQuantity = ResultQuantity,
                BatchResultQuantity = BatchResultQuantity,
                WarehouseCode = WarehouseCode,
                Yield = Yield,
                SequenceNo = SequenceNo,
                IsBillOfMaterials = IsBillOfMaterials
            };
        }

        /// <summary>
        /// Scales only Quantity and ResultQuantity; BatchResultQuantity and Yield stay as they
        /// were. For example, Quantity 4 and ResultQuantity 8 with ratio 0.5 become 2 and 4.
        /// </summary>
        internal void Recalculate(decimal ratio)
        {
            Quantity *= ratio;
            ResultQuantity *= ratio;
        }
    }
}
