/*
 * Keeps an item costing's scrap rows in step with lists of item codes to add and remove, and
 * refreshes and rolls up its costs. SynchronizeScrap deletes matching rows first, then appends new
 * rows: one per warehouse when cost is managed per warehouse, otherwise one row with warehouse
 * "ALL". Errors are collected in a Result instead of stopping the run. Refresh refreshes prices,
 * recalculates details, neutralizes and recalculates rolled costs in that order, and returns only
 * the roll-up's Result. CheckRollUpCompliance reads the compliance flag of the first used costing
 * detail.
 */
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal partial class ItemCosting : UDOBean, IItemCosting
    {
        public Result SynchronizeScrap(List<string> scrapToBeAdded, List<string> scrapToBeRemoved)
        {
            var result = new Result();

            // If either list is null, an error is returned at once and Scrap is left untouched.
            if ((scrapToBeAdded == null) || (scrapToBeRemoved == null))
            {
                result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_ItemCosting_ScrapSynchronization_InvalidScrapToBeAddedOrToBeRemovedCollection")));
                return result;
            }

            if (scrapToBeRemoved.Count > 0)
            {
                // Walking backwards keeps the rows still to be visited at their indices after a
                // deletion. With rows 0 to 3, deleting row 2 does not move rows 0 and 1.
                for (int i = Scrap.Count - 1; i >= 0; i--)
                {
                    Scrap.SetCurrentLine(i);
                    // A matching item code removes that item's rows for every warehouse.
                    if (scrapToBeRemoved.Contains(Scrap.U_ItemCode))
                    {
                        Scrap.DelRowAtPos(i);
                    }
                }
            }

            if (scrapToBeAdded.Count > 0)
            {
                // The warehouse list is read once and reused for every item added.
                var warehouses = this.GetWarehouses();

                foreach (var itemCode in scrapToBeAdded)
                {
                    // With two items and three warehouses, this branch adds six rows.
                    if (this.IsItemCostManagedPerWarehouse)
                    {
                        foreach (var warehouse in warehouses)
                        {
                            // The current line is moved to the last row before its fields are set.
                            // An Add result other than 1 records an error for this item, and the
                            // loop goes on with the next warehouse.
                            Scrap.SetCurrentLine(Scrap.Count - 1);
                            Scrap.U_Use = "Y";
                            Scrap.U_WhsCode = warehouse;
                            Scrap.U_SequenceNo = this.GetScrapSequenceNo(itemCode);
                            Scrap.U_ItemCode = itemCode;

                            if (Scrap.Add() != 1)
                            {
                                result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_ItemCosting_ScrapSynchronization_ScrapCouldNotBeAdded", itemCode)));
                            }
                        }

                        // Skips the single "ALL" row below, so per-warehouse items get no extra
                        // row.
                        continue;
                    }

                    Scrap.SetCurrentLine(Scrap.Count - 1);
                    Scrap.U_Use = "Y";
                    Scrap.U_WhsCode = "ALL";
                    Scrap.U_SequenceNo = this.GetScrapSequenceNo(itemCode);
                    Scrap.U_ItemCode = itemCode;

                    if (Scrap.Add() != 1)
                    {
                        result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_ItemCosting_ScrapSynchronization_ScrapCouldNotBeAdded", itemCode)));
                    }
                }

                // Leaves the current line on the last row once all additions are done.
                Scrap.SetCurrentLine(Scrap.Count - 1);
            }

            return result;
        }

        /// <summary>
        /// Unknown, and any value not listed, falls back to "AC", the same code as Automatic.
        /// </summary>
        private string ConvertType(DetailType type)
        {
            switch (type)
            {
                case DetailType.Automatic:
                    return "AC";

                case DetailType.AutomaticWithNoRollUp:
                    return "AN";

                case DetailType.PriceList:
                    return "PL";

                case DetailType.PriceListWithNoRollUp:
                    return "PN";

                case DetailType.Manual:
                    return "ML";

                case DetailType.ManualWithNoRollUp:
                    return "MN";

                case DetailType.Unknown:
                default:
                    return "AC";
            }
        }

        public Result Refresh()
        {
            this.RefreshCostingDetailsPrices();
            this.RecalculateCostingDetails();
            this.NeutralizeRolledCosts();
            this.RecalculateRolledCosts();

            return this.RollUp();
        }

        public bool CheckRollUpCompliance(string warehouseCode = "")
        {
            var targetWarehouseCode = warehouseCode;

            // When cost is managed per warehouse, an empty or omitted warehouse code throws
            // instead of returning false.
            if (this.IsItemCostManagedPerWarehouse && string.IsNullOrEmpty(targetWarehouseCode))
            {
                throw new Exception("Warehouse code must be defined for checking rolled cost data against using it during the roll-up of parent bill of materials.");
            }

            if (this.IsItemCostManagedPerWarehouse)
            {
                // Only the first used detail for that warehouse counts. If none matches, the
                // result is false.
                var costingDetail = this.CostingDetails.Where(cd => cd.DS_IsUsed && (cd.U_WhsCode == targetWarehouseCode)).FirstOrDefault();

                if (costingDetail != null)
                {
                    return costingDetail.DS_IsRollUpCompliant;
                }
                else
                {
                    return false;
                }
            }

            // When cost is not managed per warehouse, the warehouse argument is ignored and the
            // first used detail is checked.
            var costingDetailForAllWarehouses = this.CostingDetails.Where(cd => cd.DS_IsUsed).FirstOrDefault();

            if (costingDetailForAllWarehouses != null)
            {
                return costingDetailForAllWarehouses.DS_IsRollUpCompliant;
            }
            else
            {
                return false;
            }
        }

        public void RefreshCostingDetailsPrices()
        {
            // Prices are refreshed on every costing detail, with no filter on DS_IsUsed.
            foreach (var costingDetail in this.CostingDetails)
            {
                costingDetail.RefreshPrice();
            }
        }

        public void RecalculateCostingDetails()
        {
            foreach (var costingDetail in this.CostingDetails)
            {
                costingDetail.Recalculate();
            }
        }
    }
}
