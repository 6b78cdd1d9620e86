/*
 * Holds the source and target item costing code, cost category and document entry for one
 * roll-over, plus item, revision and valuation details; the constructor gives every property a
 * defined starting value so none is null.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data
{
    internal class GeneralData
    {
        #region Properties

        //SourceData
        public string SourceItemCostingCode { get; set; }

        /// <summary>
        /// The source values pair with the matching target values below, one set for each side of
        /// the roll-over.
        /// </summary>
        public string SourceCostCategoryCode { get; set; }
        public int SourceDocumentEntry { get; set; }

        //TargetData
        public string TargetItemCostingCode { get; set; }

        public string TargetCostCategoryCode { get; set; }
        public int TargetDocumentEntry { get; set; }

        public string ItemCode { get; set; }
        public string RevisionCode { get; set; }

        public bool IsDefaultRevision { get; set; }
        /// <summary>
        /// Starts as Unknown until a caller sets a real valuation method.
        /// </summary>
        public ValuationMethod ValuationMethod { get; set; }

        #endregion Properties

        public GeneralData()
        {
            SourceItemCostingCode = "";
            SourceCostCategoryCode = "";
            SourceDocumentEntry = 0;
            TargetItemCostingCode = "";
            TargetCostCategoryCode = "";
            TargetDocumentEntry = 0;
            ItemCode = "";
            RevisionCode = "";
            IsDefaultRevision = false;
            ValuationMethod = ValuationMethod.Unknown;
        }
    }
}
