/*
 * Rolls item costing data from one cost category into another for every revision of one item, and
 * can also update stock prices and copy resource costing. Execute validates the request. Then, for
 * each revision, it loads a source and a destination item costing document, copies costing detail,
 * coproduct, scrap, rolled cost and overhead rows into the destination in memory, and saves it.
 * When the company uses continuous inventory, the item is valued at standard cost, the target
 * category is "000" and the revision is the default, it then writes the rolled total cost into
 * item prices, either through a revaluator or directly on the item master. The per-warehouse cost
 * setting, read through CostingTools at each check, decides whether rows are matched and filtered
 * by warehouse code against the Warehouses list. Every step reports failure through a Result, and
 * Execute stops at the first failing step, leaving any revisions already saved in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Costing.Data;
using CylaLia.ProcessForce.API.Costing.Revaluators;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.Costing;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Costing.Executors
{
    /// <summary>
    /// Holds one roll-over request (the item, the warehouses, and the source and target cost
    /// categories) together with the connection token. Set the properties, or use the full
    /// constructor, before calling Execute.
    /// </summary>
    public class CostRollOverExecutor
    {
        /// <summary>
        /// Connection token passed to every query, document factory and company lookup, so the
        /// executor works against whichever company this token identifies.
        /// </summary>
        internal string Token;
        /// <summary>
        /// Reads the company-wide setting that says whether item cost is managed per warehouse. The
        /// instance methods call it again at each branch instead of keeping one value, so each
        /// branch acts on the value read at that moment.
        /// </summary>
        [Log("extreeme")]
        public static bool GetIsItemCostManagedPerWarehouse(string Token)
        {
            return CostingTools.GetItemCostWarehouseManagementState(Token);
        }
        #region properties


        /// <summary>
        /// Item to roll over. Execute needs a non-empty ItemCode, at least one revision and a known
        /// valuation method, and puts ItemCode into every error message.
        /// </summary>
        public RollOverItem Item { get; set; }
        /// <summary>
        /// Warehouse codes that limit copying and revaluation. It is read only on paths where
        /// per-warehouse cost management is on, and in that mode Execute rejects a null or empty
        /// list.
        /// </summary>
        public List<string> Warehouses { get; set; }
        /// <summary>
        /// Source cost category: its values are read and never written here. ToCostCategory
        /// receives them and must differ from this one.
        /// </summary>
        public string FromCostCategory { get; set; }
        public string ToCostCategory { get; set; }
        #endregion

        /// <summary>
        /// Starts with an empty item and an empty warehouse list, so those properties are not null
        /// before being set. Both categories stay null, and two null strings compare equal, so
        /// running Execute on this state alone returns error 30500001.
        /// </summary>
        public CostRollOverExecutor(string token)
        {
            Token = token;
            Item = new RollOverItem();
            Warehouses = new List<string>();
        }

        /// <summary>
        /// Chains to the token constructor first, then replaces its defaults. A null warehouses
        /// argument is kept as null, and Execute catches that only when per-warehouse management is
        /// on.
        /// </summary>
        public CostRollOverExecutor(string token, RollOverItem item, List<string> warehouses, string fromCostCategory, string toCostCategory)
            :this(token)
        {
            Item = item;
            Warehouses = warehouses;
            FromCostCategory = fromCostCategory;
            ToCostCategory = toCostCategory;
        }

        /// <summary>
        /// Roll over item costing data. 
        /// </summary>
        /// <param name="rollOverResourceCosting">Flag specifying if resource costing should be rolled over, too. </param>
        /// <returns>Result with errors or without them. </returns>
        [Log("extreeme")]
        public Result Execute(bool rollOverResourceCosting)
        {
            // The setting is captured once here for the non-inventory branch below; the validation
            // and the copy helpers read it again on their own.
            bool isItemCostManagedPerWarehouse = GetIsItemCostManagedPerWarehouse(Token);

            Result result = new Result();
            try
            {
                // Reads the ContInvnt flag of the company record (OADM). Only the string "Y"
                // counts as a continuous inventory system, so any other value or an empty result
                // turns revaluation off for the whole run.
                string invsysacct = QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "ContInvnt");
                bool isContinousSystem = invsysacct == "Y";
                // The checks below run in this order, and each returns one error on the first
                // failure before any document is loaded, so a rejected request changes nothing. A
                // null ItemCode and an empty one are treated alike.
                if (FromCostCategory == ToCostCategory)
                {
                    result.Add(new Error(30500001, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_CostCategoriesCannotBeTheSameError")));
                    return result;
                }
                if (string.IsNullOrEmpty(Item.ItemCode))
                {
                    result.Add(new Error(30500002, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_InvalidItemCodeError")));
                    return result;
                }
                if (Item.Revisions == null || Item.Revisions.Count == 0)
                {
                    result.Add(new Error(30500003, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ItemRevisionsAreNotDefinedError", Item.ItemCode)));
                    return result;
                }
                // An Unknown valuation method is rejected here, so every later step can rely on a
                // known method.
                if (Item.ValuationMethod == ValuationMethod.Unknown)
                {
                    result.Add(new Error(30500004, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ItemValuationMethodIsNotDefinedError", Item.ItemCode)));
                    return result;
                }
                // The warehouse list is required only when cost is managed per warehouse; in the
                // other mode it may be empty or null.
                if (GetIsItemCostManagedPerWarehouse(Token))
                {
                    if (Warehouses == null || Warehouses.Count == 0)
                    {
                        result.Add(new Error(30500005, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_WarehousesAreNotDefinedError")));
                        return result;
                    }
                }
                // Each revision is processed fully (copy, save, optional revaluation, optional
                // resource roll-over) before the next one starts. A failure returns at once, so
                // revisions saved earlier in the loop keep their new values.
                foreach (Revision revision in Item.Revisions)
                {
                    // Two separate documents are loaded for the same item and revision, one per
                    // category. Get returning false means that costing record could not be read;
                    // the run stops, and the message names the category.
                    IItemCosting fromUdo = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemCosting);
                    if (!fromUdo.Get(Item.ItemCode, revision.Code, FromCostCategory))
                    {
                        result.Add(new Error(30500007, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ItemCostingDataRetrievingError", Item.ItemCode, revision.Code, FromCostCategory)));
                        return result;
                    }
                    IItemCosting toUdo = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemCosting);
                    if (!toUdo.Get(Item.ItemCode, revision.Code, ToCostCategory))
                    {
                        result.Add(new Error(30500008, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ItemCostingDataRetrievingError", Item.ItemCode, revision.Code, ToCostCategory)));
                        return result;
                    }

                    // Copies only into toUdo in memory, and nothing is saved until Update below. A
                    // failure in either copy step therefore leaves this revision's stored
                    // destination untouched. The helper's own errors are placed ahead of the
                    // summary error.
                    Result copyCostingDetailsCoproductsScrapResult = CopyCostingDetailsCoproductsScrap(fromUdo, toUdo);
                    if (!copyCostingDetailsCoproductsScrapResult.Success)
                    {
                        result.Errors.AddRange(copyCostingDetailsCoproductsScrapResult.Errors);
                        result.Add(new Error(30500017, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_CopyingCostingDetailsError", Item.ItemCode, revision.Code, FromCostCategory, ToCostCategory)));
                        return result;
                    }
                    // Runs only if the detail copy succeeded. When it succeeds, it has also
                    // replaced every overhead cost row of toUdo.
                    Result copyRolledCostResult = CopyRolledCost(fromUdo, toUdo);
                    if (!copyRolledCostResult.Success)
                    {
                        result.Errors.AddRange(copyRolledCostResult.Errors);
                        result.Add(new Error(30500011, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_CopyingRolledCostError", Item.ItemCode, revision.Code, FromCostCategory, ToCostCategory)));
                        return result;
                    }
                    // The batch size is copied as a header field, and then the whole destination
                    // document is saved at once. Any non-zero return from Update is treated as
                    // failure.
                    toUdo.U_OptCostBatchSize = fromUdo.U_OptCostBatchSize;
                    if (toUdo.Update() != 0)
                    {
                        result.Add(new Error(30500009, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ItemCostingDataUpdatingError", Item.ItemCode, revision.Code, ToCostCategory)));
                        return result;
                    }

                    //Item costing data update completed
                    //Now check if item revaluation has to be done for warehouses from list
                    //If so, revaluate it now
                    //Revaluation is done only for a continuous inventory system, the default cost category,
                    //the standard method and the default revision

                    if (isContinousSystem && Item.ValuationMethod == ValuationMethod.Standard && ToCostCategory == "000" && revision.IsDefault)
                    {
                        // Inventory items go through the revaluator using the rolled cost lines.
                        // Non-inventory items have their price written straight into the item
                        // master below, split by the per-warehouse setting captured at the start.
                        if (IsInventoryItem(Token, Item.ItemCode))
                        {
                            // Prices are taken from fromUdo, the source category document, whose
                            // rolled cost values were just copied into the target.
                            Result revaluateItemResult = RevaluateItem(fromUdo);
                            if (!revaluateItemResult.Success)
                            {
                                result.Errors.AddRange(revaluateItemResult.Errors);
                                result.Add(new Error(30500012, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ItemRevaluationError", Item.ItemCode)));
                                return result;
                            }
                        }
                        else
                        {
                            // Non-inventory item: the item master price fields are set directly
                            // instead of going through the revaluator.
                            if (isItemCostManagedPerWarehouse)
                            {
                                #region For non-inventory items and per warehouse activated

                                // Loads the item master through the SAP Business One DI API.
                                // GetByKey returns false when the item code is not found, which
                                // stops the run with error 30500024.
                                Items currentItem = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems);
                                if (!currentItem.GetByKey(Item.ItemCode))
                                {
                                    result.Add(new Error(30500024, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ItemMasterDataRetrievingError", Item.ItemCode)));
                                    return result;
                                }
                                // The warehouse line count is read once. The loop then moves the
                                // current WhsInfo line by index and changes only lines whose
                                // warehouse is in the Warehouses list; all other lines keep their
                                // prices.
                                int whInfoCount = currentItem.WhsInfo.Count;

                                for (int i = 0; i < whInfoCount; i++)
                                {
                                    currentItem.WhsInfo.SetCurrentLine(i);
                                    string whsDox = currentItem.WhsInfo.WarehouseCode;
                                    if (Warehouses.Contains(whsDox))
                                    {
                                        ItemRevaluationData data = new ItemRevaluationData("", 0, whsDox);
                                        // Looks up the rolled total cost for this warehouse in
                                        // fromUdo. If no used rolled cost line matches the
                                        // warehouse, the returned price is 0, and that 0 is
                                        // written to the line.
                                        Result getPriceDataResult = GetPriceForNonInventoryItemWithWarehouse(fromUdo, whsDox, out data);
                                        if (!getPriceDataResult.Success)
                                        {
                                            result.Errors.AddRange(getPriceDataResult.Errors);
                                            result.Add(new Error(30500026, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ItemRevaluationError", Item.ItemCode)));
                                            return result;
                                        }
                                        // Sets the price on the current WhsInfo line only. All
                                        // warehouse lines are saved together by the single Update
                                        // after the loop.
                                        currentItem.WhsInfo.StandardAveragePrice = Convert.ToDouble(data.Price);
                                    }
                                }
                                // Item master Update returns 0 on success. On failure, the DI
                                // API's last error text is added first and then the translated
                                // summary.
                                if (currentItem.Update() != 0)
                                {
                                    result.Add(new Error(ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                                    result.Add(new Error(30500027, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ItemMasterDataUpdateError", Item.ItemCode)));
                                    return result;
                                }

                                #endregion
                            }
                            else
                            {
                                #region For non-inventory items and per warehouse not activated

                                // Without per-warehouse management, a single item-level price,
                                // AvgStdPrice, is set from one rolled cost value.
                                Items currentItem = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems);
                                if (!currentItem.GetByKey(Item.ItemCode))
                                {
                                    result.Add(new Error(30500024, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ItemMasterDataRetrievingError", Item.ItemCode)));
                                    return result;
                                }
                                ItemRevaluationData data = new ItemRevaluationData("", 0);
                                // Returns a price of 0 when no rolled cost line qualifies, and
                                // that 0 is then written as the item price.
                                Result getPriceDataResult = GetPriceForNonInventoryItem(fromUdo, out data);
                                if (!getPriceDataResult.Success)
                                {
                                    result.Errors.AddRange(getPriceDataResult.Errors);
                                    result.Add(new Error(30500026, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ItemRevaluationError", Item.ItemCode)));
                                    return result;
                                }
                                currentItem.AvgStdPrice = Convert.ToDouble(data.Price);
                                if (currentItem.Update() != 0)
                                {
                                    result.Add(new Error(ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                                    result.Add(new Error(30500027, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ItemMasterDataUpdateError", Item.ItemCode)));
                                    return result;
                                }

                                #endregion
                            }
                        }
                    }
                    // Resource costing is rolled per revision, after that revision's item costing
                    // has been saved, so a resource failure still leaves this revision's item
                    // costing updated.
                    if (rollOverResourceCosting)
                    {
                        // Resources come from the bill of materials of this item and revision.
                        // Their costing is read from FromCostCategory but written to category
                        // "000", not to ToCostCategory.
                        Result revaluateResourceCostingResult = RevaluateResourceCosting(Item.ItemCode, revision.Code, FromCostCategory);
                        if (!revaluateResourceCostingResult.Success)
                        {
                            result.Errors.AddRange(revaluateResourceCostingResult.Errors);
                            result.Add(new Error(30500018, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_RevaluatingResourceCostingError", Item.ItemCode, revision, FromCostCategory)));
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is logged through ExceptionHandler and also
                // returned as error 30500006 with the exception message, so callers receive a
                // Result instead of an exception.
                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_RollOverException", Item.ItemCode, ex.Message),true, ex);
                result.Add(new Error(30500006, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_RollOverException", Item.ItemCode, ex.Message)));
                return result;
            }
            // Reached only when every revision finished; in that case this method has added no
            // errors to the result.
            return result;
        }

        /// <summary>
        /// For each resource, copies cost lines from the source resource costing into category
        /// "000", matching lines by U_CostType, and saves that resource before moving on. It stops
        /// at the first resource that cannot be read or saved, so earlier resources stay updated.
        /// The FromCostCategory parameter shadows the property of the same name.
        /// </summary>
        private Result RevaluateResourceCosting(string itemCode, string revision, string FromCostCategory)
        {
            Result result = new Result();
            List<string> resources = null;
            try
            {
                // Query errors are caught here so they come back as error 30500019 in the Result
                // rather than reaching Execute's catch.
                resources = GetResources(itemCode, revision);
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_RollOverRetrievingResourcesException", itemCode, revision, ex.Message),true, ex);
                result.Add(new Error(30500019, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_RollOverRetrievingResourcesException", itemCode, revision, ex.Message)));
                return result;
            }
            // An empty resource list skips the loop and returns a result without errors.
            foreach (string resource in resources)
            {
                IResourceCosting fromUdo = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ResourceCosting);
                if (!fromUdo.Get(resource, FromCostCategory))
                {
                    result.Add(new Error(30500020, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ResourceCostingDataRetrievingError", resource, FromCostCategory)));
                    return result;
                }
                IResourceCosting toUdo = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ResourceCosting);
                // The target is fixed to category "000". If that costing record cannot be read,
                // the loop stops with error 30500021, and resources saved earlier remain saved.
                if (!toUdo.Get(resource, "000"))
                {
                    result.Add(new Error(30500021, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ResourceCostingDataRetrievingError", resource, "000")));
                    return result;
                }
                // Source lines with a null or empty U_CostType are skipped. The enumerator is
                // wrapped in using so it is disposed even if a setter throws.
                using (var enumFromCosts = fromUdo.Costs.Where(x => !string.IsNullOrEmpty(x.U_CostType)).GetEnumerator())
                {
                    while (enumFromCosts.MoveNext())
                    {
                        var src = enumFromCosts.Current;
                        // Every destination line with the same cost type receives the values, so
                        // duplicate cost types in the destination are all overwritten. A source
                        // type with no match in the destination is dropped without an error.
                        foreach (var dest in toUdo.Costs.Where(x => x.U_CostType == src.U_CostType))
                        {
                            // The hour rate, the overhead amounts and percentages, the subtotals,
                            // the total and the remarks are copied as stored; nothing is
                            // recalculated. Some fields are set through the concrete
                            // ResourceCostingCosts type, so each destination line must be that
                            // type or the cast throws InvalidCastException.
                            dest.U_HourRate = src.U_HourRate;
                            dest.U_FixOH = src.U_FixOH;
                            dest.U_FixOHPrct = src.U_FixOHPrct;
                            ((ResourceCostingCosts)dest).U_FixOHPrctCost = src.U_FixOHPrctCost;
                            dest.U_FixOHOther = src.U_FixOHOther;
                            ((ResourceCostingCosts)dest).U_FixOHSubTotal = src.U_FixOHSubTotal;
                            dest.U_VarOH = src.U_VarOH;
                            dest.U_VarOHPrct = src.U_VarOHPrct;
                            ((ResourceCostingCosts)dest).U_VarOHPrctCost = src.U_VarOHPrctCost;
                            dest.U_VarOHOther = src.U_VarOHOther;
                            ((ResourceCostingCosts)dest).U_VarOHSubTotal = src.U_VarOHSubTotal;
                            ((ResourceCostingCosts)dest).U_Total = src.U_Total;
                            dest.U_Remarks = src.U_Remarks;
                        }
                    }
                }
                // Saves one resource's costing at a time. A non-zero return stops the loop with
                // error 30500022.
                if (toUdo.Update() != 0)
                {
                    result.Add(new Error(30500022, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ResourceCostingDataUpdatingError", resource, "000")));
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the distinct U_RscCode values from the bill of materials query for the item and
        /// revision, in the order the rows are read.
        /// </summary>
        private List<string> GetResources(string itemCode, string revision)
        {
            // The recordset is released in the finally block on every path, including the early
            // empty return and a thrown exception.
            CTRecordset rs = new CostingBaseQueries().GetBillOfMaterialsResources(Token, itemCode, revision);
            try
            {
                var recordCount = rs.RecordCount;
                // No rows gives an empty list rather than null, so callers can iterate without a
                // null check.
                if (recordCount == 0)
                {
                    return new List<string>();
                }
                else
                {
                    List<string> output = new List<string>();
                    for (int i = 0; i < recordCount; i++)
                    {
                        // Reads the current row before MoveNext, and a resource listed on several
                        // rows is added only once. Example: rows R1, R2, R1 yield [R1, R2].
                        string resource = rs.Fields.Item("U_RscCode").Value;
                        if (!output.Contains(resource))
                        {
                            output.Add(resource);
                        }
                        rs.MoveNext();
                    }
                    return output;
                }
            }
            catch (Exception ex)
            {
                // Rethrows with the same message and the original exception as the inner
                // exception; RevaluateResourceCosting turns this into an error Result.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                rs.CleanMemory();
            }
        }

        /// <summary>
        /// Copies costing detail values row to row, and rebuilds the coproduct and scrap rows of
        /// toUdo from fromUdo. It works in memory only and never saves. Only rows flagged DS_IsUsed
        /// are read or replaced in these three groups.
        /// </summary>
        private Result CopyCostingDetailsCoproductsScrap(IItemCosting fromUdo, IItemCosting toUdo)
        {
            Result result = new Result();
            //Copying Cost Elements
            if (fromUdo.CostingDetails.Count != toUdo.CostingDetails.Count)
            {
                // The two documents must have the same number of detail rows. Otherwise nothing is
                // copied at all, not even coproducts and scrap, and error 30500016 names both
                // categories.
                result.Add(new Error(30500016, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_SourceAndDestinationCostingDetailsAreDifferentError", fromUdo.U_ItemCode, fromUdo.U_RevCode, fromUdo.U_CostCategoryCode, toUdo.U_CostCategoryCode)));
                return result;
            }
            else
            {
                // A deferred LINQ filter: it is evaluated each time a loop below enumerates it,
                // against the current rows of fromUdo.
                var fromRows = fromUdo.CostingDetails.Where(cd => cd.DS_IsUsed);

                // Per-warehouse mode: a source row is used only if its warehouse is listed, and it
                // is written onto destination rows with the same warehouse code. The setting is
                // read again inside the loop for each row.
                if (GetIsItemCostManagedPerWarehouse(Token))
                {
                    foreach (var from in fromRows)
                    {
                        if (GetIsItemCostManagedPerWarehouse(Token))
                        {
                            if (!Warehouses.Contains(from.U_WhsCode))
                            {
                                continue;
                            }
                        }
                        // Every used destination row with the matching warehouse gets the values.
                        // If several used source rows share a warehouse, the later row's values
                        // are the ones left.
                        foreach (var to in toUdo.CostingDetails.Where(cd => cd.DS_IsUsed && cd.U_WhsCode == from.U_WhsCode))
                        {
                            // The cost, zero handling, type, price list and overhead values are
                            // copied as stored. The percentage costs, subtotals and total are set
                            // through ItemCostingCostingDetails, so each destination row must be
                            // that concrete type or the cast throws.
                            to.U_ItemCost = from.U_ItemCost;
                            to.U_WhenZero = from.U_WhenZero;
                            to.U_Type = from.U_Type;
                            to.U_PriceList = from.U_PriceList;
                            to.U_FixOH = from.U_FixOH;
                            to.U_FixOHOther = from.U_FixOHOther;
                            to.U_FixOHPrct = from.U_FixOHPrct;
                            ((ItemCostingCostingDetails)to).U_FixOHPrctCost = from.U_FixOHPrctCost;
                            ((ItemCostingCostingDetails)to).U_FixOHSubTotal = from.U_FixOHSubTotal;
                            to.U_VarOH = from.U_VarOH;
                            to.U_VarOHOther = from.U_VarOHOther;
                            to.U_VarOHPrct = from.U_VarOHPrct;
                            ((ItemCostingCostingDetails)to).U_VarOHPrctCost = from.U_VarOHPrctCost;
                            ((ItemCostingCostingDetails)to).U_VarOHSubTotal = from.U_VarOHSubTotal;
                            ((ItemCostingCostingDetails)to).U_Total = from.U_Total;
                        }
                    }

                }
                else
                {
                    // Each used source row is applied to every used destination row in turn. With
                    // a single used row on each side, this is a plain one-to-one copy.
                    foreach (var from in fromRows)
                    {
                        foreach (var to in toUdo.CostingDetails.Where(cd => cd.DS_IsUsed))
                        {
                            to.U_ItemCost = from.U_ItemCost;
                            to.U_WhenZero = from.U_WhenZero;
                            to.U_Type = from.U_Type;
                            to.U_PriceList = from.U_PriceList;
                            to.U_FixOH = from.U_FixOH;
                            to.U_FixOHOther = from.U_FixOHOther;
                            to.U_FixOHPrct = from.U_FixOHPrct;
                            ((ItemCostingCostingDetails)to).U_FixOHPrctCost = from.U_FixOHPrctCost;
                            ((ItemCostingCostingDetails)to).U_FixOHSubTotal = from.U_FixOHSubTotal;
                            to.U_VarOH = from.U_VarOH;
                            to.U_VarOHOther = from.U_VarOHOther;
                            to.U_VarOHPrct = from.U_VarOHPrct;
                            ((ItemCostingCostingDetails)to).U_VarOHPrctCost = from.U_VarOHPrctCost;
                            ((ItemCostingCostingDetails)to).U_VarOHSubTotal = from.U_VarOHSubTotal;
                            ((ItemCostingCostingDetails)to).U_Total = from.U_Total;
                        }
                    }
                }
            }

            //Clearing and copying coproducts
            var coProductsRows = fromUdo.Coproducts.Where(cd => cd.DS_IsUsed);

            // Coproducts in per-warehouse mode: used destination rows of listed warehouses are
            // deleted and replaced by the used source rows of listed warehouses. Destination rows
            // of unlisted warehouses stay as they were.
            if (GetIsItemCostManagedPerWarehouse(Token))
            {
                // Deletes from the last index down, so removing a row does not shift the positions
                // of rows still to be visited.
                for (int i = toUdo.Coproducts.Count - 1; i >= 0; i--)
                {
                    toUdo.Coproducts.SetCurrentLine(i);
                    if (Warehouses.Contains(toUdo.Coproducts.U_WhsCode))
                    {
                        if (toUdo.Coproducts.DS_IsUsed)
                        {
                            toUdo.Coproducts.DelRowAtPos(i);
                        }
                    }
                }
                foreach (var from in coProductsRows)
                {
                    if (Warehouses.Contains(from.U_WhsCode))
                    {
                        // Each copied row is written into the line at the last position before Add
                        // is called. Scrap and overhead rows below use the same order, so keep it
                        // when changing these loops.
                        toUdo.Coproducts.SetCurrentLine(toUdo.Coproducts.Count - 1);
                        toUdo.Coproducts.U_Use = from.U_Use;
                        toUdo.Coproducts.U_WhsCode = from.U_WhsCode;
                        toUdo.Coproducts.U_SequenceNo = from.U_SequenceNo;
                        toUdo.Coproducts.U_ItemCode = from.U_ItemCode;
                        toUdo.Coproducts.U_Type = from.U_Type;
                        toUdo.Coproducts.U_PriceList = from.U_PriceList;
                        toUdo.Coproducts.U_WhenZero = from.U_WhenZero;
                        toUdo.Coproducts.U_ItemCost = from.U_ItemCost;
                        toUdo.Coproducts.U_ItemCostPrct = from.U_ItemCostPrct;
                        toUdo.Coproducts.U_ItemCostPrctValue = from.U_ItemCostPrctValue;
                        toUdo.Coproducts.U_RscCost = from.U_RscCost;
                        toUdo.Coproducts.U_RscCostPrct = from.U_RscCostPrct;
                        toUdo.Coproducts.U_RscCostPrctValue = from.U_RscCostPrctValue;
                        toUdo.Coproducts.U_FixOH = from.U_FixOH;
                        toUdo.Coproducts.U_FixOHPrct = from.U_FixOHPrct;
                        toUdo.Coproducts.U_FixOHPrctValue = from.U_FixOHPrctValue;
                        toUdo.Coproducts.U_VarOH = from.U_VarOH;
                        toUdo.Coproducts.U_VarOHPrct = from.U_VarOHPrct;
                        toUdo.Coproducts.U_VarOHPrctValue = from.U_VarOHPrctValue;
                        toUdo.Coproducts.U_Remarks = from.U_Remarks;
                        toUdo.Coproducts.Add();
                    }
                }
            }
            else
            {
                // Without warehouse management, every used coproduct row of the destination is
                // removed and all used source coproduct rows are appended, so the destination ends
                // up with the source's used coproducts in source order.
                for (int i = toUdo.Coproducts.Count - 1; i >= 0; i--)
                {
                    toUdo.Coproducts.SetCurrentLine(i);
                    if (toUdo.Coproducts.DS_IsUsed)
                    {
                        toUdo.Coproducts.DelRowAtPos(i);
                    }
                }
                foreach (var from in coProductsRows)
                {
                    toUdo.Coproducts.SetCurrentLine(toUdo.Coproducts.Count - 1);
                    toUdo.Coproducts.U_Use = from.U_Use;
                    toUdo.Coproducts.U_WhsCode = from.U_WhsCode;
                    toUdo.Coproducts.U_SequenceNo = from.U_SequenceNo;
                    toUdo.Coproducts.U_ItemCode = from.U_ItemCode;
                    toUdo.Coproducts.U_Type = from.U_Type;
                    toUdo.Coproducts.U_PriceList = from.U_PriceList;
                    toUdo.Coproducts.U_WhenZero = from.U_WhenZero;
                    toUdo.Coproducts.U_ItemCost = from.U_ItemCost;
                    toUdo.Coproducts.U_ItemCostPrct = from.U_ItemCostPrct;
                    toUdo.Coproducts.U_ItemCostPrctValue = from.U_ItemCostPrctValue;
                    toUdo.Coproducts.U_RscCost = from.U_RscCost;
                    toUdo.Coproducts.U_RscCostPrct = from.U_RscCostPrct;
                    toUdo.Coproducts.U_RscCostPrctValue = from.U_RscCostPrctValue;
                    toUdo.Coproducts.U_FixOH = from.U_FixOH;
                    toUdo.Coproducts.U_FixOHPrct = from.U_FixOHPrct;
                    toUdo.Coproducts.U_FixOHPrctValue = from.U_FixOHPrctValue;
                    toUdo.Coproducts.U_VarOH = from.U_VarOH;
                    toUdo.Coproducts.U_VarOHPrct = from.U_VarOHPrct;
                    toUdo.Coproducts.U_VarOHPrctValue = from.U_VarOHPrctValue;
                    toUdo.Coproducts.U_Remarks = from.U_Remarks;
                    toUdo.Coproducts.Add();
                }
            }

            //Clearing and copying scrap
            var scrapsRows = fromUdo.Scrap.Where(cd => cd.DS_IsUsed);

            // Scrap rows follow the same delete-then-append rules as coproducts, filtered by the
            // Warehouses list in per-warehouse mode.
            if (GetIsItemCostManagedPerWarehouse(Token))
            {
                for (int i = toUdo.Scrap.Count - 1; i >= 0; i--)
                {
                    toUdo.Scrap.SetCurrentLine(i);
                    if (Warehouses.Contains(toUdo.Scrap.U_WhsCode))
                    {
                        if (toUdo.Scrap.DS_IsUsed)
                        {
                            toUdo.Scrap.DelRowAtPos(i);
                        }
                    }
                }
                foreach (var from in scrapsRows)
                {
                    if (Warehouses.Contains(from.U_WhsCode))
                    {
                        toUdo.Scrap.SetCurrentLine(toUdo.Scrap.Count - 1);
                        toUdo.Scrap.U_Use = from.U_Use;
                        toUdo.Scrap.U_WhsCode = from.U_WhsCode;
                        toUdo.Scrap.U_SequenceNo = from.U_SequenceNo;
                        toUdo.Scrap.U_ItemCode = from.U_ItemCode;
                        toUdo.Scrap.U_Type = from.U_Type;
                        toUdo.Scrap.U_PriceList = from.U_PriceList;
                        toUdo.Scrap.U_WhenZero = from.U_WhenZero;
                        toUdo.Scrap.U_ItemCost = from.U_ItemCost;
                        toUdo.Scrap.U_ItemCostPrct = from.U_ItemCostPrct;
                        toUdo.Scrap.U_ItemCostPrctValue = from.U_ItemCostPrctValue;
                        toUdo.Scrap.U_RscCost = from.U_RscCost;
                        toUdo.Scrap.U_RscCostPrct = from.U_RscCostPrct;
                        toUdo.Scrap.U_RscCostPrctValue = from.U_RscCostPrctValue;
                        toUdo.Scrap.U_FixOH = from.U_FixOH;
                        toUdo.Scrap.U_FixOHPrct = from.U_FixOHPrct;
                        toUdo.Scrap.U_FixOHPrctValue = from.U_FixOHPrctValue;
                        toUdo.Scrap.U_VarOH = from.U_VarOH;
                        toUdo.Scrap.U_VarOHPrct = from.U_VarOHPrct;
                        toUdo.Scrap.U_VarOHPrctValue = from.U_VarOHPrctValue;
                        toUdo.Scrap.U_Remarks = from.U_Remarks;
                        toUdo.Scrap.Add();
                    }
                }
            }
            else
            {
                // All used scrap rows are cleared, then every used source scrap row is appended.
                for (int i = toUdo.Scrap.Count - 1; i >= 0; i--)
                {
                    toUdo.Scrap.SetCurrentLine(i);
                    if (toUdo.Scrap.DS_IsUsed)
                    {
                        toUdo.Scrap.DelRowAtPos(i);
                    }
                }
                foreach (var from in scrapsRows)
                {
                    toUdo.Scrap.SetCurrentLine(toUdo.Scrap.Count - 1);
                    toUdo.Scrap.U_Use = from.U_Use;
                    toUdo.Scrap.U_WhsCode = from.U_WhsCode;
                    toUdo.Scrap.U_SequenceNo = from.U_SequenceNo;
                    toUdo.Scrap.U_ItemCode = from.U_ItemCode;
                    toUdo.Scrap.U_Type = from.U_Type;
                    toUdo.Scrap.U_PriceList = from.U_PriceList;
                    toUdo.Scrap.U_WhenZero = from.U_WhenZero;
                    toUdo.Scrap.U_ItemCost = from.U_ItemCost;
                    toUdo.Scrap.U_ItemCostPrct = from.U_ItemCostPrct;
                    toUdo.Scrap.U_ItemCostPrctValue = from.U_ItemCostPrctValue;
                    toUdo.Scrap.U_RscCost = from.U_RscCost;
                    toUdo.Scrap.U_RscCostPrct = from.U_RscCostPrct;
                    toUdo.Scrap.U_RscCostPrctValue = from.U_RscCostPrctValue;
                    toUdo.Scrap.U_FixOH = from.U_FixOH;
                    toUdo.Scrap.U_FixOHPrct = from.U_FixOHPrct;
                    toUdo.Scrap.U_FixOHPrctValue = from.U_FixOHPrctValue;
                    toUdo.Scrap.U_VarOH = from.U_VarOH;
                    toUdo.Scrap.U_VarOHPrct = from.U_VarOHPrct;
                    toUdo.Scrap.U_VarOHPrctValue = from.U_VarOHPrctValue;
                    toUdo.Scrap.U_Remarks = from.U_Remarks;
                    toUdo.Scrap.Add();
                }
            }
            // Returns a result without errors once all three row groups are copied; the only
            // failure path is the row count mismatch above.
            return result;
        }

        /// <summary>
        /// Copies rolled cost values onto matching destination lines and rebuilds the overhead cost
        /// rows. Like the detail copy, it changes toUdo in memory only.
        /// </summary>
        private Result CopyRolledCost(IItemCosting fromUdo, IItemCosting toUdo)
        {
            Result result = new Result();

            // The counts are read once. The loops below are bounded by these values and only
            // change field values, never rows.
            var fromCount = fromUdo.RolledCostPrecision.Count;
            var toCount = toUdo.RolledCostPrecision.Count;
            // Unequal line counts abort with error 30500010 before any rolled cost or overhead row
            // is touched.
            if (fromUdo.RolledCostPrecision.Count != toUdo.RolledCostPrecision.Count)
            {
                result.Add(new Error(30500010, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_SourceAndDestinationRolledCostAreDifferentError", fromUdo.U_ItemCode, fromUdo.U_RevCode, fromUdo.U_CostCategoryCode, toUdo.U_CostCategoryCode)));
                return result;
            }
            else
            {
                // Per-warehouse mode matches a used source line to the first used destination line
                // with the same warehouse and routing code, and does so only for warehouses in the
                // list.
                if (GetIsItemCostManagedPerWarehouse(Token))
                {
                    // Both collections are walked by moving their current line, so each U_ field
                    // read or written refers to the line selected by the SetCurrentLine call just
                    // before it.
                    for (int idxFrom = 0; idxFrom < fromCount; idxFrom++)
                    {
                        fromUdo.RolledCostPrecision.SetCurrentLine(idxFrom);
                        if (fromUdo.RolledCostPrecision.DS_IsUsed)
                        {
                            if (Warehouses.Contains(fromUdo.RolledCostPrecision.U_WhsCode))
                            {
                                for (int idxTo = 0; idxTo < toCount; idxTo++)
                                {
                                    toUdo.RolledCostPrecision.SetCurrentLine(idxTo);
                                    if (toUdo.RolledCostPrecision.DS_IsUsed)
                                    {
                                        if (fromUdo.RolledCostPrecision.U_WhsCode == toUdo.RolledCostPrecision.U_WhsCode && fromUdo.RolledCostPrecision.U_RtgCode == toUdo.RolledCostPrecision.U_RtgCode)
                                        {
                                            // The ATL, LL, CA and TC groups are copied as stored,
                                            // each with its material, resources, fixed overhead,
                                            // variable overhead and total values; none is
                                            // recomputed.
                                            toUdo.RolledCostPrecision.U_ATLMaterial = fromUdo.RolledCostPrecision.U_ATLMaterial;
                                            toUdo.RolledCostPrecision.U_ATLResources = fromUdo.RolledCostPrecision.U_ATLResources;
                                            toUdo.RolledCostPrecision.U_ATLFixOH = fromUdo.RolledCostPrecision.U_ATLFixOH;
                                            toUdo.RolledCostPrecision.U_ATLVarOH = fromUdo.RolledCostPrecision.U_ATLVarOH;
                                            toUdo.RolledCostPrecision.U_ATLTotal = fromUdo.RolledCostPrecision.U_ATLTotal;
                                            toUdo.RolledCostPrecision.U_LLMaterial = fromUdo.RolledCostPrecision.U_LLMaterial;
                                            toUdo.RolledCostPrecision.U_LLResources = fromUdo.RolledCostPrecision.U_LLResources;
                                            toUdo.RolledCostPrecision.U_LLFixOH = fromUdo.RolledCostPrecision.U_LLFixOH;
                                            toUdo.RolledCostPrecision.U_LLVarOH = fromUdo.RolledCostPrecision.U_LLVarOH;
                                            toUdo.RolledCostPrecision.U_LLTotal = fromUdo.RolledCostPrecision.U_LLTotal;
                                            toUdo.RolledCostPrecision.U_CAMaterial = fromUdo.RolledCostPrecision.U_CAMaterial;
                                            toUdo.RolledCostPrecision.U_CAResources = fromUdo.RolledCostPrecision.U_CAResources;
                                            toUdo.RolledCostPrecision.U_CAFixOH = fromUdo.RolledCostPrecision.U_CAFixOH;
                                            toUdo.RolledCostPrecision.U_CAVarOH = fromUdo.RolledCostPrecision.U_CAVarOH;
                                            toUdo.RolledCostPrecision.U_CATotal = fromUdo.RolledCostPrecision.U_CATotal;
                                            toUdo.RolledCostPrecision.U_TCMaterial = fromUdo.RolledCostPrecision.U_TCMaterial;
                                            toUdo.RolledCostPrecision.U_TCResources = fromUdo.RolledCostPrecision.U_TCResources;
                                            toUdo.RolledCostPrecision.U_TCFixOH = fromUdo.RolledCostPrecision.U_TCFixOH;
                                            toUdo.RolledCostPrecision.U_TCVarOH = fromUdo.RolledCostPrecision.U_TCVarOH;
                                            toUdo.RolledCostPrecision.U_TCTotal = fromUdo.RolledCostPrecision.U_TCTotal;
                                            // Stops at the first matching destination line, so
                                            // when two destination lines share warehouse and
                                            // routing, only the first is updated.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without warehouse management the match is by routing code alone, so a source
                    // line updates the first used destination line with the same routing whatever
                    // its warehouse.
                    for (int idxFrom = 0; idxFrom < fromCount; idxFrom++)
                    {
                        fromUdo.RolledCostPrecision.SetCurrentLine(idxFrom);
                        if (fromUdo.RolledCostPrecision.DS_IsUsed)
                        {
                            for (int idxTo = 0; idxTo < toCount; idxTo++)
                            {
                                toUdo.RolledCostPrecision.SetCurrentLine(idxTo);
                                if (toUdo.RolledCostPrecision.DS_IsUsed)
                                {
                                    if (fromUdo.RolledCostPrecision.U_RtgCode == toUdo.RolledCostPrecision.U_RtgCode)
                                    {
                                        toUdo.RolledCostPrecision.U_ATLMaterial = fromUdo.RolledCostPrecision.U_ATLMaterial;
                                        toUdo.RolledCostPrecision.U_ATLResources = fromUdo.RolledCostPrecision.U_ATLResources;
                                        toUdo.RolledCostPrecision.U_ATLFixOH = fromUdo.RolledCostPrecision.U_ATLFixOH;
                                        toUdo.RolledCostPrecision.U_ATLVarOH = fromUdo.RolledCostPrecision.U_ATLVarOH;
                                        toUdo.RolledCostPrecision.U_ATLTotal = fromUdo.RolledCostPrecision.U_ATLTotal;
                                        toUdo.RolledCostPrecision.U_LLMaterial = fromUdo.RolledCostPrecision.U_LLMaterial;
                                        toUdo.RolledCostPrecision.U_LLResources = fromUdo.RolledCostPrecision.U_LLResources;
                                        toUdo.RolledCostPrecision.U_LLFixOH = fromUdo.RolledCostPrecision.U_LLFixOH;
                                        toUdo.RolledCostPrecision.U_LLVarOH = fromUdo.RolledCostPrecision.U_LLVarOH;
                                        toUdo.RolledCostPrecision.U_LLTotal = fromUdo.RolledCostPrecision.U_LLTotal;
                                        toUdo.RolledCostPrecision.U_CAMaterial = fromUdo.RolledCostPrecision.U_CAMaterial;
                                        toUdo.RolledCostPrecision.U_CAResources = fromUdo.RolledCostPrecision.U_CAResources;
                                        toUdo.RolledCostPrecision.U_CAFixOH = fromUdo.RolledCostPrecision.U_CAFixOH;
                                        toUdo.RolledCostPrecision.U_CAVarOH = fromUdo.RolledCostPrecision.U_CAVarOH;
                                        toUdo.RolledCostPrecision.U_CATotal = fromUdo.RolledCostPrecision.U_CATotal;
                                        toUdo.RolledCostPrecision.U_TCMaterial = fromUdo.RolledCostPrecision.U_TCMaterial;
                                        toUdo.RolledCostPrecision.U_TCResources = fromUdo.RolledCostPrecision.U_TCResources;
                                        toUdo.RolledCostPrecision.U_TCFixOH = fromUdo.RolledCostPrecision.U_TCFixOH;
                                        toUdo.RolledCostPrecision.U_TCVarOH = fromUdo.RolledCostPrecision.U_TCVarOH;
                                        toUdo.RolledCostPrecision.U_TCTotal = fromUdo.RolledCostPrecision.U_TCTotal;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Overhead rows are replaced as a whole: every destination row is deleted, then every
            // source row is appended by index. Unlike the other groups, no DS_IsUsed or warehouse
            // filter is applied here.
            int overheadCount = fromUdo.OverheadCosts.Count;

            // Deleting backward keeps lower indexes valid while rows are removed.
            for (int i = toUdo.OverheadCosts.Count - 1; i >= 0; i--)
            {

                toUdo.OverheadCosts.DelRowAtPos(i);
            }
            for (int idxFrom = 0; idxFrom < overheadCount; idxFrom++)
            {
                fromUdo.OverheadCosts.SetCurrentLine(idxFrom);

                // The source row is selected by index. Its warehouse, overhead type code, name,
                // type, subtype and value are written into the last destination line before Add.
                toUdo.OverheadCosts.SetCurrentLine(toUdo.OverheadCosts.Count - 1);
                toUdo.OverheadCosts.U_WhsCode = fromUdo.OverheadCosts.U_WhsCode;
                toUdo.OverheadCosts.U_OverheadTypeCode = fromUdo.OverheadCosts.U_OverheadTypeCode;
                toUdo.OverheadCosts.U_OverheadTypeName = fromUdo.OverheadCosts.U_OverheadTypeName;
                toUdo.OverheadCosts.U_OverheadType = fromUdo.OverheadCosts.U_OverheadType;
                toUdo.OverheadCosts.U_OverheadSubtype = fromUdo.OverheadCosts.U_OverheadSubtype;
                toUdo.OverheadCosts.U_Value = fromUdo.OverheadCosts.U_Value;
                toUdo.OverheadCosts.Add();
            }
            return result;
        }

        /// <summary>
        /// Builds the list of prices to revalue from the rolled total cost lines of udo and hands
        /// it to RollOverRevaluator. On failure it returns the revaluator's errors plus error
        /// 30500023.
        /// </summary>
        private Result RevaluateItem(IItemCosting udo)
        {
            Result result = new Result();
            // Only Standard valuation can be revalued here; any other method returns error
            // 30500013 and revalues nothing.
            if (Item.ValuationMethod != ValuationMethod.Standard)
            {
                result.Add(new Error(30500013, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_InvalidValuationMethodError", Item.ItemCode)));
                return result;
            }
            // One entry per price to set. Each entry holds the item code and the TCTotal value,
            // plus the warehouse code in per-warehouse mode.
            List<ItemRevaluationData> data = new List<ItemRevaluationData>();
            if (GetIsItemCostManagedPerWarehouse(Token))
            {
                //Revaluation is done per inventory and for those where warehouse is in list 
                for (int i = 0; i < udo.RolledCostPrecision.Count; i++)
                {
                    // A line qualifies when it is used, has a warehouse code, and that warehouse
                    // is listed. For a BOM item, a line without routing qualifies, and a line with
                    // routing qualifies only if CostingTools confirms it is the BOM's default
                    // routing. For a non-BOM item, every qualifying line counts.
                    udo.RolledCostPrecision.SetCurrentLine(i);
                    if (udo.RolledCostPrecision.DS_IsUsed && !string.IsNullOrEmpty(udo.RolledCostPrecision.U_WhsCode) && Warehouses.Contains(udo.RolledCostPrecision.U_WhsCode))
                    {
                        if (udo.DS_IsBom)
                        {
                            // An empty routing table code marks a line without routing. A line
                            // with routing also needs a BOM table code before the default-routing
                            // check is made at all.
                            if (string.IsNullOrEmpty(udo.RolledCostPrecision.DS_RoutingTableCode))
                            {
                                data.Add(new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal, udo.RolledCostPrecision.U_WhsCode));
                                continue;
                            }
                            else if (!string.IsNullOrEmpty(udo.RolledCostPrecision.DS_RoutingTableCode) && !string.IsNullOrEmpty(udo.DS_BomTableCode))
                            {
                                // Routing lines that are not the BOM default are passed over, and
                                // the loop goes on to the next line.
                                if (CostingTools.CheckBomDefaultRouting(Token, udo.DS_BomTableCode, udo.RolledCostPrecision.U_RtgCode))
                                {
                                    data.Add(new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal, udo.RolledCostPrecision.U_WhsCode));
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            // Each continue ends the work on the current line. One entry is
                            // collected per qualifying line, so a warehouse that appears on two
                            // qualifying lines is sent twice.
                            data.Add(new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal, udo.RolledCostPrecision.U_WhsCode));
                            continue;
                        }
                    }
                }
            }
            else
            {
                //Revaluation is done per inventory, for a BOM it takes the first value possible 
                for (int i = 0; i < udo.RolledCostPrecision.Count; i++)
                {
                    // Without warehouse management no warehouse code is passed on, although a line
                    // still needs one to qualify.
                    udo.RolledCostPrecision.SetCurrentLine(i);
                    if (udo.RolledCostPrecision.DS_IsUsed && !string.IsNullOrEmpty(udo.RolledCostPrecision.U_WhsCode))
                    {
                        if (udo.DS_IsBom)
                        {
                            // For a BOM item the loop stops at the first qualifying line, so at
                            // most one entry is produced, and the order of the rolled cost lines
                            // decides which price is used.
                            if (string.IsNullOrEmpty(udo.RolledCostPrecision.DS_RoutingTableCode))
                            {
                                data.Add(new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal));
                                break;
                            }
                            else if (!string.IsNullOrEmpty(udo.RolledCostPrecision.DS_RoutingTableCode) && !string.IsNullOrEmpty(udo.DS_BomTableCode))
                            {
                                if (CostingTools.CheckBomDefaultRouting(Token, udo.DS_BomTableCode, udo.RolledCostPrecision.U_RtgCode))
                                {
                                    data.Add(new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal));
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // For a non-BOM item there is no break, so every used line with a
                            // warehouse code adds an entry. For example, three such lines give
                            // three item-level entries.
                            data.Add(new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal));
                        }
                    }
                }
            }
            // An empty data list is still handed to the revaluator, and RollOverRevaluator decides
            // what happens with it.
            Result revaluateResult = new RollOverRevaluator(Token, data).RevaluateAll();
            if (!revaluateResult.Success)
            {
                result.Errors.AddRange(revaluateResult.Errors);
                result.Add(new Error(30500023, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_ItemRevaluationAllError", Item.ItemCode)));
                return result;
            }
            return result;
        }

        /// <summary>
        /// Finds the rolled total cost for one warehouse of a non-inventory item. The out value
        /// starts at price 0 for that warehouse, and each qualifying line overwrites it; since the
        /// loop never breaks, the last qualifying line wins. The Result carries an error only for a
        /// non-Standard valuation method.
        /// </summary>
        private Result GetPriceForNonInventoryItemWithWarehouse(IItemCosting udo, string whsCode, out ItemRevaluationData revaluationData)
        {
            // Assigned first because an out parameter must be set on every path, including the
            // early error return; the default price is 0.
            revaluationData = new ItemRevaluationData(udo.U_ItemCode, 0, whsCode);
            Result result = new Result();
            if (Item.ValuationMethod != ValuationMethod.Standard)
            {
                result.Add(new Error(30500025, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_InvalidValuationMethodError", Item.ItemCode)));
                return result;
            }
            // in this case, we have a nonInventoryItem with Warehouse Per Item
            for (int i = 0; i < udo.RolledCostPrecision.Count; i++)
            {
                // A line qualifies when it is used, has a warehouse code, and that code equals
                // whsCode exactly. For a BOM item the routing rules are the same as in
                // RevaluateItem.
                udo.RolledCostPrecision.SetCurrentLine(i);
                if (udo.RolledCostPrecision.DS_IsUsed && !string.IsNullOrEmpty(udo.RolledCostPrecision.U_WhsCode) && udo.RolledCostPrecision.U_WhsCode == whsCode)
                {
                    //for the cost management this is the right warehouse, get price
                    if (udo.DS_IsBom)
                    {
                        if (string.IsNullOrEmpty(udo.RolledCostPrecision.DS_RoutingTableCode))
                        {
                            revaluationData = new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal, udo.RolledCostPrecision.U_WhsCode);
                        }
                        else if (!string.IsNullOrEmpty(udo.RolledCostPrecision.DS_RoutingTableCode) && !string.IsNullOrEmpty(udo.DS_BomTableCode))
                        {
                            // A routing line that is not the BOM default leaves the previous value
                            // in place, which may still be the default of 0.
                            if (CostingTools.CheckBomDefaultRouting(Token, udo.DS_BomTableCode, udo.RolledCostPrecision.U_RtgCode))
                            {
                                revaluationData = new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal, udo.RolledCostPrecision.U_WhsCode);
                            }
                        }
                    }
                    else
                    {
                        revaluationData = new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal, udo.RolledCostPrecision.U_WhsCode);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Finds one item-level rolled total cost for a non-inventory item. The out value starts at
        /// price 0 and is replaced by qualifying lines. The setting is read again here to choose
        /// between a warehouse-filtered scan and an unfiltered one.
        /// </summary>
        private Result GetPriceForNonInventoryItem(IItemCosting udo, out ItemRevaluationData revaluationData)
        {
            revaluationData = new ItemRevaluationData(udo.U_ItemCode, 0);
            Result result = new Result();
            if (Item.ValuationMethod != ValuationMethod.Standard)
            {
                result.Add(new Error(30500025, Translation.GetTranslatedMessage("CT_PF_RollOverExecutor_InvalidValuationMethodError", Item.ItemCode)));
                return result;
            }
            // Per-warehouse branch: any listed warehouse qualifies and there is no break, so the
            // last qualifying line across those warehouses supplies both the price and its
            // warehouse code.
            if (GetIsItemCostManagedPerWarehouse(Token))
            {
                //Get all lines with whsCode in list
                for (int i = 0; i < udo.RolledCostPrecision.Count; i++)
                {
                    udo.RolledCostPrecision.SetCurrentLine(i);
                    if (udo.RolledCostPrecision.DS_IsUsed && !string.IsNullOrEmpty(udo.RolledCostPrecision.U_WhsCode) && Warehouses.Contains(udo.RolledCostPrecision.U_WhsCode))
                    {
                        //for the cost management this is the right warehouse, get price
                        if (udo.DS_IsBom)
                        {
                            if (string.IsNullOrEmpty(udo.RolledCostPrecision.DS_RoutingTableCode))
                            {
                                revaluationData = new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal, udo.RolledCostPrecision.U_WhsCode);
                            }
                            else if (!string.IsNullOrEmpty(udo.RolledCostPrecision.DS_RoutingTableCode) && !string.IsNullOrEmpty(udo.DS_BomTableCode))
                            {
                                if (CostingTools.CheckBomDefaultRouting(Token, udo.DS_BomTableCode, udo.RolledCostPrecision.U_RtgCode))
                                {
                                    revaluationData = new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal, udo.RolledCostPrecision.U_WhsCode);
                                }
                            }
                        }
                        else
                        {
                            revaluationData = new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal, udo.RolledCostPrecision.U_WhsCode);
                        }
                    }
                }
            }
            else
            {
                //case when per warehouse is not activated
                for (int i = 0; i < udo.RolledCostPrecision.Count; i++)
                {
                    // Unfiltered branch: for a BOM item the first qualifying line stops the scan.
                    // For a non-BOM item the scan continues, so the last used line with a
                    // warehouse code supplies the price.
                    udo.RolledCostPrecision.SetCurrentLine(i);
                    if (udo.RolledCostPrecision.DS_IsUsed && !string.IsNullOrEmpty(udo.RolledCostPrecision.U_WhsCode))
                    {
                        //for the cost management this is the right warehouse, get price
                        if (udo.DS_IsBom)
                        {
                            if (string.IsNullOrEmpty(udo.RolledCostPrecision.DS_RoutingTableCode))
                            {
                                revaluationData = new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal);
                                break;
                            }
                            else if (!string.IsNullOrEmpty(udo.RolledCostPrecision.DS_RoutingTableCode) && !string.IsNullOrEmpty(udo.DS_BomTableCode))
                            {
                                if (CostingTools.CheckBomDefaultRouting(Token, udo.DS_BomTableCode, udo.RolledCostPrecision.U_RtgCode))
                                {
                                    revaluationData = new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            revaluationData = new ItemRevaluationData(Item.ItemCode, udo.RolledCostPrecision.TCTotal);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads InvntItem from the item master table OITM by ItemCode, where "Y" means an
        /// inventory item. An unknown item code yields false, so Execute takes the non-inventory
        /// path, where GetByKey then reports the missing item.
        /// </summary>
        private bool IsInventoryItem(string token, string itemCode)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields("InvntItem");
            qm.SetSimpleWhereFields("ItemCode");
            // The recordset is disposed by the using block on both returns.
            using (var rs = qm.ExecuteSimpleParameters(token, itemCode))
            {
                if (rs.RecordCount == 0)
                {
                    return false;
                }
                // Any value other than "Y", including an empty one, counts as non-inventory.
                return rs.Fields.Item("InvntItem").Value == "Y";
            }
        }
    }
}
