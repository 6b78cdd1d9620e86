/*
 * Describes an item revision for cost roll-up, with its costing records grouped by cost category
 * in Costing. Key is built from ItemCode and RevisionCode by DynamicCostingDataManager.
 * IsRollUpCompliant finds the record for one cost category and reads the roll-up compliance flag
 * of a single detail. When DynamicCostingDataManager reports that item cost is managed by
 * warehouse, that detail is chosen by warehouse; otherwise the first detail is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal class Item
    {
        /// <summary>
        /// Computed on every read, so it follows any later change to ItemCode or RevisionCode.
        /// </summary>
        public string Key
        {
            get { return DynamicCostingDataManager.GetItemKey(ItemCode, RevisionCode); }
        }

        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public ValuationMethod ValuationMethod { get; set; }
        public string RevisionCode { get; set; }
        public string RevisionName { get; set; }
        public string ItemDetailsEntryId { get; set; }
        /// <summary>
        /// Keyed by cost category; IsRollUpCompliant throws when the requested category is not a
        /// key here.
        /// </summary>
        public Dictionary<string, ItemCosting> Costing { get; set; }

        public Item()
        {
            ItemCode = "";
            ItemName = "";
            ValuationMethod = ValuationMethod.Unknown;
            RevisionCode = "";
            RevisionName = "";
            ItemDetailsEntryId = "";
            Costing = new Dictionary<string, ItemCosting>();
        }

        /// <summary>
        /// Throws for a missing cost category, or for a missing warehouse when cost is managed by
        /// warehouse. When no detail matches, it returns false instead. The empty default for
        /// warehouse only passes when cost is not managed by warehouse.
        /// </summary>
        internal bool IsRollUpCompliant(string costCategory, string warehouse = "")
        {
            try
            {
                var specificWarehouse = warehouse;
                // Runs before the category lookup, so a missing warehouse is reported even when
                // the category is also absent.
                if (DynamicCostingDataManager.IsItemCostManagedByWarehouse && string.IsNullOrEmpty(specificWarehouse))
                {
                    throw new Exception("Warehouse code must be defined in order to check rolled cost data against using it during the roll-up of parent bill of materials.");
                }

                if (!Costing.ContainsKey(costCategory))
                {
                    throw new Exception("There is no such cost category record defined for this Costing Details entry.");
                }

                if (DynamicCostingDataManager.IsItemCostManagedByWarehouse)
                {
                    // Compares warehouse codes with plain equality, so a code differing in case or
                    // spacing finds nothing and gives false. If several details match, only the
                    // first counts.
                    var detail = Costing[costCategory].Details.Where(x => x.WarehouseCode == specificWarehouse)
                        .FirstOrDefault();
                    if (detail != null)
                    {
                        return detail.IsRollUpCompliant;
                    }

                    return false;
                }
                else
                {//Note: if item isn't managed by warehouse then we have to return this cost for given item, and the count of a Details list will be 1
                    // An empty Details list gives false here instead of an index error on the next
                    // step.
                    if (Costing[costCategory].Details.Count == 0)
                    {
                        return false;
                    }

                    // The warehouse argument plays no part in this branch; only the first detail
                    // is consulted.
                    var detail = Costing[costCategory].Details[0];
                    if (detail != null)
                    {
                        return detail.IsRollUpCompliant;
                    }

                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
