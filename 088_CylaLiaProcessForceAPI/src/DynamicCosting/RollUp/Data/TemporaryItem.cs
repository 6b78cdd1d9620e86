/*
 * Holds one item revision's data gathered for a roll-up: its names, valuation method,
 * bill-of-materials figures, cost category and item costing references. Key is derived from
 * ItemCode and RevisionCode through DynamicCostingDataManager.GetItemKey, the same call the
 * coproduct and rolled records use, so the records for one item revision can be matched by key.
 * ConvertValuationMethod turns a one-letter code into the ValuationMethod enum.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    [PostSharp.Patterns.Diagnostics.Log]
    class TemporaryItem
    {
        /// <summary>
        /// Recomputed on each read from the current ItemCode and RevisionCode, so the key follows
        /// any later change to either.
        /// </summary>
        public string Key { get { return DynamicCostingDataManager.GetItemKey(this.ItemCode, this.RevisionCode); } }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public ValuationMethod ValuationMethod { get; set; }
        public string RevisionCode { get; set; }
        public string RevisionName { get; set; }
        public string ItemDetailsEntryId { get; set; }
        /// <summary>
        /// Starts false. The BillOfMaterials fields below keep their empty or zero defaults unless
        /// they are set separately.
        /// </summary>
        public bool IsBillOfMaterials { get; set; }
        public string BillOfMaterialsEntryId { get; set; }
        public decimal BillOfMaterialsQuantity { get; set; }
        public string BillOfMaterialsWarehouseCode { get; set; }
        public decimal BillOfMaterialsBatchSize { get; set; }
        public decimal BillOfMaterialsYield { get; set; }
        public string CostCategoryCode { get; set; }
        public string CostCategoryName { get; set; }
        public string ItemCostingEntryId { get; set; }
        public int ItemCostingDocumentEntry { get; set; }

        /// <summary>
        /// Starts with empty strings, zero quantities, a false flag and Unknown valuation, so no
        /// property is null before the values are assigned.
        /// </summary>
        public TemporaryItem()
        {
            this.ItemCode = string.Empty;
            this.ItemName = string.Empty;
            this.ValuationMethod = ValuationMethod.Unknown;
            this.RevisionCode = string.Empty;
            this.RevisionName = string.Empty;
            this.ItemDetailsEntryId = string.Empty;
            this.IsBillOfMaterials = false;
            this.BillOfMaterialsEntryId = string.Empty;
            this.BillOfMaterialsQuantity = decimal.Zero;
            this.BillOfMaterialsWarehouseCode = string.Empty;
            this.BillOfMaterialsBatchSize = decimal.Zero;
            this.BillOfMaterialsYield = decimal.Zero;
            this.CostCategoryCode = string.Empty;
            this.CostCategoryName = string.Empty;
            this.ItemCostingEntryId = string.Empty;
            this.ItemCostingDocumentEntry = 0;
        }

        /// <summary>
        /// Exact, case-sensitive single-letter match: "A" sets MovingAverage and "F" sets Fifo,
        /// while "a", an empty string, null or any unlisted letter falls to the default branch and
        /// sets Unknown, replacing any earlier value. This class has no reverse conversion back to
        /// the letter.
        /// </summary>
        public void ConvertValuationMethod(string valuationMethod)
        {
            switch (valuationMethod)
            {
                case "S":
                    this.ValuationMethod = ValuationMethod.Standard;
                    break;
                case "A":
                    this.ValuationMethod = ValuationMethod.MovingAverage;
                    break;
                case "F":
                    this.ValuationMethod = ValuationMethod.Fifo;
                    break;
                case "B":
                    this.ValuationMethod = ValuationMethod.BatchOrSerialNo;
                    break;
                default:
                    this.ValuationMethod = ValuationMethod.Unknown;
                    break;
            }
        }
    }
}
