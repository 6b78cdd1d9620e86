/*
 * Plain data holders for costing restoration. Each one pairs a cost category code with either a
 * resource code, or an item code plus a revision. ResourceCostingRestorer fills a list of
 * ResourceCostingData from a query result and creates one resource costing document per entry.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.Restoration
{
    internal class ResourceCostingData
    {
        #region Properties

        public string ResourceCode { get; set; }
        public string CostCategoryCode { get; set; }

        #endregion

        #region Constructors

        public ResourceCostingData()
        {
        }

        /// <summary>
        /// Stores the codes exactly as given, with no null or empty check. The restorer passes
        /// recordset field values straight in.
        /// </summary>
        public ResourceCostingData(string rscCode, string catCode)
        {
            ResourceCode = rscCode;
            CostCategoryCode = catCode;
        }

        #endregion
    }

    internal class ItemCostingData
    {
        #region Properties

        public string ItemCode { get; set; }
        public string RevisionCode { get; set; }
        public string CostCategoryCode { get; set; }

        #endregion

        #region Constructors

        public ItemCostingData()
        {
        }

        public ItemCostingData(string itemCode, string revCode, string catCode)
        {
            ItemCode = itemCode;
            RevisionCode = revCode;
            CostCategoryCode = catCode;
        }

        #endregion
    }
}
