/*
 * Data holders for costing synchronization. The header classes key a costing by item, revision and
 * cost category, or by resource and cost category. WarehouseSyncData collects the warehouse codes
 * to add and to remove.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Costing.Synchronization
{
    internal class ItemCostingHeader
    {
        #region Properties

        public string ItemCode { get; set; }
        public string RevisionCode { get; set; }
        public string CostCategoryCode { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Stores all three codes as given, with no null or empty check.
        /// </summary>
        public ItemCostingHeader(string item, string revision, string costCategory)
        {
            ItemCode = item;
            RevisionCode = revision;
            CostCategoryCode = costCategory;
        }

        #endregion
    }

    internal class ResourceCostingHeader
    {
        #region Properties

        public string ResourceCode { get; set; }
        public string CostCategoryCode { get; set; }

        #endregion

        #region Constructor

        public ResourceCostingHeader(string resource, string costCategory)
        {
            ResourceCode = resource;
            CostCategoryCode = costCategory;
        }

        #endregion
    }

    internal class WarehouseSyncData
	{
		#region Properties

		public List<string> WarehousesToAdd { get; set; }
		public List<string> WarehousesToRemove { get; set; }

		#endregion

		#region Constructor

		/// <summary>
		/// Both lists start empty rather than null, so callers can add codes at once.
		/// </summary>
		public WarehouseSyncData()
		{
			WarehousesToAdd = new List<string>();
			WarehousesToRemove = new List<string>();
		}

		#endregion
	}
}
