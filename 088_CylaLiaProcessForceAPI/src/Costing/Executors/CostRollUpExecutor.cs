/*
 * Rolls a bill of materials' costs up into the bill's item costing document and fills that
 * document's rolled-cost rows. Execute first checks its inputs and may call the bill's Recalculate
 * with 1. When deepRollUp is set, it runs a new executor on each child bill. It then rolls up and
 * saves each raw material's own costing, and finally loads the parent costing or takes the one
 * passed in. The rows are filled in a fixed order: reset, ATL, LL, both CA steps, resources,
 * manual ATL, TC, then the AC/AN costing details. Every step shares the executor's token, cost
 * category, warehouse mode and warehouse list. The document is saved only when update is true, and
 * RolledData exposes it.
 */
#region Directives

using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Costing.Data;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

#endregion Directives

namespace CylaLia.ProcessForce.API.Costing.Executors
{
    /// <summary>
    /// One executor handles one bill. Deep roll-up creates a new executor for each child bill and
    /// passes on the same token, cost category and warehouse settings. The PostSharp Log aspect
    /// traces calls into the class.
    /// </summary>
    [Log()]
    internal class CostRollUpExecutor
    {
        #region Private fields

        /// <summary>
        /// Holds the parent item costing document that Execute loads, or the one passed to it.
        /// Every Calculate step changes this object in place. It stays null until Execute reaches
        /// its loading step.
        /// </summary>
        private IItemCosting CostingData { get; set; }

        /// <summary>
        /// Cost category code passed to every Get on item costings and resource costings. Raw
        /// materials, child bills and resources are therefore all priced in the same category.
        /// </summary>
        private string CostCategoryCode { get; set; }

        /// <summary>
        /// Selects per-warehouse mode. When true, rows and details are filtered by U_WhsCode
        /// against Warehouses, and Execute rejects a null list with error 30200015. When false, all
        /// used rows are touched regardless of warehouse.
        /// </summary>
        private bool IsItemCostManagedPerWarehouse { get; set; }

        /// <summary>
        /// Warehouse codes that limit which rows take part in per-warehouse mode. The same list
        /// goes to the raw materials' RollUp, to NeutralizeRolledCosts and to every child executor.
        /// </summary>
        private List<string> Warehouses { get; set; }

        /// <summary>
        /// Passed to UdoFactoryClass.CreateDocument each time a costing document is created, and
        /// handed on to child executors.
        /// </summary>
        internal string Token;

        #endregion Private fields

        #region Public properties

        /// <summary>
        /// Returns the same object that Execute filled, not a copy. It is null before Execute loads
        /// the costing. If Execute stopped with an error after loading, it holds partly calculated
        /// values that were not saved.
        /// </summary>
        public IItemCosting RolledData
        {
            get { return this.CostingData; }
        }

        /// <summary>
        /// Public and settable, so callers can swap the bill between runs. Execute checks it for
        /// null before doing anything else.
        /// </summary>
        public SimpleBillOfMaterials BillOfMaterials { get; set; }

        #endregion Public properties

        #region .ctor

        /// <summary>
        /// Stores the arguments without validating them. The null checks on the bill and the
        /// warehouse list happen in Execute, so a badly built executor only fails when it runs.
        /// </summary>
        public CostRollUpExecutor(string token, SimpleBillOfMaterials billOfMaterials, string costCategoryCode, bool isItemCostManagedPerWarehouse, List<string> warehouses)
        {
            Token = token;
            BillOfMaterials = billOfMaterials;
            CostCategoryCode = costCategoryCode;
            IsItemCostManagedPerWarehouse = isItemCostManagedPerWarehouse;
            Warehouses = warehouses;
        }

        #endregion .ctor

        #region Private methods

        /// <summary>
        /// Loads one raw material's costing by item, revision and cost category, runs that
        /// costing's own RollUp and saves it. Each failing stage returns a distinct error code
        /// (30200001 to 30200003), and an exception becomes error 30200004 instead of propagating.
        /// Execute calls this for each raw material before CalculateATL creates fresh costing
        /// documents for the same items.
        /// </summary>
        private Result RollUp(SimpleRawMaterial item)
        {
            var result = new Result();
            try
            {
                IItemCosting itemCost = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemCosting);
                if (!itemCost.Get(item.ItemCode, item.RevisionCode, CostCategoryCode))
                {
                    result.Add(new Error(30200001, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ItemCostingDataRetrievingError", item.ItemCode, item.RevisionCode, CostCategoryCode)));
                    return result;
                }

                // In per-warehouse mode the raw material is rolled up for the executor's
                // warehouses; otherwise null is passed as the list.
                var tmp = IsItemCostManagedPerWarehouse ? itemCost.RollUp(this.Warehouses) : itemCost.RollUp(null);
                if (!tmp.Success)
                {
                    // The inner errors are copied first so the caller sees the cause ahead of the
                    // raw-material summary error.
                    result.Errors.AddRange(tmp.Errors);
                    result.Add(new Error(30200002, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_RawMaterialRollUpError", item.ItemCode)));
                    return result;
                }

                // Update reports success as 0, so any non-zero return is treated as a failed save.
                if (itemCost.Update() != 0)
                {
                    result.Add(new Error(30200003, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ItemCostingDataUpdatingError", item.ItemCode, item.RevisionCode, CostCategoryCode)));
                    return result;
                }
                return result;
            }
            catch (Exception exception)
            {
                // The exception is registered with the handler and then turned into error
                // 30200004, which carries its message. Execute's loop then stops on it like any
                // other failure.
                ExceptionHandler.RegisterError(exception.Message, true, exception);
                result.Add(new Error(30200004, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_RawMaterialRollUpException", item.ItemCode, item.RevisionCode, CostCategoryCode, exception.Message)));
                return result;
            }
        }

        /// <summary>
        /// Returns the code of the first routing flagged IsRollUpDefault, or "" when no routing is
        /// flagged or its code is null or empty. For example, routings A (not default) and B
        /// (default) give "B". Callers check that Routings is non-empty before calling and treat ""
        /// as the missing-default error 30200026.
        /// </summary>
        private string GetDefaultRoutingCode(SimpleBillOfMaterials semiGood)
        {
            var defaultRtg = semiGood.Routings.Where(d => d.IsRollUpDefault).FirstOrDefault();
            if (defaultRtg == null)
            {
                return "";
            }
            else
            {
                if (String.IsNullOrEmpty(defaultRtg.RoutingCode))
                    return "";
                else
                    return defaultRtg.RoutingCode;
            }
        }

        /// <summary>
        /// Resets the costing's rolled costs before anything is accumulated. This is needed because
        /// the LL, CA and resource steps add with += and would otherwise build on values left from
        /// an earlier roll-up. The reset covers only the executor's warehouses in per-warehouse
        /// mode.
        /// </summary>
        private void Initialize(IItemCosting udo)
        {
            if (IsItemCostManagedPerWarehouse)
            {
                udo.NeutralizeRolledCosts(Warehouses);
            }
            else
            {
                // The cast fixes which NeutralizeRolledCosts overload a null argument binds to.
                udo.NeutralizeRolledCosts((List<string>)null);
            }
        }

        /// <summary>
        /// Rebuilds material cost from raw materials. First it zeroes U_ItemCost on every costing
        /// detail that is not ML or MN, used or not. Then, for each raw material, it adds quantity
        /// ratio × the raw material's rolled TCTotal to each used non-ML/MN detail. Finally it
        /// copies each detail's values into the ATL columns of the matching rolled-cost rows. It
        /// returns error 30200005 when a raw material's costing cannot be loaded.
        /// </summary>
        private Result CalculateATL(IItemCosting udo)
        {
            foreach (var costingDetail in udo.CostingDetails)
            {
                // ML and MN details keep their U_ItemCost. All other details start again from zero
                // so the sums below are not added onto old values.
                if (costingDetail.U_Type != "ML" && costingDetail.U_Type != "MN")
                {
                    costingDetail.U_ItemCost = 0;
                }
            }

            var result = new Result();

            for (int i = 0; i < BillOfMaterials.Items.Count; i++)
            {
                // The check compares exact types, so an item whose runtime type is a subclass of
                // SimpleRawMaterial is skipped here.
                if (BillOfMaterials.Items[i].GetType() != typeof(SimpleRawMaterial)) continue;
                var rawMaterial = BillOfMaterials.Items[i] as SimpleRawMaterial;
                // A zero, negative or NaN quantity contributes nothing, matching the skip rule
                // Execute uses before rolling the raw material up.
                if (rawMaterial.Quantity <= 0 || Double.IsNaN(rawMaterial.Quantity)) continue;
                if (IsItemCostManagedPerWarehouse)
                {
                    // In per-warehouse mode only used details in the listed warehouses are
                    // processed, and each one later writes only rows of its own warehouse.
                    var costingDetails = udo.CostingDetails.Where(cd => cd.DS_IsUsed && Warehouses.Contains(cd.U_WhsCode));
                    foreach (var cd in costingDetails)
                    {
                        if (cd.U_Type != "ML" && cd.U_Type != "MN")
                        {
                            // A fresh costing document for the raw material is created and loaded
                            // once per detail, not once per raw material.
                            IItemCosting itemCosting = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ItemCosting);
                            if (!itemCosting.Get(rawMaterial.ItemCode, rawMaterial.RevisionCode, CostCategoryCode))
                            {
                                result.Add(new Error(30200005, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ItemCostingDataRetrievingError", rawMaterial.ItemCode, rawMaterial.RevisionCode, CostCategoryCode)));
                                return result;
                            }
                            // When CheckRollUpCompliance fails for the raw material's warehouse,
                            // break leaves the detail loop for this raw material. Details not yet
                            // visited get neither its material cost nor the ATL copy in this pass,
                            // and the outer loop continues with the next item.
                            if (!itemCosting.CheckRollUpCompliance(rawMaterial.WarehouseCode)) break;
                            // Only the raw material's used rolled rows in the raw material's own
                            // warehouse are summed. If there are several, such as one per routing,
                            // each one is added.
                            var rmCosts = itemCosting.RolledCostPrecision.Where(rm => rm.DS_IsUsed && rm.U_WhsCode == rawMaterial.WarehouseCode);
                            foreach (var rmCost in rmCosts)
                            {
                                // Ratio of component quantity to bill quantity. For example, 2 per
                                // bill of 4 gives 0.5, so a TCTotal of 10 adds 5. A bill quantity
                                // of 0 makes the ratio infinite or NaN; the decimal conversion
                                // then throws, and Execute reports error 30200023.
                                var qty = (decimal)(rawMaterial.Quantity / BillOfMaterials.Quantity);
                                cd.U_ItemCost += (double)(qty * rmCost.TCTotal);
                                // Recalculate runs after each addition, so the detail values read
                                // further down come from the detail as it stands after this call.
                                cd.Recalculate();
                            }
                        }
                        // Rows are written by assignment, not addition. When several details share
                        // a warehouse, the last one processed decides the row's ATLMaterial, and
                        // this copy repeats for every raw material.
                        var cdc = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed && rc.U_WhsCode == cd.U_WhsCode);
                        foreach (var cost in cdc)
                        {
                            // U_WhenZero stands in only when U_ItemCost is exactly 0. For example,
                            // a cost of 0 with a U_WhenZero of 3 writes 3, while a cost of 7
                            // writes 7.
                            cost.ATLMaterial = (decimal)(cd.U_ItemCost == 0 ? cd.U_WhenZero : cd.U_ItemCost);
                            // Only ML and MN details set the overhead columns. For other detail
                            // types ATLFixOH and ATLVarOH keep their current values and still
                            // enter ATLTotal.
                            if (cd.U_Type == "ML" || cd.U_Type == "MN")
                            {
                                cost.ATLFixOH = (decimal)cd.U_FixOHSubTotal;
                                cost.ATLVarOH = (decimal)cd.U_VarOHSubTotal;
                            }
                            // ATLResources is cleared here. CalculateATLResources runs later in
                            // Execute and adds onto this zero, so the two calls must stay in that
                            // order.
                            cost.ATLResources = decimal.Zero;
                            // This is an interim total. CalculateTC recomputes ATLTotal from the
                            // components afterwards.
                            cost.ATLTotal = cost.ATLMaterial + cost.ATLFixOH + cost.ATLVarOH + cost.ATLResources;
                        }
                    }
                }
                else
                {
                    // Without per-warehouse mode every used detail is processed, and each one
                    // writes every used rolled row whatever its warehouse.
                    var costingDetails = udo.CostingDetails.Where(cd => cd.DS_IsUsed);
                    foreach (var cd in costingDetails)
                    {
                        if (cd.U_Type != "ML" && cd.U_Type != "MN")
                        {
                            IItemCosting itemCosting = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ItemCosting);
                            if (!itemCosting.Get(rawMaterial.ItemCode, rawMaterial.RevisionCode, CostCategoryCode))
                            {
                                result.Add(new Error(30200005, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ItemCostingDataRetrievingError", rawMaterial.ItemCode, rawMaterial.RevisionCode, CostCategoryCode)));
                                return result;
                            }
                            // An empty warehouse code is passed to the compliance check, and all
                            // of the raw material's used rolled rows are summed below.
                            if (!itemCosting.CheckRollUpCompliance("")) break;
                            var rmCosts = itemCosting.RolledCostPrecision.Where(rm => rm.DS_IsUsed);
                            foreach (var rmCost in rmCosts)
                            {
                                var qty = (decimal)(rawMaterial.Quantity / BillOfMaterials.Quantity);
                                cd.U_ItemCost += (double)(qty * rmCost.TCTotal);
                                cd.Recalculate();
                            }
                        }
                        var cdc = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed);
                        foreach (var cost in cdc)
                        {
                            cost.ATLMaterial = (decimal)(cd.U_ItemCost == 0 ? cd.U_WhenZero : cd.U_ItemCost);
                            if (cd.U_Type == "ML" || cd.U_Type == "MN")
                            {
                                cost.ATLFixOH = (decimal)cd.U_FixOHSubTotal;
                                cost.ATLVarOH = (decimal)cd.U_VarOHSubTotal;
                            }
                            cost.ATLResources = decimal.Zero;
                            cost.ATLTotal = cost.ATLMaterial + cost.ATLFixOH + cost.ATLVarOH + cost.ATLResources;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds child bills' costs into the parent's LL columns. For each child bill with a
        /// positive quantity, it loads the child's costing and adds quantity ratio × each TC
        /// component of the child's matching rows. This is done for every used rolled row of the
        /// parent. A child with routings contributes only rows of its default routing and fails
        /// with 30200026 when it has none. A costing that cannot be loaded gives 30200008 or
        /// 30200010.
        /// </summary>
        private Result CalculateLL(IItemCosting udo)
        {
            var result = new Result();
            for (int i = 0; i < this.BillOfMaterials.Items.Count; i++)
            {
                // The exact-type check means only items whose runtime type is
                // SimpleBillOfMaterials count as child bills here.
                if (this.BillOfMaterials.Items[i].GetType() != typeof(SimpleBillOfMaterials)) continue;
                var semiGood = this.BillOfMaterials.Items[i] as SimpleBillOfMaterials;
                if (semiGood.Quantity <= 0 || Double.IsNaN(semiGood.Quantity)) continue;
                if (semiGood.Routings != null && semiGood.Routings.Count > 0)
                {
                    // The missing-default check runs before any row is touched, so the error
                    // returns with no LL value added for this child.
                    var defaultRouting = GetDefaultRoutingCode(semiGood);
                    if (String.IsNullOrEmpty(defaultRouting))
                    {
                        result.Add(new Error(30200026, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_SemiGoodDoesNotHaveADefaultRoutingForRollUpError", semiGood.ItemCode, semiGood.RevisionCode)));
                        return result;
                    }
                    if (IsItemCostManagedPerWarehouse)
                    {
                        // Here cd walks the parent's rolled-cost rows, not costing details. Each
                        // row accumulates the child's contribution.
                        var costingDetails = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed && this.Warehouses.Contains(rc.U_WhsCode));

                        foreach (var cd in costingDetails)
                        {
                            #region ML MN

                            // The child's costing is created and loaded again for each parent row.
                            IItemCosting itemCosting = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ItemCosting);
                            if (!itemCosting.Get(semiGood.ItemCode, semiGood.RevisionCode, CostCategoryCode))
                            {
                                result.Add(new Error(30200008, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ItemCostingDataRetrievingError", semiGood.ItemCode, semiGood.RevisionCode, CostCategoryCode)));
                                return result;
                            }
                            // When CheckRollUpCompliance fails, break skips the remaining parent
                            // rows for this child, and the outer loop moves on to the next item.
                            if (!itemCosting.CheckRollUpCompliance(semiGood.WarehouseCode)) break;
                            // The child's rows are filtered by the child item's WarehouseCode and
                            // default routing. Each parent row selected above receives the same
                            // sum.
                            var cdc = itemCosting.RolledCostPrecision.Where(sg => sg.DS_IsUsed && sg.U_RtgCode == defaultRouting && sg.U_WhsCode == semiGood.WarehouseCode);

                            foreach (var cost in cdc)
                            {
                                // For example, a child quantity of 3 in a bill of 6 gives 0.5, and
                                // a child TCMaterial of 8 adds 4 to LLMaterial. Resources and both
                                // overheads scale the same way.
                                var qty = (decimal)(semiGood.Quantity / BillOfMaterials.Quantity);
                                cd.LLMaterial += qty * cost.TCMaterial;
                                cd.LLResources += qty * cost.TCResources;
                                cd.LLFixOH += qty * cost.TCFixOH;
                                cd.LLVarOH += qty * cost.TCVarOH;
                            }

                            #endregion ML MN
                        }
                    }
                    else
                    {
                        // Without per-warehouse mode every used parent row gets the contribution.
                        var costingDetails = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed);

                        foreach (var cd in costingDetails)
                        {
                            #region ML MN

                            IItemCosting itemCosting = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ItemCosting);
                            if (!itemCosting.Get(semiGood.ItemCode, semiGood.RevisionCode, CostCategoryCode))
                            {
                                result.Add(new Error(30200008, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ItemCostingDataRetrievingError", semiGood.ItemCode, semiGood.RevisionCode, CostCategoryCode)));
                                return result;
                            }
                            if (!itemCosting.CheckRollUpCompliance("")) break;
                            // Without per-warehouse mode, every used child row on the default
                            // routing is added, in any warehouse.
                            var cdc = itemCosting.RolledCostPrecision.Where(sg => sg.DS_IsUsed && sg.U_RtgCode == defaultRouting);

                            foreach (var cost in cdc)
                            {
                                var qty = (decimal)(semiGood.Quantity / BillOfMaterials.Quantity);
                                cd.LLMaterial += qty * cost.TCMaterial;
                                cd.LLResources += qty * cost.TCResources;
                                cd.LLFixOH += qty * cost.TCFixOH;
                                cd.LLVarOH += qty * cost.TCVarOH;
                            }

                            #endregion ML MN
                        }
                    }
                }
                else
                {
                    // A child without routings contributes all of its used rows (limited to its
                    // own warehouse in per-warehouse mode) with no routing filter.
                    if (IsItemCostManagedPerWarehouse)
                    {
                        var costingDetails = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed && this.Warehouses.Contains(rc.U_WhsCode));

                        foreach (var cd in costingDetails)
                        {
                            IItemCosting itemCosting = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ItemCosting);
                            if (!itemCosting.Get(semiGood.ItemCode, semiGood.RevisionCode, CostCategoryCode))
                            {
                                result.Add(new Error(30200010, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ItemCostingDataRetrievingError", semiGood.ItemCode, semiGood.RevisionCode, CostCategoryCode)));
                                return result;
                            }

                            if (!itemCosting.CheckRollUpCompliance(semiGood.WarehouseCode)) break;

                            var cdc = itemCosting.RolledCostPrecision.Where(sg => sg.DS_IsUsed && sg.U_WhsCode == semiGood.WarehouseCode);

                            foreach (var cost in cdc)
                            {
                                var qty = (decimal)(semiGood.Quantity / BillOfMaterials.Quantity);
                                cd.LLMaterial += qty * cost.TCMaterial;
                                cd.LLResources += qty * cost.TCResources;
                                cd.LLFixOH += qty * cost.TCFixOH;
                                cd.LLVarOH += qty * cost.TCVarOH;
                            }
                        }
                    }
                    else
                    {
                        var costingDetails = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed);

                        foreach (var cd in costingDetails)
                        {
                            IItemCosting itemCosting = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ItemCosting);
                            if (!itemCosting.Get(semiGood.ItemCode, semiGood.RevisionCode, CostCategoryCode))
                            {
                                result.Add(new Error(30200010, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ItemCostingDataRetrievingError", semiGood.ItemCode, semiGood.RevisionCode, CostCategoryCode)));
                                return result;
                            }

                            if (!itemCosting.CheckRollUpCompliance("")) break;

                            // Every used row of the child is summed into each parent row.
                            var cdc = itemCosting.RolledCostPrecision.Where(sg => sg.DS_IsUsed);

                            foreach (var cost in cdc)
                            {
                                var qty = (decimal)(semiGood.Quantity / BillOfMaterials.Quantity);
                                cd.LLMaterial += qty * cost.TCMaterial;
                                cd.LLResources += qty * cost.TCResources;
                                cd.LLFixOH += qty * cost.TCFixOH;
                                cd.LLVarOH += qty * cost.TCVarOH;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Subtracts coproduct values from the CA columns. For each coproduct with a positive
        /// quantity, it finds the used coproduct lines on the costing with the same sequence and
        /// item code. It then subtracts quantity ratio × the line's item, resource and overhead
        /// costs from the rolled rows in that line's warehouse. CalculateTC adds the CA columns to
        /// ATL and LL, so these negative amounts lower the totals.
        /// </summary>
        private void CalculateCACoproducts(IItemCosting udo)
        {
            for (int i = 0; i < this.BillOfMaterials.Coproducts.Count; i++)
            {
                if (this.BillOfMaterials.Coproducts[i].GetType() != typeof(SimpleCoproduct)) continue;
                var coproduct = this.BillOfMaterials.Coproducts[i] as SimpleCoproduct;
                if (coproduct.Quantity <= 0 || Double.IsNaN(coproduct.Quantity)) continue;
                if (IsItemCostManagedPerWarehouse)
                {
                    // The warehouse test reads the bill coproduct's WarehouseCode, while the rows
                    // updated below are chosen by the matched line's U_WhsCode.
                    var costingDetails = udo.Coproducts.Where(cpr => cpr.DS_IsUsed && cpr.U_SequenceNo == coproduct.Sequence && cpr.U_ItemCode == coproduct.ItemCode && this.Warehouses.Contains(coproduct.WarehouseCode));

                    foreach (var cd in costingDetails)
                    {
                        var cdc = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed && rc.U_WhsCode == cd.U_WhsCode);

                        foreach (var cost in cdc)
                        {
                            var qty = (decimal)(coproduct.Quantity / BillOfMaterials.Quantity);
                            // For example, a coproduct quantity of 1 in a bill of 4 gives 0.25, so
                            // a line item cost of 20 lowers CAMaterial by 5. As elsewhere,
                            // U_WhenZero replaces an item cost of exactly 0.
                            cost.CAMaterial -= qty * (decimal)(cd.U_ItemCost == 0 ? cd.U_WhenZero : cd.U_ItemCost);
                            cost.CAResources -= qty * (decimal)cd.U_RscCost;
                            cost.CAFixOH -= qty * (decimal)cd.U_FixOH;
                            cost.CAVarOH -= qty * (decimal)cd.U_VarOH;
                        }
                    }
                }
                else
                {
                    var costingDetails = udo.Coproducts.Where(cpr => cpr.DS_IsUsed && cpr.U_SequenceNo == coproduct.Sequence && cpr.U_ItemCode == coproduct.ItemCode);

                    foreach (var cd in costingDetails)
                    {
                        // Without per-warehouse mode each matched line is subtracted from every
                        // used rolled row.
                        var cdc = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed);

                        foreach (var cost in cdc)
                        {
                            var qty = (decimal)(coproduct.Quantity / BillOfMaterials.Quantity);
                            cost.CAMaterial -= qty * (decimal)(cd.U_ItemCost == 0 ? cd.U_WhenZero : cd.U_ItemCost);
                            cost.CAResources -= qty * (decimal)cd.U_RscCost;
                            cost.CAFixOH -= qty * (decimal)cd.U_FixOH;
                            cost.CAVarOH -= qty * (decimal)cd.U_VarOH;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the coproduct rule to scrap: used scrap lines with the same sequence and item
        /// code are subtracted, scaled by quantity ratio, from the CA columns. Coproducts and scrap
        /// therefore accumulate into the same CA fields.
        /// </summary>
        private void CalculateCAScrap(IItemCosting udo)
        {
            for (int i = 0; i < this.BillOfMaterials.Scrap.Count; i++)
            {
                if (this.BillOfMaterials.Scrap[i].GetType() != typeof(SimpleScrap)) continue;
                var scrap = this.BillOfMaterials.Scrap[i] as SimpleScrap;
                if (scrap.Quantity <= 0 || Double.IsNaN(scrap.Quantity)) continue;
                if (IsItemCostManagedPerWarehouse)
                {
                    var costingDetails = udo.Scrap.Where(scr => scr.DS_IsUsed && scr.U_SequenceNo == scrap.Sequence && scr.U_ItemCode == scrap.ItemCode && this.Warehouses.Contains(scrap.WarehouseCode));

                    foreach (var cd in costingDetails)
                    {
                        var cdc = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed && rc.U_WhsCode == cd.U_WhsCode);

                        foreach (var cost in cdc)
                        {
                            // For example, 0.5 scrap in a bill of 10 gives 0.05, so a scrap line
                            // with an item cost of 40 takes 2 off CAMaterial.
                            var qty = (decimal)(scrap.Quantity / BillOfMaterials.Quantity);
                            cost.CAMaterial -= qty * (decimal)(cd.U_ItemCost == 0 ? cd.U_WhenZero : cd.U_ItemCost);
                            cost.CAResources -= qty * (decimal)cd.U_RscCost;
                            cost.CAFixOH -= qty * (decimal)cd.U_FixOH;
                            cost.CAVarOH -= qty * (decimal)cd.U_VarOH;
                        }
                    }
                }
                else
                {
                    var costingDetails = udo.Scrap.Where(scr => scr.DS_IsUsed && scr.U_SequenceNo == scrap.Sequence && scr.U_ItemCode == scrap.ItemCode);

                    foreach (var cd in costingDetails)
                    {
                        var cdc = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed);

                        foreach (var cost in cdc)
                        {
                            var qty = (decimal)(scrap.Quantity / BillOfMaterials.Quantity);
                            cost.CAMaterial -= qty * (decimal)(cd.U_ItemCost == 0 ? cd.U_WhenZero : cd.U_ItemCost);
                            cost.CAResources -= qty * (decimal)cd.U_RscCost;
                            cost.CAFixOH -= qty * (decimal)cd.U_FixOH;
                            cost.CAVarOH -= qty * (decimal)cd.U_VarOH;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds routing resource costs to the ATL resource and overhead columns. For every resource
        /// on every routing of the bill, it loads the resource's costing for the cost category. For
        /// each used rolled row of that routing it then adds hours × rate, and the two overhead
        /// subtotals, per unit of batch size. Each resource cost's U_CostType picks the time field:
        /// QT queue time, RT run time, ST setup time, TT stock time; any other type adds nothing. A
        /// missing resource costing returns 30200012.
        /// </summary>
        private Result CalculateATLResources(IItemCosting udo, bool useFinalGoodBatchSize = false, double finalGoodBatchSize = 1)
        {
            var result = new Result();

            // A bill with null Routings adds no resource costs and succeeds. An empty list behaves
            // the same because the loop simply does not run.
            if (this.BillOfMaterials.Routings == null) return result;

            foreach (var rtg in this.BillOfMaterials.Routings)
            {
                foreach (var r in rtg.Resources)
                {
                    if (IsItemCostManagedPerWarehouse)
                    {
                        var costingDetails = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed && rc.U_RtgCode == rtg.RoutingCode && this.Warehouses.Contains(rc.U_WhsCode));

                        foreach (var cd in costingDetails)
                        {
                            // The resource costing is loaded once per matching row and resource.
                            IResourceCosting resourceCosting = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ResourceCosting);
                            if (!resourceCosting.Get(r.ResourceCode, CostCategoryCode))
                            {
                                result.Add(new Error(30200012, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ResourceCostingDataRetrievingError", r.ResourceCode, CostCategoryCode)));
                                return result;
                            }

                            // A document batch size of 0 becomes 1 so the divisions below have a
                            // divisor. When useFinalGoodBatchSize is set, the final-good batch
                            // size replaces it.
                            var udoBS = udo.DS_BatchSize == 0 ? 1 : udo.DS_BatchSize;
                            if (useFinalGoodBatchSize)
                            {
                                udoBS = finalGoodBatchSize;
                            }

                            // Unless the resource ignores yield, the batch size is scaled by 100 /
                            // Yield. For example, a batch of 10 at yield 80 becomes 12.5. A yield
                            // of 0 gives infinity, and a divisor of 0 (from a final-good batch
                            // size of 0) makes the decimal division throw; either way Execute
                            // reports 30200023.
                            if (!r.IgnoreYield)
                            {
                                udoBS = (useFinalGoodBatchSize ? finalGoodBatchSize : (udo.DS_BatchSize == 0 ? 1 : udo.DS_BatchSize)) * 100 / BillOfMaterials.Yield;
                            }

                            foreach (var resourceCost in resourceCosting.Costs)
                            {
                                if (r.HasCycles)
                                {
                                    // Counts the fewest cycles whose total capacity covers the
                                    // batch, with a minimum of 1. For example, capacity 5 and
                                    // batch 12.5 step through 5, 10 and 15, giving 3 cycles. The
                                    // loop needs a positive CycleCapacity whenever the batch is
                                    // larger, otherwise it does not end.
                                    double currentCycle = r.CycleCapacity;
                                    uint numberOfCycles = 1;
                                    while (currentCycle < udoBS)
                                    {
                                        currentCycle += r.CycleCapacity;
                                        numberOfCycles++;
                                    }
                                    // Only the RT cost type uses numberOfCycles. Queue, setup and
                                    // stock times are charged once per batch.
                                    switch (resourceCost.U_CostType)
                                    {
                                        case "QT":
                                            // For example, 2 queue hours at rate 30 with batch
                                            // size 10 adds 6 to ATLResources. The overhead
                                            // subtotals scale the same way.
                                            cd.ATLResources += (decimal)(r.QueueTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                            cd.ATLFixOH += (decimal)((r.QueueTimeInHours) * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                            cd.ATLVarOH += (decimal)((r.QueueTimeInHours) * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                            break;

                                        case "RT":
                                            // With cycles, all three RunRate groups compute run
                                            // hours × rate × cycles / batch size. For example, 0.5
                                            // h × 40 × 3 cycles / 12.5 gives 4.8. A RunRate
                                            // outside these groups adds nothing.
                                            switch (r.RunRate)
                                            {
                                                case RateType.FixedSeconds:
                                                case RateType.FixedMinutes:
                                                case RateType.FixedHours:
                                                    {
                                                        cd.ATLResources += (decimal)(r.RunTimeInHours * resourceCost.U_HourRate * numberOfCycles) / (decimal)udoBS;
                                                        cd.ATLFixOH += (decimal)(r.RunTimeInHours * resourceCost.U_FixOHSubTotal * numberOfCycles) / (decimal)udoBS;
                                                        cd.ATLVarOH += (decimal)(r.RunTimeInHours * resourceCost.U_VarOHSubTotal * numberOfCycles) / (decimal)udoBS;
                                                    }
                                                    break;

                                                case RateType.SecondsPerPiece:
                                                case RateType.MinutesPerPiece:
                                                case RateType.HoursPerPiece:
                                                    {
                                                        cd.ATLResources += (decimal)((r.RunTimeInHours * resourceCost.U_HourRate * numberOfCycles)) / (decimal)udoBS;
                                                        cd.ATLFixOH += (decimal)((r.RunTimeInHours * resourceCost.U_FixOHSubTotal * numberOfCycles)) / (decimal)udoBS;
                                                        cd.ATLVarOH += (decimal)((r.RunTimeInHours * resourceCost.U_VarOHSubTotal * numberOfCycles)) / (decimal)udoBS;
                                                    }
                                                    break;

                                                case RateType.PiecesPerSecond:
                                                case RateType.PiecesPerMinute:
                                                case RateType.PiecesPerHour:
                                                    {
                                                        cd.ATLResources += (decimal)(r.RunTimeInHours * resourceCost.U_HourRate * numberOfCycles) / (decimal)udoBS;
                                                        cd.ATLFixOH += (decimal)(r.RunTimeInHours * resourceCost.U_FixOHSubTotal * numberOfCycles) / (decimal)udoBS;
                                                        cd.ATLVarOH += (decimal)(r.RunTimeInHours * resourceCost.U_VarOHSubTotal * numberOfCycles) / (decimal)udoBS;
                                                    }
                                                    break;
                                            }
                                            break;

                                        case "ST":
                                            cd.ATLResources += (decimal)(r.SetupTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                            cd.ATLFixOH += (decimal)(r.SetupTimeInHours * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                            cd.ATLVarOH += (decimal)(r.SetupTimeInHours * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                            break;

                                        case "TT":
                                            cd.ATLResources += (decimal)(r.StockTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                            cd.ATLFixOH += (decimal)(r.StockTimeInHours * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                            cd.ATLVarOH += (decimal)(r.StockTimeInHours * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                            break;
                                    }
                                }
                                else
                                {
                                    switch (resourceCost.U_CostType)
                                    {
                                        case "QT":
                                            // Without cycles, queue time is charged per batch in
                                            // the same way as in the cycle branch.
                                            cd.ATLResources += (decimal)(r.QueueTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                            cd.ATLFixOH += (decimal)((r.QueueTimeInHours) * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                            cd.ATLVarOH += (decimal)((r.QueueTimeInHours) * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                            break;

                                        case "RT":
                                            // Without cycles only the Fixed rates are divided by
                                            // batch size. Per-piece and pieces-per rates add run
                                            // hours × rate directly, as a per-unit cost.
                                            switch (r.RunRate)
                                            {
                                                case RateType.FixedSeconds:
                                                case RateType.FixedMinutes:
                                                case RateType.FixedHours:
                                                    {
                                                        cd.ATLResources += (decimal)(r.RunTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                                        cd.ATLFixOH += (decimal)(r.RunTimeInHours * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                                        cd.ATLVarOH += (decimal)(r.RunTimeInHours * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                                    }
                                                    break;

                                                case RateType.SecondsPerPiece:
                                                case RateType.MinutesPerPiece:
                                                case RateType.HoursPerPiece:
                                                    {
                                                        // For example, 0.1 run hours at rate 50 adds 5 to
                                                        // ATLResources whatever the batch size.
                                                        cd.ATLResources += (decimal)r.RunTimeInHours * (decimal)resourceCost.U_HourRate;
                                                        cd.ATLFixOH += (decimal)r.RunTimeInHours * (decimal)resourceCost.U_FixOHSubTotal;
                                                        cd.ATLVarOH += (decimal)r.RunTimeInHours * (decimal)resourceCost.U_VarOHSubTotal;
                                                    }
                                                    break;

                                                case RateType.PiecesPerSecond:
                                                case RateType.PiecesPerMinute:
                                                case RateType.PiecesPerHour:
                                                    {
                                                        cd.ATLResources += (decimal)r.RunTimeInHours * (decimal)resourceCost.U_HourRate;
                                                        cd.ATLFixOH += (decimal)r.RunTimeInHours * (decimal)resourceCost.U_FixOHSubTotal;
                                                        cd.ATLVarOH += (decimal)r.RunTimeInHours * (decimal)resourceCost.U_VarOHSubTotal;
                                                    }
                                                    break;
                                            }
                                            break;

                                        case "ST":
                                            cd.ATLResources += (decimal)(r.SetupTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                            cd.ATLFixOH += (decimal)(r.SetupTimeInHours * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                            cd.ATLVarOH += (decimal)(r.SetupTimeInHours * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                            break;

                                        case "TT":
                                            cd.ATLResources += (decimal)(r.StockTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                            cd.ATLFixOH += (decimal)(r.StockTimeInHours * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                            cd.ATLVarOH += (decimal)(r.StockTimeInHours * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without per-warehouse mode, the resource costs go to every used row of
                        // the routing in any warehouse.
                        var costingDetails = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed && rc.U_RtgCode == rtg.RoutingCode);

                        foreach (var cd in costingDetails)
                        {
                            IResourceCosting resourceCosting = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ResourceCosting);
                            if (!resourceCosting.Get(r.ResourceCode, CostCategoryCode))
                            {
                                result.Add(new Error(30200012, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ResourceCostingDataRetrievingError", r.ResourceCode, CostCategoryCode)));
                                return result;
                            }

                            // Batch size follows the same rules as the per-warehouse branch: 0
                            // becomes 1, the final-good size overrides when set, and yield scaling
                            // applies unless IgnoreYield is set.
                            var udoBS = udo.DS_BatchSize == 0 ? 1 : udo.DS_BatchSize;
                            if (useFinalGoodBatchSize)
                            {
                                udoBS = finalGoodBatchSize;
                            }

                            if (!r.IgnoreYield)
                            {
                                udoBS = (useFinalGoodBatchSize ? finalGoodBatchSize : (udo.DS_BatchSize == 0 ? 1 : udo.DS_BatchSize)) * 100 / BillOfMaterials.Yield;
                            }

                            foreach (var resourceCost in resourceCosting.Costs)
                            {
                                // Counts cycles the same way as the per-warehouse branch: the
                                // smallest count whose total capacity reaches the batch size.
                                if (r.HasCycles)
                                {
                                    double currentCycle = r.CycleCapacity;
                                    uint numberOfCycles = 1;
                                    while (currentCycle < udoBS)
                                    {
                                        currentCycle += r.CycleCapacity;
                                        numberOfCycles++;
                                    }

                                    switch (resourceCost.U_CostType)
                                    {
                                        case "QT":
                                            cd.ATLResources += (decimal)(r.QueueTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                            cd.ATLFixOH += (decimal)((r.QueueTimeInHours) * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                            cd.ATLVarOH += (decimal)((r.QueueTimeInHours) * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                            break;

                                        case "RT":
                                            switch (r.RunRate)
                                            {
                                                case RateType.FixedSeconds:
                                                case RateType.FixedMinutes:
                                                case RateType.FixedHours:
                                                    {
                                                        cd.ATLResources += (decimal)((r.RunTimeInHours * resourceCost.U_HourRate * numberOfCycles)) / (decimal)udoBS;
                                                        cd.ATLFixOH += (decimal)((r.RunTimeInHours * resourceCost.U_FixOHSubTotal * numberOfCycles)) / (decimal)udoBS;
                                                        cd.ATLVarOH += (decimal)((r.RunTimeInHours * resourceCost.U_VarOHSubTotal * numberOfCycles)) / (decimal)udoBS;
                                                    }
                                                    break;

                                                case RateType.SecondsPerPiece:
                                                case RateType.MinutesPerPiece:
                                                case RateType.HoursPerPiece:
                                                    {
                                                        cd.ATLResources += (decimal)((r.RunTimeInHours * resourceCost.U_HourRate * numberOfCycles)) / (decimal)udoBS;
                                                        cd.ATLFixOH += (decimal)((r.RunTimeInHours * resourceCost.U_FixOHSubTotal * numberOfCycles)) / (decimal)udoBS;
                                                        cd.ATLVarOH += (decimal)((r.RunTimeInHours * resourceCost.U_VarOHSubTotal * numberOfCycles)) / (decimal)udoBS;
                                                    }
                                                    break;

                                                case RateType.PiecesPerSecond:
                                                case RateType.PiecesPerMinute:
                                                case RateType.PiecesPerHour:
                                                    {
                                                        cd.ATLResources += (decimal)(r.RunTimeInHours * resourceCost.U_HourRate * numberOfCycles) / (decimal)udoBS;
                                                        cd.ATLFixOH += (decimal)(r.RunTimeInHours * resourceCost.U_FixOHSubTotal * numberOfCycles) / (decimal)udoBS;
                                                        cd.ATLVarOH += (decimal)(r.RunTimeInHours * resourceCost.U_VarOHSubTotal * numberOfCycles) / (decimal)udoBS;
                                                    }
                                                    break;
                                            }
                                            break;

                                        case "ST":
                                            cd.ATLResources += (decimal)(r.SetupTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                            cd.ATLFixOH += (decimal)(r.SetupTimeInHours * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                            cd.ATLVarOH += (decimal)(r.SetupTimeInHours * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                            break;

                                        case "TT":
                                            cd.ATLResources += (decimal)(r.StockTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                            cd.ATLFixOH += (decimal)(r.StockTimeInHours * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                            cd.ATLVarOH += (decimal)(r.StockTimeInHours * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                            break;
                                    }
                                }
                                else
                                {
                                    switch (resourceCost.U_CostType)
                                    {
                                        case "QT":
                                            cd.ATLResources += (decimal)(r.QueueTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                            cd.ATLFixOH += (decimal)((r.QueueTimeInHours) * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                            cd.ATLVarOH += (decimal)((r.QueueTimeInHours) * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                            break;

                                        case "RT":
                                            // Without cycles, only the Fixed run rates divide by
                                            // batch size here too.
                                            switch (r.RunRate)
                                            {
                                                case RateType.FixedSeconds:
                                                case RateType.FixedMinutes:
                                                case RateType.FixedHours:
                                                    {
                                                        cd.ATLResources += (decimal)(r.RunTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                                        cd.ATLFixOH += (decimal)(r.RunTimeInHours * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                                        cd.ATLVarOH += (decimal)(r.RunTimeInHours * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                                    }
                                                    break;

                                                case RateType.SecondsPerPiece:
                                                case RateType.MinutesPerPiece:
                                                case RateType.HoursPerPiece:
                                                    {
                                                        cd.ATLResources += (decimal)r.RunTimeInHours * (decimal)resourceCost.U_HourRate;
                                                        cd.ATLFixOH += (decimal)r.RunTimeInHours * (decimal)resourceCost.U_FixOHSubTotal;
                                                        cd.ATLVarOH += (decimal)r.RunTimeInHours * (decimal)resourceCost.U_VarOHSubTotal;
                                                    }
                                                    break;

                                                case RateType.PiecesPerSecond:
                                                case RateType.PiecesPerMinute:
                                                case RateType.PiecesPerHour:
                                                    {
                                                        cd.ATLResources += (decimal)r.RunTimeInHours * (decimal)resourceCost.U_HourRate;
                                                        cd.ATLFixOH += (decimal)r.RunTimeInHours * (decimal)resourceCost.U_FixOHSubTotal;
                                                        cd.ATLVarOH += (decimal)r.RunTimeInHours * (decimal)resourceCost.U_VarOHSubTotal;
                                                    }
                                                    break;
                                            }
                                            break;

                                        case "ST":
                                            cd.ATLResources += (decimal)(r.SetupTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                            cd.ATLFixOH += (decimal)(r.SetupTimeInHours * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                            cd.ATLVarOH += (decimal)(r.SetupTimeInHours * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                            break;

                                        case "TT":
                                            cd.ATLResources += (decimal)(r.StockTimeInHours * resourceCost.U_HourRate) / (decimal)udoBS;
                                            cd.ATLFixOH += (decimal)(r.StockTimeInHours * resourceCost.U_FixOHSubTotal) / (decimal)udoBS;
                                            cd.ATLVarOH += (decimal)(r.StockTimeInHours * resourceCost.U_VarOHSubTotal) / (decimal)udoBS;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Rewrites rolled rows from the costing details directly. For each used detail that is not
        /// AC or AN, the matching rows are neutralized and ATLMaterial is set from the detail, with
        /// overheads for ML and MN details. It runs after the resource step in Execute and writes
        /// by assignment, so when several details share a warehouse, the last one processed decides
        /// the row.
        /// </summary>
        private void CalculateATLManual(IItemCosting udo)
        {
            // AC and AN details are left out here because RecalculateCostingDetails later fills
            // them from the rolled totals instead.
            var costingDetails = udo.CostingDetails.Where(cd => cd.DS_IsUsed && cd.U_Type != "AC" && cd.U_Type != "AN");
            if (IsItemCostManagedPerWarehouse)
            {
                foreach (var cd in costingDetails)
                {
                    var cdc = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed && rc.U_WhsCode == cd.U_WhsCode);
                    foreach (var cost in cdc)
                    {
                        // Neutralize runs on each row before the detail's values are written, so
                        // each detail starts from the row as Neutralize leaves it.
                        cost.Neutralize();
                        // U_WhenZero replaces an item cost of exactly 0, as in CalculateATL.
                        cost.ATLMaterial = (decimal)(cd.U_ItemCost == 0 ? cd.U_WhenZero : cd.U_ItemCost);
                        if (cd.U_Type == "ML" || cd.U_Type == "MN")
                        {
                            cost.ATLFixOH = (decimal)cd.U_FixOHSubTotal;
                            cost.ATLVarOH = (decimal)cd.U_VarOHSubTotal;
                        }
                    }
                }
            }
            else
            {
                foreach (var cd in costingDetails)
                {
                    // Without per-warehouse mode every used rolled row is neutralized and
                    // rewritten once per detail.
                    var cdc = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed);
                    foreach (var cost in cdc)
                    {
                        cost.Neutralize();
                        cost.ATLMaterial = (decimal)(cd.U_ItemCost == 0 ? cd.U_WhenZero : cd.U_ItemCost);
                        if (cd.U_Type == "ML" || cd.U_Type == "MN")
                        {
                            cost.ATLFixOH = (decimal)cd.U_FixOHSubTotal;
                            cost.ATLVarOH = (decimal)cd.U_VarOHSubTotal;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums each rolled row's columns. TC components are ATL + LL + CA, each group total is the
        /// sum of its four components, and TCTotal is the sum of the TC components. For example,
        /// ATLMaterial 10, LLMaterial 4 and CAMaterial −5 give a TCMaterial of 9. Every row is
        /// processed, including unused ones.
        /// </summary>
        private Result CalculateTC(IItemCosting udo)
        {
            var result = new Result();
            foreach (var cc in udo.RolledCostPrecision)
            {
                cc.TCMaterial = cc.ATLMaterial + cc.LLMaterial + cc.CAMaterial;
                cc.TCResources = cc.ATLResources + cc.LLResources + cc.CAResources;
                cc.TCFixOH = cc.ATLFixOH + cc.LLFixOH + cc.CAFixOH;
                cc.TCVarOH = cc.ATLVarOH + cc.LLVarOH + cc.CAVarOH;

                cc.ATLTotal = cc.ATLMaterial + cc.ATLResources + cc.ATLFixOH + cc.ATLVarOH;
                cc.LLTotal = cc.LLMaterial + cc.LLResources + cc.LLFixOH + cc.LLVarOH;
                cc.CATotal = cc.CAMaterial + cc.CAResources + cc.CAFixOH + cc.CAVarOH;

                cc.TCTotal = cc.TCMaterial + cc.TCResources + cc.TCFixOH + cc.TCVarOH;

                // A negative TCTotal is set to 0 and error 30200024 is added, but the loop
                // continues so every row is still summed. The components keep their computed
                // values, and Execute stops before saving because the result has an error.
                if (cc.TCTotal < 0)
                {
                    cc.TCTotal = 0;
                    result.Add(new Error(30200024, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_TCTotalIsLowerThan0Error", udo.U_ItemCode, udo.U_RevCode, udo.U_CostCategoryCode)));
                }
            }

            return result;
        }

        /// <summary>
        /// Feeds the rolled totals back into the used AC and AN costing details. Each one takes
        /// DS_TCTotal from the first used row that matches its warehouse (in per-warehouse mode)
        /// and the default routing (when the bill has routings) as its U_ItemCost, and is then
        /// recalculated. Its fixed and variable overhead subtotals are then added onto that row's
        /// ATL and TC columns. It must run after CalculateTC, because these additions are not
        /// summed again.
        /// </summary>
        private Result RecalculateCostingDetails(IItemCosting udo)
        {
            var result = new Result();

            var costingDetails = udo.CostingDetails.Where(cd => cd.DS_IsUsed && (cd.U_Type == "AC" || cd.U_Type == "AN"));

            // When the bill has routings, only rows on its default routing qualify. A missing
            // default returns 30200026 before any detail changes.
            if (this.BillOfMaterials.Routings != null && this.BillOfMaterials.Routings.Count > 0)
            {
                var defaultRouting = GetDefaultRoutingCode(this.BillOfMaterials);
                if (String.IsNullOrEmpty(defaultRouting))
                {
                    result.Add(new Error(30200026, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_SemiGoodDoesNotHaveADefaultRoutingForRollUpError", this.BillOfMaterials.ItemCode, this.BillOfMaterials.RevisionCode)));
                    return result;
                }
                if (IsItemCostManagedPerWarehouse)
                {
                    foreach (var cd in costingDetails)
                    {
                        // Only the first matching row is used. A detail with no matching row keeps
                        // its current U_ItemCost.
                        var cost = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed && rc.U_WhsCode == cd.U_WhsCode && rc.U_RtgCode == defaultRouting).FirstOrDefault();

                        if (cost != null)
                        {
                            cd.U_ItemCost = cost.DS_TCTotal;
                            cd.Recalculate();

                            // Convert.ToDecimal turns the double subtotals into decimals and
                            // throws for NaN or out-of-range values, which Execute reports as
                            // 30200023.
                            var fixOHSubtotal = Convert.ToDecimal(cd.U_FixOHSubTotal);
                            var varOHSubtotal = Convert.ToDecimal(cd.U_VarOHSubTotal);

                            cost.ATLFixOH += fixOHSubtotal;
                            cost.ATLVarOH += varOHSubtotal;
                            // The totals rise by the same amounts as their components, so ATLTotal
                            // and TCTotal stay equal to the sum of their parts.
                            cost.ATLTotal += fixOHSubtotal + varOHSubtotal;

                            cost.TCFixOH += fixOHSubtotal;
                            cost.TCVarOH += varOHSubtotal;
                            cost.TCTotal += fixOHSubtotal + varOHSubtotal;
                        }
                    }
                }
                else
                {
                    foreach (var cd in costingDetails)
                    {
                        // Without per-warehouse mode, every AC/AN detail reads the same first row
                        // on the default routing and adds its overheads onto that row.
                        var cost = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed && rc.U_RtgCode == defaultRouting).FirstOrDefault();

                        if (cost != null)
                        {
                            cd.U_ItemCost = cost.DS_TCTotal;
                            cd.Recalculate();

                            var fixOHSubtotal = Convert.ToDecimal(cd.U_FixOHSubTotal);
                            var varOHSubtotal = Convert.ToDecimal(cd.U_VarOHSubTotal);

                            cost.ATLFixOH += fixOHSubtotal;
                            cost.ATLVarOH += varOHSubtotal;
                            cost.ATLTotal += fixOHSubtotal + varOHSubtotal;

                            cost.TCFixOH += fixOHSubtotal;
                            cost.TCVarOH += varOHSubtotal;
                            cost.TCTotal += fixOHSubtotal + varOHSubtotal;
                        }
                    }
                }
            }
            else
            {
                if (IsItemCostManagedPerWarehouse)
                {
                    foreach (var cd in costingDetails)
                    {
                        // A bill without routings matches rows by warehouse only.
                        var cost = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed && rc.U_WhsCode == cd.U_WhsCode).FirstOrDefault();

                        if (cost != null)
                        {
                            cd.U_ItemCost = cost.DS_TCTotal;
                            cd.Recalculate();

                            var fixOHSubtotal = Convert.ToDecimal(cd.U_FixOHSubTotal);
                            var varOHSubtotal = Convert.ToDecimal(cd.U_VarOHSubTotal);

                            cost.ATLFixOH += fixOHSubtotal;
                            cost.ATLVarOH += varOHSubtotal;
                            cost.ATLTotal += fixOHSubtotal + varOHSubtotal;

                            cost.TCFixOH += fixOHSubtotal;
                            cost.TCVarOH += varOHSubtotal;
                            cost.TCTotal += fixOHSubtotal + varOHSubtotal;
                        }
                    }
                }
                else
                {
                    foreach (var cd in costingDetails)
                    {
                        // With neither routings nor per-warehouse mode, every AC/AN detail uses
                        // the first used row.
                        var cost = udo.RolledCostPrecision.Where(rc => rc.DS_IsUsed).FirstOrDefault();

                        if (cost != null)
                        {
                            cd.U_ItemCost = cost.DS_TCTotal;
                            cd.Recalculate();

                            var fixOHSubtotal = Convert.ToDecimal(cd.U_FixOHSubTotal);
                            var varOHSubtotal = Convert.ToDecimal(cd.U_VarOHSubTotal);

                            cost.ATLFixOH += fixOHSubtotal;
                            cost.ATLVarOH += varOHSubtotal;
                            cost.ATLTotal += fixOHSubtotal + varOHSubtotal;

                            cost.TCFixOH += fixOHSubtotal;
                            cost.TCVarOH += varOHSubtotal;
                            cost.TCTotal += fixOHSubtotal + varOHSubtotal;
                        }
                    }
                }
            }
            return result;
        }

        #endregion Private methods

        #region Public methods

        /// <summary>
        /// Runs the whole roll-up and returns a Result that carries every error collected on the
        /// way. recalculate calls the bill's Recalculate with 1 first. update controls whether the
        /// parent costing is saved. data supplies a costing to use instead of loading one.
        /// deepRollUp rolls child bills up first. The two batch-size arguments are passed to the
        /// resource step and to child executors. Exceptions are caught and returned as error
        /// 30200023.
        /// </summary>
        public Result Execute(bool recalculate, bool update = true, IItemCosting data = null, bool deepRollUp = false, bool useFinalGoodBatchSize = false, double finalGoodBatchSize = 1)
        {
            var result = new Result();
            try
            {
                #region Checks

                // Both checks run before anything is changed or saved.
                if (BillOfMaterials == null)
                {
                    result.Add(new Error(30200014, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_InvalidBillOfMaterialsDataError")));
                    return result;
                }

                if (IsItemCostManagedPerWarehouse && Warehouses == null)
                {
                    result.Add(new Error(30200015, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_InvalidWarehouseDataError")));
                    return result;
                }

                #endregion Checks

                #region Recalculate from master qty

                if (recalculate)
                {
                    // Quantities read by every later step come from the bill after this call.
                    // Child bills get the same Recalculate(1) before their own roll-up.
                    BillOfMaterials.Recalculate(1);
                }

                #endregion Recalculate from master qty

                #region Deep roll up

                // Child bills and raw materials are handled in item order, and the first failure
                // returns immediately. Anything already saved for earlier items stays saved.
                for (int i = 0; i < this.BillOfMaterials.Items.Count; i++)
                {
                    if (deepRollUp && this.BillOfMaterials.Items[i].GetType() == typeof(SimpleBillOfMaterials))
                    {
                        var semiGood = this.BillOfMaterials.Items[i] as SimpleBillOfMaterials;
                        if (semiGood.Quantity <= 0 || Double.IsNaN(semiGood.Quantity)) continue;
                        // The child's quantity is kept so it can be restored after its roll-up.
                        // For example, a child at 3 is recalculated with 1, rolled up, then
                        // recalculated with 3 again, so CalculateLL sees 3.
                        double tmpQty = semiGood.Quantity;
                        semiGood.Recalculate(1);
                        // The child executor shares this executor's token, category and warehouse
                        // settings, so recursion goes as deep as the bills are nested.
                        var subExecutor = new CostRollUpExecutor(this.Token, semiGood, CostCategoryCode, IsItemCostManagedPerWarehouse, Warehouses);

                        // The child runs without recalculation because Recalculate(1) was just
                        // applied. It loads its own costing and always saves it, whatever this
                        // call's update flag is.
                        var tmp = subExecutor.Execute(false, true, null, deepRollUp, useFinalGoodBatchSize, finalGoodBatchSize);
                        if (!tmp.Success)
                        {
                            result.Errors.AddRange(tmp.Errors);
                            result.Add(new Error(30200016, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_BillOfMaterialsRollUpError", semiGood.ItemCode, semiGood.RevisionCode, CostCategoryCode)));
                            return result;
                        }
                        // On a child failure the method returns before this line, so the child
                        // bill is left recalculated with 1.
                        semiGood.Recalculate(tmpQty);
                    }
                    // Raw materials are rolled up and saved whether or not deepRollUp is set and
                    // whatever update says.
                    if (this.BillOfMaterials.Items[i].GetType() == typeof(SimpleRawMaterial))
                    {
                        var rawMaterial = this.BillOfMaterials.Items[i] as SimpleRawMaterial;
                        if (rawMaterial.Quantity <= 0 || Double.IsNaN(rawMaterial.Quantity)) continue;
                        var tmp = RollUp(rawMaterial);
                        if (!tmp.Success)
                        {
                            result.Errors.AddRange(tmp.Errors);
                            result.Add(new Error(30200017, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_RawMaterialRollUpError", rawMaterial.ItemCode, rawMaterial.RevisionCode, CostCategoryCode)));
                            return result;
                        }
                    }
                }

                #endregion Deep roll up

                #region Get costings

                // A document is created even when data is supplied, and then the supplied object
                // replaces it. A supplied document is used as-is, without Get.
                this.CostingData = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ItemCosting);
                if (data != null)
                {
                    this.CostingData = data;
                }
                else
                {
                    if (!this.CostingData.Get(this.BillOfMaterials.ItemCode, this.BillOfMaterials.RevisionCode, CostCategoryCode))
                    {
                        result.Add(new Error(30200018, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ItemCostingDataRetrievingError", this.BillOfMaterials.ItemCode, this.BillOfMaterials.RevisionCode, CostCategoryCode)));
                        return result;
                    }
                }

                #endregion Get costings

                #region Initialize

                // Initialize must run before any Calculate step because later steps accumulate
                // onto the rolled rows.
                Initialize(this.CostingData);

                // Records the batch size used for costing: the final-good size when requested,
                // otherwise DS_BatchSize. A DS_BatchSize of 0 is stored as 0 here, while
                // CalculateATLResources divides by 1 in that case.
                if (useFinalGoodBatchSize)
                {
                    this.CostingData.U_OptCostBatchSize = finalGoodBatchSize;
                }
                else
                {
                    this.CostingData.U_OptCostBatchSize = this.CostingData.DS_BatchSize;
                }

                #endregion Initialize

                #region ATL

                // ATL runs first. It sets ATLResources to zero on the rows it writes, so the
                // resource step must come after it.
                var tmpResult = CalculateATL(this.CostingData);

                if (!tmpResult.Success)
                {
                    result.Errors.AddRange(tmpResult.Errors);
                    result.Add(new Error(30200019, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ATLCalculationError", BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, CostCategoryCode)));
                    return result;
                }

                #endregion ATL

                #region LL

                tmpResult = CalculateLL(this.CostingData);

                if (!tmpResult.Success)
                {
                    result.Errors.AddRange(tmpResult.Errors);
                    result.Add(new Error(30200020, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_LLCalculationError", BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, CostCategoryCode)));
                    return result;
                }

                #endregion LL

                #region CA

                // The CA steps return nothing, so they add no errors. Unexpected failures surface
                // only as exceptions.
                CalculateCACoproducts(this.CostingData);
                CalculateCAScrap(this.CostingData);

                #endregion CA

                #region Operations

                // The resource step receives the same batch-size options that were recorded in
                // U_OptCostBatchSize above.
                tmpResult = CalculateATLResources(this.CostingData, useFinalGoodBatchSize, finalGoodBatchSize);

                if (!tmpResult.Success)
                {
                    result.Errors.AddRange(tmpResult.Errors);
                    result.Add(new Error(30200021, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ATLResourcesCalculationError", BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, CostCategoryCode)));
                    return result;
                }

                #endregion Operations

                #region Final costs -> ATL, LL, CA columns fulfillment

                // The manual overwrite runs after every accumulation step and before TC, so its
                // values enter the totals.
                CalculateATLManual(this.CostingData);
                tmpResult = CalculateTC(this.CostingData);

                if (!tmpResult.Success)
                {
                    result.Errors.AddRange(tmpResult.Errors);
                    result.Add(new Error(30200025, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_TCCalculationError", BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, CostCategoryCode)));
                    return result;
                }

                // The AC/AN feedback needs the totals from CalculateTC, so it has to follow it.
                tmpResult = RecalculateCostingDetails(this.CostingData);
                if (!tmpResult.Success)
                {
                    result.Errors.AddRange(tmpResult.Errors);
                    result.Add(new Error(30200027, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_CostingDetailsRecalculationError", BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, CostCategoryCode)));
                    return result;
                }

                #endregion Final costs -> ATL, LL, CA columns fulfillment

                #region Update UDO

                // With update false the filled costing stays in memory and is available through
                // RolledData. Child bills and raw materials were saved earlier regardless.
                if (update)
                {
                    if (this.CostingData.Update() != 0)
                    {
                        result.Add(new Error(30200022, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_ItemCostingDataUpdatingError", BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, CostCategoryCode)));
                        return result;
                    }
                }

                #endregion Update UDO
            }
            catch (Exception exception)
            {
                // Any exception thrown after the input checks, from a calculation step or from a
                // save, ends up here. The message is registered and added as error 30200023, and
                // the parent costing is not saved by this call.
                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_RollUpException", BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, CostCategoryCode, exception.Message), true, exception);
                result.Add(new Error(30200023, Translation.GetTranslatedMessage("CT_PF_RollUpExecutor_RollUpException", BillOfMaterials.ItemCode, BillOfMaterials.RevisionCode, CostCategoryCode, exception.Message)));
            }
            // A run that added no errors returns an empty Result.
            return result;
        }

        #endregion Public methods
    }
}
