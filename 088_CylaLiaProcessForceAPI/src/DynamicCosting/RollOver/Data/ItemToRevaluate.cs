/*
 * Plain serializable record for one item and warehouse pair: new and current cost, five
 * distribution rules, project code, branch id and an inventory flag. It has no behaviour of its
 * own beyond setting defaults.
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data
{
    [Serializable]
    class ItemToRevaluate
    {
        public string ItemCode { get; set; }
        public string WarehouseCode { get; set; }
        public double NewItemCost { get; set; }
        public double CurrentItemCost { get; set; }
        public string DistributionRule1 { get; set; }
        public string DistributionRule2 { get; set; }
        public string DistributionRule3 { get; set; }
        public string DistributionRule4 { get; set; }
        public string DistributionRule5 { get; set; }
        public string ProjectCode { get; set; }
        public bool IsInventoryItem { get; set; }
        public string BranchId { get; set; }

        /// <summary>
        /// Sets every string to empty rather than null, both costs to 0.0 and IsInventoryItem to
        /// false, so a caller can read any property of a fresh instance without a null check.
        /// </summary>
        public ItemToRevaluate()
        {
            ItemCode = "";
            WarehouseCode = "";
            NewItemCost = 0.0;
            CurrentItemCost = 0.0;
            DistributionRule1 = "";
            DistributionRule2 = "";
            DistributionRule3 = "";
            DistributionRule4 = "";
            DistributionRule5 = "";
            ProjectCode = "";
            IsInventoryItem = false;
            BranchId = "";
        }
    }
}
