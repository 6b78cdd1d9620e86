/*
 * Keeps an item costing document's child row collections in step with changes to its warehouse and
 * coproduct lists, and checks that rows priced from a price list name a known one.
 * SynchronizeWarehouses deletes the costing detail, coproduct, scrap and rolled cost precision
 * rows of removed warehouses. It then appends rows for added warehouses, seeding costs from the
 * costing price and copying coproduct and scrap rows from the document's own lists. All
 * collections share a movable current line that the lookup helpers move as they scan, so each
 * write first sets it to the last row. Failed row additions are collected as errors in the
 * returned Result rather than stopping the run.
 */
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal partial class ItemCosting : UDOBean, IItemCosting
    {
        /// <summary>
        /// Returns an empty, error-free Result straight away when item cost is not managed per
        /// warehouse. That check comes before the null check, so null lists pass silently in that
        /// mode. Removals run before additions, so a warehouse named in both lists loses its rows
        /// and then gets fresh ones built from the current costing price.
        /// </summary>
        [PostSharp.Patterns.Diagnostics.Log]
        public Result SynchronizeWarehouses(List<string> warehousesToBeAdded, List<string> warehousesToBeRemoved)
        {
            Result result = new Result();

            if (!this.IsItemCostManagedPerWarehouse)
            {
                return result;
            }

            // Both lists must be non-null; an empty list is allowed and simply skips its phase.
            if (warehousesToBeAdded == null || warehousesToBeRemoved == null)
            {
                result.Add(new Error(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCosting_WarehouseSynchronization_InvalidWarehouseToBeAddedOrToBeRemovedCollection")));
                return result;
            }

            int i;

            if (warehousesToBeRemoved.Count > 0)
            {
                // Each collection is walked from the last row down, so deleting row i never shifts
                // the rows still to be visited. For example, with rows W1, W2, W3 and W2 to
                // remove: i=2 keeps W3, i=1 deletes W2, i=0 keeps W1.
                for (i = this.CostingDetails.Count - 1; i >= 0; i--)
                {
                    this.CostingDetails.SetCurrentLine(i);
                    if (warehousesToBeRemoved.Contains(this.CostingDetails.U_WhsCode))
                    {
                        this.CostingDetails.DelRowAtPos(i);
                    }
                }

                for (i = this.Coproducts.Count - 1; i >= 0; i--)
                {
                    this.Coproducts.SetCurrentLine(i);
                    if (warehousesToBeRemoved.Contains(this.Coproducts.U_WhsCode))
                    {
                        this.Coproducts.DelRowAtPos(i);
                    }
                }

                for (i = this.Scrap.Count - 1; i >= 0; i--)
                {
                    this.Scrap.SetCurrentLine(i);
                    if (warehousesToBeRemoved.Contains(this.Scrap.U_WhsCode))
                    {
                        this.Scrap.DelRowAtPos(i);
                    }
                }

                for (i = this.RolledCostPrecision.Count - 1; i >= 0; i--)
                {
                    this.RolledCostPrecision.SetCurrentLine(i);
                    if (warehousesToBeRemoved.Contains(this.RolledCostPrecision.U_WhsCode))
                    {
                        this.RolledCostPrecision.DelRowAtPos(i);
                    }
                }
            }

            if (warehousesToBeAdded.Count > 0)
            {
                foreach (string warehouse in warehousesToBeAdded)
                {
                    // The price is fetched for every added warehouse, even when all its rows
                    // already exist, because the rolled cost precision rows below also use it.
                    double cost = CostingTools.GetCostingPrice(this.Token, this.U_ItemCode, warehouse);

                    if (!this.WarehouseExistsInCostingDetails(warehouse))
                    {
                        // The existence check above moves the current line while scanning, so the
                        // fields are written only after the line is set back to the last row.
                        this.CostingDetails.SetCurrentLine(this.CostingDetails.Count - 1);

                        this.CostingDetails.U_Use = "Y";
                        this.CostingDetails.U_WhsCode = warehouse;
                        this.CostingDetails.U_ItemCost = cost;

                        // Overhead amounts and percentages are copied from the item group data
                        // only under dynamic receipt evaluation, and never for cost category code
                        // "000"; otherwise they keep whatever the row already holds.
                        if (CostingTools.GetIsDynamicReceiptEvaluationType(this.Token) && this.U_CostCategoryCode != "000")
                        {
                            ItemGroupCostingData itemGroupCostingData = CostingTools.GetItemGroupCostingData(this.U_ItemCode, this.Token);

                            this.CostingDetails.U_FixOH = itemGroupCostingData.FixedOh;
                            this.CostingDetails.U_FixOHPrct = itemGroupCostingData.FixedOhPercentage;
                            this.CostingDetails.U_VarOH = itemGroupCostingData.VariableOh;
                            this.CostingDetails.U_VarOHPrct = itemGroupCostingData.VariableOhPercentage;
                        }

                        // Recalculate runs after every input field is set and before Add, so the
                        // stored row carries derived values computed from those inputs.
                        this.CostingDetails.Recalculate();

                        // Any return other than 1 is recorded as an error for this warehouse, and
                        // the loop goes on with the next one.
                        if (this.CostingDetails.Add() != 1)
                        {
                            result.Add(new Error(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCosting_WarehouseSynchronization_CostingDetailsCouldNotBeAdded", warehouse)));
                        }
                    }

                    // The routings are read again for each added warehouse. They decide whether
                    // one rolled cost row is made per warehouse or one per routing.
                    List<string> routings = this.GetBillOfMaterialsRoutings();

                    if (routings.Count == 0)
                    {
                        // Casting the double price to decimal throws OverflowException if the
                        // value is NaN, infinite or outside the decimal range.
                        decimal costValue = (decimal)cost;

                        // Without routings, the warehouse code alone is the key, and the costing
                        // price fills all four material and total fields.
                        if (!this.WarehouseExistsInRolledCostsPrecision(warehouse))
                        {
                            this.RolledCostPrecision.SetCurrentLine(this.RolledCostPrecision.Count - 1);

                            this.RolledCostPrecision.U_Use = "Y";
                            this.RolledCostPrecision.U_WhsCode = warehouse;
                            this.RolledCostPrecision.ATLMaterial = costValue;
                            this.RolledCostPrecision.ATLTotal = costValue;
                            this.RolledCostPrecision.TCMaterial = costValue;
                            this.RolledCostPrecision.TCTotal = costValue;

                            if (this.RolledCostPrecision.Add() != 1)
                            {
                                result.Add(new Error(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCosting_WarehouseSynchronization_RolledCostPrecisionCouldNotBeAdded", warehouse)));
                            }
                        }
                    }
                    else
                    {
                        foreach (string routing in routings)
                        {
                            decimal costValue = (decimal)cost;

                            // With routings, the key is the warehouse and routing pair. For
                            // example, routings R1 and R2 with warehouse W5 yield rows (W5, R1)
                            // and (W5, R2), each skipped if it already exists.
                            if (!this.RoutingExistsInRolledCostsPrecision(warehouse, routing))
                            {
                                this.RolledCostPrecision.SetCurrentLine(this.RolledCostPrecision.Count - 1);

                                this.RolledCostPrecision.U_Use = "Y";
                                this.RolledCostPrecision.U_WhsCode = warehouse;
                                this.RolledCostPrecision.U_RtgCode = routing;
                                this.RolledCostPrecision.ATLMaterial = costValue;
                                this.RolledCostPrecision.ATLTotal = costValue;
                                this.RolledCostPrecision.TCMaterial = costValue;
                                this.RolledCostPrecision.TCTotal = costValue;

                                if (this.RolledCostPrecision.Add() != 1)
                                {
                                    result.Add(new Error(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCosting_WarehouseSynchronization_RolledCostPrecisionCouldNotBeAdded", warehouse)));
                                }
                            }
                        }
                    }
                }

                // Leaves both collections on their last row after the lookups above have moved the
                // current line.
                this.CostingDetails.SetCurrentLine(this.CostingDetails.Count - 1);
                this.RolledCostPrecision.SetCurrentLine(this.RolledCostPrecision.Count - 1);

                // Every coproduct is crossed with every added warehouse. For example, coproducts
                // C1 and C2 with warehouses W5 and W6 give up to four rows, and pairs already
                // present are skipped.
                foreach (CoproductData data in this.GetCoproducts())
                {
                    foreach (string warehouse in warehousesToBeAdded)
                    {
                        if (!this.CoproductExistsInWarehouse(warehouse, data.ItemCode))
                        {
                            this.Coproducts.SetCurrentLine(this.Coproducts.Count - 1);

                            this.Coproducts.U_Use = "Y";
                            this.Coproducts.U_WhsCode = warehouse;
                            this.Coproducts.U_SequenceNo = data.Sequence;
                            this.Coproducts.U_ItemCode = data.ItemCode;

                            if (this.Coproducts.Add() != 1)
                            {
                                result.Add(new Error(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCosting_WarehouseSynchronization_CoproductCouldNotBeAdded", warehouse, data.ItemCode)));
                            }
                        }
                    }
                }

                // The coproduct lookups leave the current line on a matching or last row, so it is
                // reset before the scrap phase.
                this.Coproducts.SetCurrentLine(this.Coproducts.Count - 1);

                // Scrap rows follow the same pattern as coproducts: one row per scrap item and
                // added warehouse, keyed on both values.
                foreach (ScrapData data in this.GetScrap())
                {
                    foreach (string warehouse in warehousesToBeAdded)
                    {
                        if (!this.ScrapExistsInWarehouse(warehouse, data.ItemCode))
                        {
                            this.Scrap.SetCurrentLine(this.Scrap.Count - 1);

                            this.Scrap.U_Use = "Y";
                            this.Scrap.U_WhsCode = warehouse;
                            this.Scrap.U_SequenceNo = data.Sequence;
                            this.Scrap.U_ItemCode = data.ItemCode;

                            if (this.Scrap.Add() != 1)
                            {
                                result.Add(new Error(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCosting_WarehouseSynchronization_ScrapCouldNotBeAdded", warehouse, data.ItemCode)));
                            }
                        }
                    }
                }

                // Each collection is left on its last row at the end of the addition phase.
                this.Scrap.SetCurrentLine(this.Scrap.Count - 1);
            }

            return result;
        }

        /// <summary>
        /// Returns false at the first coproduct, scrap or costing detail row of type "PL" whose
        /// price list code is not among the retrieved ones or "PP" and "EP". Rows of any other type
        /// are not checked. Each scan moves the current line of its collection.
        /// </summary>
        private bool IsPriceListValid()
        {
            try
            {
                List<Tools.CodeDescriptionContainer> priceListsData = Tools.ItemUtils.GetPriceLists(this.Token);

                List<string> priceLists = new List<string>();

                foreach (Tools.CodeDescriptionContainer priceListData in priceListsData)
                {
                    priceLists.Add(priceListData.Code);
                }

                // "PP" and "EP" are accepted as valid price list codes alongside the retrieved
                // codes.
                priceLists.AddRange(new[] { "PP", "EP" });

                for (int i = 0; i < this.CostingDetails.Count; i++)
                {
                    this.CostingDetails.SetCurrentLine(i);

                    if (this.CostingDetails.U_Type == "PL" && !priceLists.Contains(this.CostingDetails.U_PriceList))
                    {
                        return false;
                    }
                }

                for (int i = 0; i < this.Coproducts.Count; i++)
                {
                    this.Coproducts.SetCurrentLine(i);

                    if (this.Coproducts.U_Type == "PL" && !priceLists.Contains(this.Coproducts.U_PriceList))
                    {
                        return false;
                    }
                }

                for (int i = 0; i < this.Scrap.Count; i++)
                {
                    this.Scrap.SetCurrentLine(i);

                    if (this.Scrap.U_Type == "PL" && !priceLists.Contains(this.Scrap.U_PriceList))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                // Every exception raised inside the try, including ones from the row scans, is
                // rethrown with this message and kept as the inner exception.
                throw new Exception("Price lists could not be retrieved.", e);
            }
        }

        /// <summary>
        /// Scans the rows in order and moves the collection's current line as a side effect. On a
        /// match the current line stays on that row, otherwise on the last row, or unchanged if the
        /// collection is empty. The same holds for the checks below.
        /// </summary>
        private bool WarehouseExistsInCostingDetails(string warehouse)
        {
            int objectCount = this.CostingDetails.Count;
            for (int i = 0; i < objectCount; i++)
            {
                this.CostingDetails.SetCurrentLine(i);
                if (this.CostingDetails.U_WhsCode == warehouse)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Matches on the warehouse code alone, whatever the routing code of the row.
        /// </summary>
        private bool WarehouseExistsInRolledCostsPrecision(string warehouse)
        {
            int objectCount = this.RolledCostPrecision.Count;
            for (int i = 0; i < objectCount; i++)
            {
                this.RolledCostPrecision.SetCurrentLine(i);
                if (this.RolledCostPrecision.U_WhsCode == warehouse)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Both codes must match; the comparison is ordinal and case-sensitive, as for every check
        /// here.
        /// </summary>
        private bool RoutingExistsInRolledCostsPrecision(string warehouse, string routing)
        {
            int objectCount = this.RolledCostPrecision.Count;
            for (int i = 0; i < objectCount; i++)
            {
                this.RolledCostPrecision.SetCurrentLine(i);
                if (this.RolledCostPrecision.U_WhsCode == warehouse && this.RolledCostPrecision.U_RtgCode == routing)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A coproduct row matches only when both the warehouse and the item code are equal.
        /// </summary>
        private bool CoproductExistsInWarehouse(string warehouse, string itemCode)
        {
            int objectCount = this.Coproducts.Count;
            for (int i = 0; i < objectCount; i++)
            {
                this.Coproducts.SetCurrentLine(i);
                if (this.Coproducts.U_WhsCode == warehouse && this.Coproducts.U_ItemCode == itemCode)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A scrap row matches only when both the warehouse and the item code are equal.
        /// </summary>
        private bool ScrapExistsInWarehouse(string warehouse, string itemCode)
        {
            int objectCount = this.Scrap.Count;
            for (int i = 0; i < objectCount; i++)
            {
                this.Scrap.SetCurrentLine(i);
                if (this.Scrap.U_WhsCode == warehouse && this.Scrap.U_ItemCode == itemCode)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the routing codes found for the item and its revision code, in recordset order,
        /// or an empty list if there are none.
        /// </summary>
        private List<string> GetBillOfMaterialsRoutings()
        {
            List<string> routings = new List<string>(1);

            // The using block disposes the recordset on both the early return and the normal exit.
            using (CylaLia.Core.DI.Database.CTRecordset recordset = new CostingBaseQueries().GetBillOfMaterialRoutings(this.Token, this.U_ItemCode, this.U_RevCode))
            {
                int recordCount = recordset.RecordCount;

                if (recordCount == 0)
                {
                    return routings;
                }

                // Reads the RoutingCode field of the current record and then advances, so each
                // record is read once.
                for (int i = 0; i < recordCount; i++)
                {
                    routings.Add(recordset.Fields.Item("RoutingCode").Value);
                    recordset.MoveNext();
                }
            }

            return routings;
        }

        /// <summary>
        /// Deletes coproduct rows by item code, across all warehouses, and then appends rows for
        /// the added items. Nothing is checked for existing rows here, so each listed item always
        /// yields new rows. Failed additions are reported per item without stopping the loop.
        /// </summary>
        [PostSharp.Patterns.Diagnostics.Log]
        public Result SynchronizeCoproducts(List<string> coproductsToBeAdded, List<string> coproductsToBeRemoved)
        {
            Result result = new Result();

            // Both lists must be non-null; this check runs whether or not cost is managed per
            // warehouse.
            if (coproductsToBeAdded == null || coproductsToBeRemoved == null)
            {
                result.Add(new Error(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCosting_CoproductsSynchronization_InvalidCoproductsToBeAddedOrToBeRemovedCollection")));
                return result;
            }

            if (coproductsToBeRemoved.Count > 0)
            {
                // Backward iteration keeps the positions of unvisited rows stable while deleting.
                for (int i = this.Coproducts.Count - 1; i >= 0; i--)
                {
                    this.Coproducts.SetCurrentLine(i);

                    if (coproductsToBeRemoved.Contains(this.Coproducts.U_ItemCode))
                    {
                        this.Coproducts.DelRowAtPos(i);
                    }
                }
            }

            if (coproductsToBeAdded.Count > 0)
            {
                // The warehouse list is read once, before the loop, and is used only in
                // per-warehouse mode.
                List<string> warehouses = this.GetWarehouses();

                foreach (string item in coproductsToBeAdded)
                {
                    // In per-warehouse mode each item gets one row per warehouse. For example, two
                    // items and three warehouses give six rows.
                    if (this.IsItemCostManagedPerWarehouse)
                    {
                        foreach (string warehouse in warehouses)
                        {
                            this.Coproducts.SetCurrentLine(this.Coproducts.Count - 1);

                            this.Coproducts.U_Use = "Y";
                            this.Coproducts.U_WhsCode = warehouse;
                            this.Coproducts.U_SequenceNo = this.GetCoproductSequenceNo(item);
                            this.Coproducts.U_ItemCode = item;

                            if (this.Coproducts.Add() != 1)
                            {
                                result.Add(new Error(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCosting_CoproductsSynchronization_CoproductCouldNotBeAdded", item)));
                            }
                        }
                    }
                    else
                    {
                        this.Coproducts.SetCurrentLine(this.Coproducts.Count - 1);

                        this.Coproducts.U_Use = "Y";
                        // Without per-warehouse management, a single row per item is stored under
                        // the warehouse code "ALL".
                        this.Coproducts.U_WhsCode = "ALL";
                        this.Coproducts.U_SequenceNo = this.GetCoproductSequenceNo(item);
                        this.Coproducts.U_ItemCode = item;

                        if (this.Coproducts.Add() != 1)
                        {
                            result.Add(new Error(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCosting_CoproductsSynchronization_CoproductCouldNotBeAdded", item)));
                        }
                    }
                }

                // The coproduct collection is left on its last row after the additions.
                this.Coproducts.SetCurrentLine(this.Coproducts.Count - 1);
            }

            return result;
        }
    }
}
