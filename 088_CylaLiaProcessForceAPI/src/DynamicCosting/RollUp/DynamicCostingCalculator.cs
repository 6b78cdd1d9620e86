/*
 * Rolls up standard costs for purchased items and bill-of-materials goods held by a
 * DynamicCostingDataManager, writing results into the Detail and Rolled records of each
 * ItemCosting. Calculate runs four passes in order: allowed items, the keys listed under
 * ItemsKeys, allowed goods through RollUpGood, and per-category costed BOM data for those goods.
 * CalculateSingle does the same for one BOM entry and one cost category. RollUpGood first rolls up
 * cloned semi-goods recursively, then fills the Atl, Ll and Ca fields through a fixed sequence of
 * helper calls. In Full mode only the listed categories and warehouses are touched, and a failed
 * roll-up is registered and skipped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp
{
    /// <summary>
    /// Holds the run settings and the data manager. An instance is set up by either constructor and
    /// then driven through Calculate or CalculateSingle. The IsCalculated flag on each Good lets
    /// later RollUpGood calls for that good return early.
    /// </summary>
    class DynamicCostingCalculator
    {
        /// <summary>
        /// Chooses in CalculateCaCosts between CalculateCoproductsCostsBasedOnItsOwnLevel for
        /// OwnCostingValues and CalculateCoproductsCostsBasedOnGoodLevel for any other value; the
        /// costed BOM pass also hands SetData a flag that is true only for OwnCostingValues.
        /// </summary>
        public CoproductCalculationType CoproductCalculation { get; set; }
        /// <summary>
        /// Chooses in CalculateCaCosts between the own-level and the good-level scrap step in the
        /// same way, and is also passed to the costed BOM data as a flag.
        /// </summary>
        public ScrapCalculationType ScrapCalculation { get; set; }
        /// <summary>
        /// Read only through IsCostCategoryAllowed, and only when Mode is Full; in any other mode
        /// every category passes. The single-BOM constructor leaves it empty.
        /// </summary>
        public List<string> AllowedCostCategories { get; set; }
        /// <summary>
        /// Read only through IsWarehouseAllowed, and only in Full mode. Branches taken when
        /// IsItemCostManagedByWarehouse is false never call IsWarehouseAllowed, so there this list
        /// has no effect.
        /// </summary>
        public List<string> AllowedWarehouses { get; set; }
        /// <summary>
        /// Checked by Calculate whatever the Mode: the first and goods passes compare it with
        /// ItemCode, while the second pass uses its entries as keys into ItemsKeys. An empty list
        /// makes Calculate roll up nothing; CalculateSingle ignores it.
        /// </summary>
        public List<string> AllowedItems { get; set; }
        /// <summary>
        /// When false, Calculate skips its first item pass and RollUpGood uses semi-good clones as
        /// they were cloned, instead of rolling them up first.
        /// </summary>
        public bool EnableDeepRollUp { get; set; }
        /// <summary>
        /// When true, RollUpGood recalculates a good even if IsCalculated is already set, and
        /// CalculateResources replaces the good's BatchSize with the batch size passed down. It is
        /// also handed to the costed BOM data manager and recorded in the saved configuration.
        /// </summary>
        public bool UseFinalGoodBatchSize { get; set; }
        public bool CalculateCostedBom { get; set; }

        /// <summary>
        /// Full turns on the category and warehouse filters; any other value lets every category
        /// and warehouse through.
        /// </summary>
        public RollUpMode Mode { get; set; }
        /// <summary>
        /// Compared with Good.BillOfMaterialsEntryId by CalculateSingle to pick the one good to
        /// roll up.
        /// </summary>
        public string SingleCode { get; set; }
        /// <summary>
        /// The only cost category CalculateSingle reads; an item or the good without it makes
        /// CalculateSingle throw before finishing.
        /// </summary>
        public string SingleCostCategoryCode { get; set; }
        /// <summary>
        /// Assigned to the chosen good's BatchSize and passed to RollUpGood by CalculateSingle; the
        /// list constructor sets it to 1.
        /// </summary>
        public decimal SingleBatchSize { get; set; }

        /// <summary>
        /// Supplies Items, Goods, ItemsKeys, Resources and InitialCosts. The calculator writes its
        /// results into the Detail and Rolled objects reached through this manager rather than
        /// returning them.
        /// </summary>
        private DynamicCostingDataManager Manager;

        /// <summary>
        /// Sets up a single-BOM run. The allowed lists start empty and deep roll-up is always on,
        /// so with this constructor Calculate skips every item and good and only CalculateSingle
        /// does any work; finalGoodBatchSize becomes SingleBatchSize.
        /// </summary>
        public DynamicCostingCalculator(DynamicCostingDataManager manager, RollUpMode mode, CoproductCalculationType coproductCalcType, ScrapCalculationType scrapCalcType, string bomCode, string costCategory, decimal finalGoodBatchSize, bool useFinalGoodBatchSize = false, bool calculateCostedBom = false)
        {
            Manager = manager;
            CoproductCalculation = coproductCalcType;
            ScrapCalculation = scrapCalcType;
            AllowedCostCategories = new List<string>();
            AllowedWarehouses = new List<string>();
            AllowedItems = new List<string>();
            EnableDeepRollUp = true;
            UseFinalGoodBatchSize = useFinalGoodBatchSize;
            CalculateCostedBom = calculateCostedBom;

            Mode = mode;
            SingleCode = bomCode;
            SingleCostCategoryCode = costCategory;
            SingleBatchSize = finalGoodBatchSize;
        }

        /// <summary>
        /// Sets up a multi-item run for Calculate. The three lists are stored as given, not copied,
        /// so later changes by the caller are seen by the filters; a null list makes the first
        /// Contains call on it throw. The single-mode fields get neutral values: empty codes and a
        /// batch size of 1.
        /// </summary>
        public DynamicCostingCalculator(DynamicCostingDataManager manager, RollUpMode mode, CoproductCalculationType coproductCalcType, ScrapCalculationType scrapCalcType, List<string> allowedCostCategories, List<string> allowedWarehouses, List<string> allowedItems, bool enableDeepRollUp = true, bool useFinalGoodBatchSize = false, bool calculateCostedBom = false)
        {
            Manager = manager;
            CoproductCalculation = coproductCalcType;
            ScrapCalculation = scrapCalcType;
            AllowedCostCategories = allowedCostCategories;
            AllowedWarehouses = allowedWarehouses;
            AllowedItems = allowedItems;
            EnableDeepRollUp = enableDeepRollUp;
            UseFinalGoodBatchSize = useFinalGoodBatchSize;
            CalculateCostedBom = calculateCostedBom;

            Mode = mode;
            SingleCode = "";
            SingleCostCategoryCode = "";
            SingleBatchSize = 1;
        }

        /// <summary>
        /// Runs the four passes in a fixed order, because goods read the raw-material Rolled rows
        /// that the item passes fill. itemNo is a running counter shared with the caller through
        /// ref; every visited entry raises it by one, skipped ones included, and every thousandth
        /// value advances the progress bar. Exceptions for missing data (DC001 to DC003, DC062)
        /// escape and stop the run, while failures inside a roll-up are registered instead.
        /// </summary>
        [Log]
        public void Calculate(SAPbouiCOM.ProgressBar progressBar, ref int itemNo)
        {
            // First pass: every allowed item in Manager.Items has each allowed cost category reset
            // and rolled up from InitialCosts.
            if (EnableDeepRollUp)
            {
                Manager.LogMessageToFile("RollUpCalculator_CalculatingItems");
                foreach (KeyValuePair<string, Item> item in Manager.Items)
                {
                    itemNo++;
                    // The bar moves one step per 1000 counted entries and wraps instead of
                    // reaching Maximum: with Maximum 10 and Value 9, Value is set to 1 and then
                    // raised to 2. A null progressBar only turns this display off.
                    if (itemNo % 1000 == 0 && progressBar != null)
                    {
                        if (progressBar.Value == progressBar.Maximum - 1)
                        {
                            progressBar.Value = 1;
                        }
                        progressBar.Value += 1;
                    }

                    // Filtering is on the entry's ItemCode, not on the dictionary key, so every
                    // entry whose ItemCode is listed passes, whatever its key.
                    if (AllowedItems.Contains(item.Value.ItemCode) == false)
                    {
                        continue;
                    }


                    Item data = null;
                    try
                    {
                        // Re-reads the entry just enumerated; the catch turns any failure into the
                        // translated DC001 message, which Calculate does not catch, so it ends the
                        // run.
                        data = Manager.Items[item.Key];
                    }
                    catch
                    {
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForItem",
                                    item.Value.ItemCode, "(DC001)"));
                    }
                    // Each allowed category is handled on its own, because Detail and Rolled
                    // records are kept per category in Costing.
                    foreach (string costCategory in data.Costing.Keys)
                    {
                        if (IsCostCategoryAllowed(costCategory) == false)
                        {
                            continue;
                        }

                        ItemCosting itemData = null;
                        try
                        {
                            // A failure here throws DC002 out of Calculate rather than being
                            // registered.
                            itemData = data.Costing[costCategory];
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForItem",
                                       item.Value.ItemCode, costCategory, "(DC002)"));
                        }
                        try
                        {
                            // ResetItemCosts runs first: it zeroes non-manual detail costs and all
                            // Rolled fields, so RollUpItem starts from clean values while manual
                            // costs survive.
                            ResetItemCosts(itemData);
                            RollUpItem(item.Value.ItemCode, itemData, item.Value.ValuationMethod);
                        }
                        catch (Exception ex)
                        {
                            // The break leaves this item's category loop after the first failure,
                            // so its remaining categories keep their previous values, while the
                            // outer loop goes on with the next item.
                            RegisterError(ErrorType.StandardItemRollUp, 2001, ex, item.Value.ItemCode, data.RevisionCode, costCategory);
                            break;
                        }
                    }

                }
            }

            // Second pass: for each allowed key, the keys listed in ItemsKeys under it are rolled
            // up as items too, even if the first pass already handled them or their own code is
            // not in AllowedItems.
            Manager.LogMessageToFile("RollUpCalculator_CalculatingRawMaterials");
            foreach (string itemKey in AllowedItems)
            {
                itemNo++;
                // Same progress stepping as the first pass; the counter keeps running across all
                // four passes.
                if (itemNo % 1000 == 0 && progressBar != null)
                {
                    if (progressBar.Value == progressBar.Maximum - 1)
                    {
                        progressBar.Value = 1;
                    }
                    progressBar.Value += 1;
                }

                // An allowed key with no ItemsKeys entry is skipped.
                if (Manager.ItemsKeys.ContainsKey(itemKey) == false)
                {
                    continue;
                }

                List<string> manualRawMaterialKeys = Manager.ItemsKeys[itemKey];

                // A null or empty key list does nothing; empty strings inside the list are skipped
                // below.
                if (manualRawMaterialKeys != null && manualRawMaterialKeys.Count() > 0)
                {
                    foreach (string itemKeyOne in manualRawMaterialKeys)
                    {
                        if (string.IsNullOrEmpty(itemKeyOne))
                        {
                            continue;
                        }
                        // This lookup is outside any try, so a listed key missing from
                        // Manager.Items throws KeyNotFoundException out of Calculate.
                        Item data = Manager.Items[itemKeyOne];
                        foreach (string costCategory in data.Costing.Keys)
                        {
                            if (IsCostCategoryAllowed(costCategory) == false)
                            {
                                continue;
                            }

                            ItemCosting itemData = null;
                            try
                            {
                                // A category missing here is reported with DC062 and the listed
                                // item's own code.
                                itemData = data.Costing[costCategory];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForItem",
                                           data.ItemCode, costCategory, "(DC062)"));
                            }

                            try
                            {
                                // Same reset-then-roll order as the first pass; a failure is
                                // registered with 2001 and ends this item's categories.
                                ResetItemCosts(itemData);
                                RollUpItem(data.ItemCode, itemData, data.ValuationMethod);
                            }
                            catch (Exception ex)
                            {
                                RegisterError(ErrorType.StandardItemRollUp, 2001, ex, data.ItemCode, data.RevisionCode, costCategory);
                                break;
                            }
                        }
                    }
                }
            }

            // Third pass: each good whose ItemCode is allowed is rolled up through RollUpGood,
            // with its own BatchSize as the final-good batch size.
            Manager.LogMessageToFile("RollUpCalculator_CalculatingGoods");
            foreach (KeyValuePair<string, Good> good in Manager.Goods)
            {
                itemNo++;
                if (itemNo % 1000 == 0 && progressBar != null)
                {
                    if (progressBar.Value == progressBar.Maximum - 1)
                    {
                        progressBar.Value = 1;
                    }
                    progressBar.Value += 1;
                }

                Good matchingGood = good.Value;

                if (AllowedItems.Contains(matchingGood.ItemCode) == false)
                {
                    continue;
                }

                // RollUpGood computes every allowed category of the good at once, so at most the
                // first allowed category here does the work; later iterations find IsCalculated
                // set and return at once, unless UseFinalGoodBatchSize forces a full recalculation
                // on each iteration.
                foreach (string costCategory in matchingGood.Costing.Keys)
                {
                    if (IsCostCategoryAllowed(costCategory) == false)
                    {
                        continue;
                    }

                    ItemCosting itemData = null;
                    try
                    {
                        // A category missing from the good's costing throws DC003 and ends the
                        // whole run.
                        itemData = matchingGood.Costing[costCategory];
                    }
                    catch
                    {
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                            matchingGood.ItemCode, matchingGood.RevisionCode, costCategory, "(DC003)"));
                    }

                    try
                    {
                        // A false result means a semi-good below failed and was already registered
                        // under 2004 or 2005; this adds a 2002 entry for the good and stops its
                        // remaining categories.
                        if (RollUpGood(matchingGood, UseFinalGoodBatchSize, matchingGood.BatchSize) == false)
                        {
                            Exception ex = new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingFinishedGoodRollUpFailed", matchingGood.ItemCode, matchingGood.RevisionCode, costCategory));
                            RegisterError(ErrorType.FinishedGoodRollUp, 2002, ex, matchingGood.ItemCode, matchingGood.RevisionCode, costCategory);
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from any calculation step, such as a missing category or
                        // resource, are registered as 2003 and end this good's categories.
                        RegisterError(ErrorType.FinishedGoodRollUp, 2003, ex, matchingGood.ItemCode, matchingGood.RevisionCode, costCategory);
                        break;
                    }
                }

            }

            // Fourth pass: for every allowed good and category, prepares the costed bill of
            // materials data and stores its configuration string on the good's costing. It runs
            // even for goods whose roll-up failed in the third pass.
            Manager.LogMessageToFile("RollUpCalculator_CalculatingCostedBomData");
            foreach (KeyValuePair<string, Good> good in Manager.Goods)
            {
                itemNo++;
                if (itemNo % 1000 == 0 && progressBar != null)
                {
                    if (progressBar.Value == progressBar.Maximum - 1)
                    {
                        progressBar.Value = 1;
                    }
                    progressBar.Value += 1;
                }

                Good matchingGood = good.Value;


                if (AllowedItems.Contains(matchingGood.ItemCode) == false)
                {
                    continue;
                }

                foreach (string costCategory in matchingGood.Costing.Keys)
                {
                    if (IsCostCategoryAllowed(costCategory) == false)
                    {
                        continue;
                    }

                    // One data manager per category is created on first use and kept on the good,
                    // so a later run reuses it and calls SetData on it again.
                    if (!matchingGood.CostedBomDataManager.ContainsKey(costCategory))
                        matchingGood.CostedBomDataManager.Add(costCategory, new CostedBillOfMaterialsDataManager());

                    // The two calculation settings are passed as booleans that are true only for
                    // OwnCostingValues.
                    matchingGood.CostedBomDataManager[costCategory].SetData(
                        Manager.Token,
                        matchingGood.BillOfMaterialsEntryId,
                        costCategory, UseFinalGoodBatchSize,
                        CoproductCalculation == CoproductCalculationType.OwnCostingValues,
                        ScrapCalculation == ScrapCalculationType.OwnCostingValues);

                    try
                    {
                        // The good's decimal BatchSize is converted to double with the invariant
                        // culture for Initialize.
                        matchingGood.CostedBomDataManager[costCategory].Initialize(false, "", UseFinalGoodBatchSize,
                                        Convert.ToDouble(matchingGood.BatchSize, CultureInfo.InvariantCulture));

                        // GetSavedCostedBomConfiguration reads the category's Data from this
                        // manager, so it is called only after Initialize. An exception from either
                        // step is registered as 2006 and ends this good's categories.
                        matchingGood.Costing[costCategory].SavedCostedBomConfiguration = GetSavedCostedBomConfiguration(matchingGood,
                            costCategory);
                    }
                    catch (Exception ex)
                    {
                        RegisterError(ErrorType.CostedBomCalculation, 2006, ex, matchingGood.ItemCode, matchingGood.RevisionCode, costCategory);
                        break;
                    }

                    // A manager that reports IsExtracted false after Initialize is treated as
                    // lacking data for the category and registered as 2007.
                    if (matchingGood.CostedBomDataManager[costCategory].IsExtracted == false)
                    {
                        Exception ex = new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategory",
                            matchingGood.ItemCode, matchingGood.RevisionCode, costCategory));
                        RegisterError(ErrorType.CostedBomCalculation, 2007, ex, matchingGood.ItemCode, matchingGood.RevisionCode, costCategory);
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Builds a SavedCostedBomConfiguration from the category's costed BOM Data, the good's
        /// default routing and the run flags, and returns its database string form. The
        /// raw-material flag is always false, and the coproduct and scrap flags come from the data
        /// manager, not from CoproductCalculation and ScrapCalculation. The category must already
        /// be in CostedBomDataManager, or the indexer throws.
        /// </summary>
        private string GetSavedCostedBomConfiguration(Good goodData, string costCategoryCode)
        {
            Documents.Costing.ItemCosting.SavedCostedBomConfiguration requestConfiguration = new Documents.Costing.ItemCosting.SavedCostedBomConfiguration();
            requestConfiguration.WarehouseCode = goodData.CostedBomDataManager[costCategoryCode].Data.WarehouseCode;
            requestConfiguration.RoutingCode = GetDefaultRoutingCode(goodData);
            requestConfiguration.Quantity = goodData.CostedBomDataManager[costCategoryCode].Data.Quantity;
            requestConfiguration.BatchSize = goodData.CostedBomDataManager[costCategoryCode].Data.BatchSize;
            requestConfiguration.CostCategoryBatchSize = goodData.CostedBomDataManager[costCategoryCode].Data.OriginalBatchSize;
            requestConfiguration.Yield = goodData.CostedBomDataManager[costCategoryCode].Data.Yield;
            requestConfiguration.WereRealRawMaterialsCostsUsed = false;
            requestConfiguration.WasFinalGoodRelatedBatchSizeUsed = UseFinalGoodBatchSize;
            requestConfiguration.WereOwnCoproductsCostsUsed = Manager.UseOwnCoproductsCosts;
            requestConfiguration.WereOwnScrapCostsUsed = Manager.UseOwnScrapCosts;

            return requestConfiguration.GetConfigurationAsDatabaseValue();
        }

        /// <summary>
        /// Returns the RoutingCode of the first routing flagged IsRollUpDefault, or an empty string
        /// when the good has no routings or none is flagged; the nested checks all lead to one of
        /// those two results.
        /// </summary>
        private string GetDefaultRoutingCode(Good goodData)
        {
            if (goodData.Routings.Count() == 0)
            {
                return "";
            }
            else
            {
                // When several routings are flagged, the first in list order wins.
                var routings = goodData.Routings.Where(x => x.IsRollUpDefault == true);

                if (routings.Count() == 0)
                {
                    return "";
                }
                else
                {
                    var result = routings.FirstOrDefault();
                    if (result != null)
                    {
                        return result.RoutingCode;
                    }
                    else
                        return "";
                }
            }
        }

        /// <summary>
        /// Rolls up every item in Manager.Items for SingleCostCategoryCode only, without
        /// AllowedItems filtering, then rolls up the one good whose BillOfMaterialsEntryId equals
        /// SingleCode. Unlike Calculate it takes no progress bar and builds no costed BOM data.
        /// </summary>
        [Log]
        public void CalculateSingle()
        {
            foreach (KeyValuePair<string, Item> item in Manager.Items)
            {
                Item data = null;
                try
                {
                    data = Manager.Items[item.Key];
                }
                catch
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForItem",
                            item.Value.ItemCode, "(DC004)"));
                }

                ItemCosting itemData = null;
                try
                {
                    // Every item must have SingleCostCategoryCode; the first one without it throws
                    // DC005 out of this method.
                    itemData = data.Costing[SingleCostCategoryCode];
                }
                catch
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForItem",
                               item.Value.ItemCode, SingleCostCategoryCode, "(DC005)"));
                }
                try
                {
                    ResetItemCosts(itemData);
                    RollUpItem(item.Value.ItemCode, itemData, item.Value.ValuationMethod);
                }
                catch (Exception ex)
                {
                    RegisterError(ErrorType.StandardItemRollUp, 2001, ex, item.Value.ItemCode, data.RevisionCode, SingleCostCategoryCode);
                    // Here break leaves the loop over items, not over categories, so the first
                    // registered failure stops the remaining items from being rolled up; the good
                    // is still processed below.
                    break;
                }
            }

            // FirstOrDefault yields the first pair whose good has the matching entry id; when none
            // matches it yields a default pair whose Value is null, and the lookups below then
            // fail with a NullReferenceException.
            var good = Manager.Goods.Where(x => x.Value.BillOfMaterialsEntryId == SingleCode).FirstOrDefault();
            var matchingGood = good.Value;
            ItemCosting goodData = null;
            try
            {
                // A good without SingleCostCategoryCode throws DC006 out of CalculateSingle.
                goodData = matchingGood.Costing[SingleCostCategoryCode];
            }
            catch
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                    matchingGood.ItemCode, matchingGood.RevisionCode, SingleCostCategoryCode, "(DC006)"));
            }
            try
            {
                // The good's BatchSize is set to SingleBatchSize before roll-up;
                // CalculateResources reads this BatchSize when UseFinalGoodBatchSize is off.
                matchingGood.BatchSize = SingleBatchSize;
                // If the good is already marked IsCalculated and UseFinalGoodBatchSize is false,
                // RollUpGood returns true at once and SingleBatchSize has no effect on the costs.
                if (RollUpGood(matchingGood, UseFinalGoodBatchSize, SingleBatchSize) == false)
                {
                    Exception ex = new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingFinishedGoodRollUpFailed", matchingGood.ItemCode, matchingGood.RevisionCode, SingleCostCategoryCode));
                    RegisterError(ErrorType.FinishedGoodRollUp, 2002, ex, matchingGood.ItemCode, matchingGood.RevisionCode, SingleCostCategoryCode);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the calculation steps are registered as 2003 and not rethrown,
                // so CalculateSingle returns normally.
                RegisterError(ErrorType.FinishedGoodRollUp, 2003, ex, matchingGood.ItemCode, matchingGood.RevisionCode, SingleCostCategoryCode);
            }
        }

        /// <summary>
        /// Turns an exception into a translated message chosen by the error type and passes it to
        /// ExceptionHandler.RegisterError. Each message carries the error number, the exception
        /// text, the item code and revision, and for all types but SemiGoodRollUp the cost
        /// category. A type with no case leaves the message empty, and nothing is registered.
        /// </summary>
        private void RegisterError(ErrorType type, int errorNo, Exception ex, string itemCode = "", string revCode = "", string costCategoryCode = "")
        {
            string message = "";
            switch (type)
            {
                case ErrorType.StandardItemRollUp:
                    message = Translation.GetTranslatedMessage("DynamicCostingStandardItemRollUpError", errorNo, ex.Message, itemCode,
                        revCode, costCategoryCode);
                    break;
                case ErrorType.SemiGoodRollUp:
                    message = Translation.GetTranslatedMessage("DynamicCostingSemiGoodRollUpError", errorNo, ex.Message, itemCode,
                        revCode);
                    break;
                case ErrorType.FinishedGoodRollUp:
                    message = Translation.GetTranslatedMessage("DynamicCostingFinishedGoodRollUpError", errorNo, ex.Message, itemCode,
                        revCode, costCategoryCode);
                    break;
                case ErrorType.CostedBomCalculation:
                    message = Translation.GetTranslatedMessage("DynamicCostingCalculatingCostedBomError", errorNo, ex.Message, itemCode,
                        revCode, costCategoryCode);
                    break;
            }

            if (string.IsNullOrEmpty(message) == false)
            {
                ExceptionHandler.RegisterError(message, true, ex);
                // Only a UIDI connection also shows the exception text briefly on the status bar;
                // other connection types just register the error.
                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    ConnectionHolder.Application.StatusBar.SetText(ex.Message, SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Rolls up one good for all allowed categories and reports success. It returns true at
        /// once for a good already marked IsCalculated unless useFinalGoodBatchSize is set.
        /// Otherwise it rolls up each BOM raw material as a cloned semi-good, returning false as
        /// soon as one fails, then runs the cost steps and sets IsCalculated. Exceptions from the
        /// cost steps are not caught here and reach the caller.
        /// </summary>
        private bool RollUpGood(Good goodData, bool useFinalGoodBatchSize = false, decimal finalGoodBatchSize = 1)
        {
            if ((goodData.IsCalculated == true) && (useFinalGoodBatchSize == false))
            {
                return true;
            }

            // Calculation should based on quantity of 1. But the good should be updated after calculations are completed.
            // Resources owerheads should be based on quantity or batch size depending on configuration.
            goodData.Recalculate(1);
            // Collects the semi-good clones, one per BOM raw-material line, for CalculateLlCosts.
            List<Good> semiGoods = new List<Good>(1);

            #region Recalculating Raw Materials
            foreach (RawMaterial rawMaterial in goodData.RawMaterials)
            {
                if (rawMaterial.IsBillOfMaterials == true)
                {
                    Good semiGood = null;
                    try
                    {
                        // The semi-good is looked up under its item and revision key and cloned;
                        // the roll-up below runs on the clone, and that clone is what
                        // CalculateLlCosts later reads. A missing key throws DC007 to the caller.
                        string itemKey = DynamicCostingDataManager.GetItemKey(rawMaterial.ItemCode, rawMaterial.RevisionCode);
                        semiGood = Manager.Goods[itemKey].Clone();
                    }
                    catch
                    {
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForRawMaterial",
                        rawMaterial.ItemCode, rawMaterial.RevisionCode, "(DC007)"));
                    }

                    // A semi-good is rolled up only when deep roll-up is on and it is either not
                    // yet calculated or the final-good batch size is in use; otherwise its costs
                    // are taken as they are.
                    if ((EnableDeepRollUp == true) && ((semiGood.IsCalculated == false) | (useFinalGoodBatchSize == true)))
                    {
                        try
                        {
                            // The nested call uses this call's useFinalGoodBatchSize. When it is
                            // on, the same final-good batch size is passed to every level;
                            // otherwise the parent's own BatchSize becomes the semi-good's batch.
                            if (RollUpGood(semiGood, useFinalGoodBatchSize, useFinalGoodBatchSize ? finalGoodBatchSize : goodData.BatchSize) == false)
                            {
                                Exception ex = new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingSemiGoodRollUpFailed", semiGood.ItemCode, semiGood.RevisionCode));
                                // A nested roll-up returning false is registered as 2004, and one
                                // that throws as 2005; either way this good returns false without
                                // running its own cost steps and without being marked calculated.
                                RegisterError(ErrorType.SemiGoodRollUp, 2004, ex, semiGood.ItemCode, semiGood.RevisionCode);
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            RegisterError(ErrorType.SemiGoodRollUp, 2005, ex, semiGood.ItemCode, semiGood.RevisionCode);
                            return false;
                        }
                    }


                    // The line's Sequence is copied onto the clone so CalculateLlCosts can pair it
                    // with its raw-material line even when the same item and revision appear
                    // twice.
                    semiGood.Sequence = rawMaterial.Sequence;

                    semiGoods.Add(semiGood);
                }
            }
            #endregion


            // The order matters: NeutralizeRolledCosts clears the sums; CalculateAtlCosts sets
            // AtlMaterial and resets AtlResources to 0; the Ll and Ca steps add to their fields;
            // CalculateResources adds to AtlResources and the Atl overheads, so it must follow
            // that reset; CalculateManual then overwrites rows held by manual details;
            // RecalculateCostingDetails copies the resulting TcTotal back into automatic details.
            NeutralizeRolledCosts(goodData);
            CalculateAtlCosts(goodData);
            CalculateLlCosts(goodData, semiGoods);
            CalculateCaCosts(goodData);
            CalculateResources(goodData, useFinalGoodBatchSize, finalGoodBatchSize);
            CalculateManual(goodData);
            RecalculateCostingDetails(goodData);

            // Set only on the success path, so a good whose semi-good failed is tried again by the
            // next RollUpGood call.
            goodData.IsCalculated = true;

            return true;
        }

        /// <summary>
        /// In Full mode a category passes only if it is in AllowedCostCategories; in any other mode
        /// every category passes, so an empty list blocks all categories only in Full mode.
        /// </summary>
        private bool IsCostCategoryAllowed(string costCategory)
        {
            if (Mode == RollUpMode.Full)
            {
                return (AllowedCostCategories.Contains(costCategory));
            }
            else
                return true;
        }

        /// <summary>
        /// Same rule for warehouses against AllowedWarehouses: filtering applies only in Full mode.
        /// </summary>
        private bool IsWarehouseAllowed(string warehouse)
        {
            if (Mode == RollUpMode.Full)
            {
                return (AllowedWarehouses.Contains(warehouse));
            }
            else
                return true;
        }

        /// <summary>
        /// Zeroes the twelve Atl, Ll and Ca fields of every Rolled row in each allowed category,
        /// for all warehouses and routings. The later steps add to these fields with +=, so without
        /// this a second roll-up of the same good would add its costs on top of the first. Detail
        /// costs are left alone.
        /// </summary>
        private void NeutralizeRolledCosts(Good matchingGood)
        {
            foreach (string costCategory in matchingGood.Costing.Keys)
            {
                if (!IsCostCategoryAllowed(costCategory))
                {
                    continue;
                }

                ItemCosting itemData = null;
                try
                {
                    itemData = matchingGood.Costing[costCategory];
                }
                catch
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                           matchingGood.ItemCode, matchingGood.RevisionCode, costCategory, "(DC008)"));
                }
                foreach (Rolled rolled in itemData.Rolled)
                {
                    rolled.AtlMaterial = 0;
                    rolled.AtlResources = 0;
                    rolled.AtlFixedOverhead = 0;
                    rolled.AtlVariableOverhead = 0;
                    rolled.LlMaterial = 0;
                    rolled.LlResources = 0;
                    rolled.LlFixedOverhead = 0;
                    rolled.LlVariableOverhead = 0;
                    rolled.CaMaterial = 0;
                    rolled.CaResources = 0;
                    rolled.CaFixedOverhead = 0;
                    rolled.CaVariableOverhead = 0;

                }
            }
        }

        /// <summary>
        /// Copies the rolled TcTotal into each automatic detail's Cost and adds the detail's fixed
        /// and variable overhead subtotals to the matching row's Atl overheads. Rows are matched by
        /// warehouse when costs are managed by warehouse, and by the default roll-up routing when
        /// the good has routings, giving four branches. With routings, First needs at least one
        /// routing flagged IsRollUpDefault, otherwise it throws InvalidOperationException out of
        /// RollUpGood.
        /// </summary>
        private void RecalculateCostingDetails(Good goodData)
        {
            if (DynamicCostingDataManager.IsItemCostManagedByWarehouse)
            {
                if (goodData.Routings.Count > 0)
                {
                    var routings = goodData.Routings.Where(x => x.IsRollUpDefault == true);
                    // Only the first flagged routing is used; rows of other routings keep their
                    // values and do not feed the detail.
                    Routing singleRouting = routings.First();
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        List<Detail> details = null;
                        try
                        {
                            details = goodData.Costing[costCategory].Details;
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                  goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC009)"));
                        }

                        foreach (Detail detail in details)
                        {
                            if (!IsWarehouseAllowed(detail.WarehouseCode))
                            {
                                continue;
                            }
                            // Only Automatic and AutomaticWithNoRollUp details take their cost
                            // from the rolled total; manual and price-list details keep the cost
                            // set by earlier steps.
                            if (detail.Type == DetailType.Automatic || detail.Type == DetailType.AutomaticWithNoRollUp)
                            {
                                List<Rolled> rolled = null;
                                try
                                {
                                    rolled = goodData.Costing[costCategory].Rolled;
                                }
                                catch
                                {
                                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                               goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC010)"));
                                }
                                foreach (Rolled rolledOne in rolled)
                                {
                                    if (!IsWarehouseAllowed(rolledOne.WarehouseCode))
                                    {
                                        continue;
                                    }
                                    // When several rows match, detail.Cost ends with the last
                                    // matching row's TcTotal, while each matching row gets the
                                    // overheads added.
                                    if (rolledOne.WarehouseCode == detail.WarehouseCode && rolledOne.RoutingCode == singleRouting.RoutingCode)
                                    {
                                        detail.Cost = rolledOne.TcTotal;
                                        // The TcTotal copied above is read before these additions
                                        // are made.
                                        rolledOne.AtlFixedOverhead += detail.FixedOverheadSubTotal;
                                        rolledOne.AtlVariableOverhead += detail.VariableOverheadSubTotal;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // There are no routings
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        List<Detail> details = null;
                        try
                        {
                            details = goodData.Costing[costCategory].Details;
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                  goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC011)"));
                        }
                        foreach (Detail detail in details)
                        {
                            if (!IsWarehouseAllowed(detail.WarehouseCode))
                            {
                                continue;
                            }
                            if (detail.Type == DetailType.Automatic || detail.Type == DetailType.AutomaticWithNoRollUp)
                            {
                                List<Rolled> rolled = null;
                                try
                                {
                                    rolled = goodData.Costing[costCategory].Rolled;
                                }
                                catch
                                {
                                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                              goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC012)"));
                                }
                                foreach (Rolled rolledOne in rolled)
                                {
                                    if (!IsWarehouseAllowed(rolledOne.WarehouseCode))
                                    {
                                        continue;
                                    }
                                    // Without routings, rows are matched on warehouse alone, so
                                    // rows of every routing code in that warehouse are updated.
                                    if (rolledOne.WarehouseCode == detail.WarehouseCode)
                                    {
                                        detail.Cost = rolledOne.TcTotal;
                                        rolledOne.AtlFixedOverhead += detail.FixedOverheadSubTotal;
                                        rolledOne.AtlVariableOverhead += detail.VariableOverheadSubTotal;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {// Item cost not managed by a warehouse
                // Without warehouse management warehouse codes are ignored; with routings, every
                // row of the default routing matches every automatic detail.
                if (goodData.Routings.Count > 0)
                {
                    var routings = goodData.Routings.Where(x => x.IsRollUpDefault == true);
                    Routing singleRouting = routings.First();
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        List<Detail> details = null;
                        try
                        {
                            details = goodData.Costing[costCategory].Details;
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                  goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC013)"));
                        }
                        foreach (Detail detail in details)
                        {
                            if (detail.Type == DetailType.Automatic || detail.Type == DetailType.AutomaticWithNoRollUp)
                            {
                                List<Rolled> rolled = null;
                                try
                                {
                                    rolled = goodData.Costing[costCategory].Rolled;
                                }
                                catch
                                {
                                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                               goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC014)"));
                                }
                                foreach (Rolled rolledOne in rolled)
                                {
                                    // Each automatic detail adds its overheads to every row of the
                                    // default routing, so with two automatic details a row
                                    // receives the overheads of both, and each detail's Cost ends
                                    // as the TcTotal of the last matching row.
                                    if (rolledOne.RoutingCode == singleRouting.RoutingCode)
                                    {
                                        detail.Cost = rolledOne.TcTotal;
                                        rolledOne.AtlFixedOverhead += detail.FixedOverheadSubTotal;
                                        rolledOne.AtlVariableOverhead += detail.VariableOverheadSubTotal;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // There are no routings
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        List<Detail> details = null;
                        try
                        {
                            details = goodData.Costing[costCategory].Details;
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                  goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC015)"));
                        }
                        foreach (Detail detail in details)
                        {
                            if (detail.Type == DetailType.Automatic || detail.Type == DetailType.AutomaticWithNoRollUp)
                            {
                                List<Rolled> rolled = null;
                                try
                                {
                                    rolled = goodData.Costing[costCategory].Rolled;
                                }
                                catch
                                {
                                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                              goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC016)"));
                                }
                                foreach (Rolled rolledOne in rolled)
                                {
                                    // With neither warehouse management nor routings every row
                                    // matches: detail.Cost takes the last row's TcTotal, and each
                                    // row receives the overheads of every automatic detail.
                                    detail.Cost = rolledOne.TcTotal;
                                    rolledOne.AtlFixedOverhead += detail.FixedOverheadSubTotal;
                                    rolledOne.AtlVariableOverhead += detail.VariableOverheadSubTotal;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the rolled rows of each detail whose type is neither automatic nor price
        /// list, which covers Manual, ManualWithNoRollUp and any other type. The matching rows lose
        /// everything the earlier steps computed and keep only AtlMaterial, equal to the detail
        /// cost or CostWhenZero when that cost is 0, plus the detail's overheads for the two manual
        /// types. This runs after CalculateResources, so resource costs are dropped from those
        /// rows.
        /// </summary>
        private void CalculateManual(Good goodData)
        {
            if (DynamicCostingDataManager.IsItemCostManagedByWarehouse)
            {
                foreach (string costCategory in goodData.Costing.Keys)
                {
                    if (!IsCostCategoryAllowed(costCategory))
                    {
                        continue;
                    }
                    List<Detail> details = null;
                    try
                    {
                        details = goodData.Costing[costCategory].Details;
                    }
                    catch
                    {
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                              goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC017)"));
                    }
                    foreach (Detail detail in details)
                    {
                        if (!IsWarehouseAllowed(detail.WarehouseCode))
                        {
                            continue;
                        }
                        if (detail.Type != DetailType.Automatic && detail.Type != DetailType.AutomaticWithNoRollUp && detail.Type != DetailType.PriceList && detail.Type != DetailType.PriceListWithNoRollUp)
                        {

                            List<Rolled> rolled = null;
                            try
                            {
                                rolled = goodData.Costing[costCategory].Rolled;
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                          goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC018)"));
                            }
                            foreach (Rolled rolledOne in rolled)
                            {
                                if (!IsWarehouseAllowed(rolledOne.WarehouseCode))
                                {
                                    continue;
                                }
                                // Only rows in the detail's own warehouse are overwritten.
                                if (rolledOne.WarehouseCode != detail.WarehouseCode)
                                {
                                    continue;
                                }

                                // All twelve fields are cleared first so Ll and Ca sums from this
                                // roll-up do not remain on a manually costed row.
                                rolledOne.AtlMaterial = 0;
                                rolledOne.AtlResources = 0;
                                rolledOne.AtlFixedOverhead = 0;
                                rolledOne.AtlVariableOverhead = 0;
                                rolledOne.LlMaterial = 0;
                                rolledOne.LlResources = 0;
                                rolledOne.LlFixedOverhead = 0;
                                rolledOne.LlVariableOverhead = 0;
                                rolledOne.CaMaterial = 0;
                                rolledOne.CaResources = 0;
                                rolledOne.CaFixedOverhead = 0;
                                rolledOne.CaVariableOverhead = 0;

                                // Example: a Cost of 0 with CostWhenZero 4.5 gives AtlMaterial
                                // 4.5; a Cost of 7 gives 7 whatever CostWhenZero is.
                                rolledOne.AtlMaterial = (detail.Cost == 0 ? detail.CostWhenZero : detail.Cost);
                                // Only the two manual types carry their overhead subtotals onto
                                // the row; any other type handled here leaves the Atl overheads at
                                // 0.
                                if (detail.Type == DetailType.Manual || detail.Type == DetailType.ManualWithNoRollUp)
                                {
                                    rolledOne.AtlFixedOverhead = detail.FixedOverheadSubTotal;
                                    rolledOne.AtlVariableOverhead = detail.VariableOverheadSubTotal;
                                }
                            }
                        }
                    }
                }
            }
            else
            { // Item not managed by a warehouse

                // Without warehouse management every rolled row of the category is overwritten by
                // each such detail, so with several such details the last one's values remain.
                foreach (string costCategory in goodData.Costing.Keys)
                {
                    if (!IsCostCategoryAllowed(costCategory))
                    {
                        continue;
                    }
                    List<Detail> details = null;
                    try
                    {
                        details = goodData.Costing[costCategory].Details;
                    }
                    catch
                    {
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                              goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC019)"));
                    }
                    foreach (Detail detail in details)
                    {
                        if (detail.Type != DetailType.Automatic && detail.Type != DetailType.AutomaticWithNoRollUp && detail.Type != DetailType.PriceList && detail.Type != DetailType.PriceListWithNoRollUp)
                        {
                            List<Rolled> rolled = null;
                            try
                            {
                                rolled = goodData.Costing[costCategory].Rolled;
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                          goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC020)"));
                            }
                            foreach (Rolled rolledOne in rolled)
                            {
                                rolledOne.AtlMaterial = 0;
                                rolledOne.AtlResources = 0;
                                rolledOne.AtlFixedOverhead = 0;
                                rolledOne.AtlVariableOverhead = 0;
                                rolledOne.LlMaterial = 0;
                                rolledOne.LlResources = 0;
                                rolledOne.LlFixedOverhead = 0;
                                rolledOne.LlVariableOverhead = 0;
                                rolledOne.CaMaterial = 0;
                                rolledOne.CaResources = 0;
                                rolledOne.CaFixedOverhead = 0;
                                rolledOne.CaVariableOverhead = 0;

                                rolledOne.AtlMaterial = (detail.Cost == 0 ? detail.CostWhenZero : detail.Cost);
                                if (detail.Type == DetailType.Manual || detail.Type == DetailType.ManualWithNoRollUp)
                                {
                                    rolledOne.AtlFixedOverhead = detail.FixedOverheadSubTotal;
                                    rolledOne.AtlVariableOverhead = detail.VariableOverheadSubTotal;
                                }
                            }
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Adds the cost of each default resource of every operation in every routing to the rolled
        /// rows carrying that routing's code, per allowed category. Queue, run, setup and stock
        /// time each add to AtlResources, AtlFixedOverhead and AtlVariableOverhead, mostly spread
        /// over goodQty so the result is per unit. Rows whose warehouse's first detail is manual or
        /// price list are skipped.
        /// </summary>
        private void CalculateResources(Good goodData, bool useFinalGoodBatchSize = false, decimal finalGoodBatchSize = 1)
        {
            foreach (Routing routing in goodData.Routings)
            {
                foreach (Operation operation in routing.Operations)
                {
                    foreach (Resource resource in operation.Resources)
                    {
                        if (resource.IsDefault == false)
                        {// Extract default resources only
                            continue;
                        }
                        foreach (string costCategory in goodData.Costing.Keys)
                        {
                            if (!IsCostCategoryAllowed(costCategory))
                            {
                                continue;
                            }
                            ItemCosting goodCost = null;
                            try
                            {
                                goodCost = goodData.Costing[costCategory];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                          goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC021)"));
                            }
                            // goodQty is the batch size the costs are spread over: the final-good
                            // batch size when useFinalGoodBatchSize is set, else the good's own
                            // BatchSize.
                            var goodQty = (useFinalGoodBatchSize == true ? finalGoodBatchSize : goodData.BatchSize);

                            // With useFinalGoodBatchSize the good's BatchSize is replaced by the
                            // passed size, and the change outlives this call; otherwise it is
                            // assigned its own value.
                            goodData.BatchSize = (useFinalGoodBatchSize == true ? finalGoodBatchSize : goodData.BatchSize);
                            if (operation.IgnoreYield == false)
                            {
                                // Unless the operation ignores yield, goodQty is scaled up by the
                                // yield percentage: BatchSize 50 with Yield 80 gives 50 * 100 / 80
                                // = 62.5. A Yield of 0 here throws DivideByZeroException, as
                                // decimal division does.
                                goodQty = goodQty * 100 / goodData.Yield;
                            }

                            // A zero batch becomes 1, so costs are then charged in full to one
                            // unit; a negative batch is not changed.
                            if (goodQty == 0)
                            {
                                goodQty = 1; // To avoid 'division by zero'
                            }

                            foreach (Rolled rolled in goodCost.Rolled)
                            {
                                // Only rows of the routing being processed receive its resources;
                                // a good without routings gets no resource costs here at all.
                                if (rolled.RoutingCode != routing.RoutingCode)
                                {
                                    continue;
                                }
                                // The warehouse filter is applied only when costs are managed by
                                // warehouse.
                                if (DynamicCostingDataManager.IsItemCostManagedByWarehouse == true)
                                {
                                    if (!IsWarehouseAllowed(rolled.WarehouseCode))
                                    {
                                        continue;
                                    }
                                }
                                // Only the first detail of the row's warehouse is checked; if it
                                // is manual or price list, the row gets no resource costs.
                                var warehouseDetails = from x in goodCost.Details where x.WarehouseCode == rolled.WarehouseCode select x;
                                if ((warehouseDetails != null) && ((warehouseDetails.FirstOrDefault() != null) &&
                                    ((warehouseDetails.FirstOrDefault().Type == DetailType.Manual) ||
                                    (warehouseDetails.FirstOrDefault().Type == DetailType.ManualWithNoRollUp) ||
                                    (warehouseDetails.FirstOrDefault().Type == DetailType.PriceList) ||
                                    (warehouseDetails.FirstOrDefault().Type == DetailType.PriceListWithNoRollUp))))
                                {
                                    continue;
                                }
                                ResourceDetail resourceDetail = null;
                                try
                                {
                                    // Missing resource data, or a resource without the category,
                                    // throws DC022 or DC023 and ends this good's roll-up.
                                    resourceDetail = Manager.Resources[resource.ResourceCode];
                                }
                                catch
                                {
                                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForResource",
                                          resource.ResourceCode, "(DC022)"));
                                }

                                List<ResourceCosting> detailCosting = null;
                                try
                                {
                                    detailCosting = resourceDetail.Costing[costCategory];
                                }
                                catch
                                {
                                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForResource",
                                           resource.ResourceCode, costCategory, "(DC023)"));
                                }

                                // operationYield scales fixed times by the same yield factor:
                                // Yield 80 gives 100 / 80 = 1.25, and it is 1 when the operation
                                // ignores yield.
                                decimal operationYield = (operation.IgnoreYield == false ? 100 / goodData.Yield : 1);

                                // For cycle resources numberOfCycles is the count of whole cycles
                                // needed to cover goodQty, at least one: CycleCapacity 25 and
                                // goodQty 62.5 give capacities 25, 50, 75 and so 3 cycles. The
                                // loop requires a positive CycleCapacity.
                                if (resource.HasCycles == true)
                                {
                                    decimal capacity = resource.CycleCapacity;
                                    int numberOfCycles = 1;
                                    while (capacity < goodQty)
                                    {
                                        capacity += resource.CycleCapacity;
                                        numberOfCycles++;
                                    }
                                    // In this branch only run time is multiplied by
                                    // numberOfCycles; queue, setup and stock time are charged once
                                    // per batch.
                                    foreach (ResourceCosting costing in detailCosting)
                                    {
                                        switch (costing.CostType)
                                        {
                                            case ResourceCostType.QueueTime:
                                                // Time from the operation (UseInTimeCalculation with
                                                // a non-fixed rate) uses ResultQuantity without the
                                                // yield factor; otherwise the resource's own hours
                                                // are scaled by operationYield. Both forms are
                                                // multiplied by NumberOfResources and divided by
                                                // goodQty.
                                                if ((operation.UseInTimeCalculation == true) && ((resource.QueueRate != RateType.FixedHours) &&
                                                    (resource.QueueRate != RateType.FixedMinutes) && (resource.QueueRate != RateType.FixedTime)))
                                                {
                                                    // Example: 1 resource, ResultQuantity 2, HourlyRate
                                                    // 30 and goodQty 62.5 add 1 * (2 * 30 / 62.5) = 0.96
                                                    // to AtlResources.
                                                    rolled.AtlResources += resource.NumberOfResources * (operation.ResultQuantity * costing.HourlyRate / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.FixedOverheadSubTotal / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.VariableOverheadSubTotal / goodQty);
                                                }
                                                else
                                                {
                                                    // Example: QueueTimeInHours 0.5, operationYield
                                                    // 1.25, HourlyRate 40 and goodQty 62.5 add 0.5 *
                                                    // 1.25 * 40 / 62.5 = 0.4 per resource.
                                                    rolled.AtlResources += resource.NumberOfResources * (resource.QueueTimeInHours * operationYield * costing.HourlyRate / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (resource.QueueTimeInHours * operationYield * costing.FixedOverheadSubTotal / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (resource.QueueTimeInHours * operationYield * costing.VariableOverheadSubTotal / goodQty);
                                                }
                                                break;
                                            case ResourceCostType.RunTime:
                                                if ((operation.UseInTimeCalculation == true) && ((resource.RunRate != RateType.FixedHours) &&
                                                    (resource.RunRate != RateType.FixedMinutes) && (resource.RunRate != RateType.FixedTime)))
                                                {
                                                    rolled.AtlResources += resource.NumberOfResources * (operation.ResultQuantity * costing.HourlyRate * numberOfCycles / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.FixedOverheadSubTotal * numberOfCycles / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.VariableOverheadSubTotal * numberOfCycles / goodQty);
                                                }
                                                else
                                                {
                                                    // Example: 2 resources, RunTimeInHours 3,
                                                    // operationYield 1.25, HourlyRate 40, 3 cycles and
                                                    // goodQty 62.5 add 2 * (3 * 1.25 * 40 * 3 / 62.5) =
                                                    // 14.4 to AtlResources.
                                                    rolled.AtlResources += resource.NumberOfResources * (resource.RunTimeInHours * operationYield * costing.HourlyRate * numberOfCycles / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (resource.RunTimeInHours * operationYield * costing.FixedOverheadSubTotal * numberOfCycles / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (resource.RunTimeInHours * operationYield * costing.VariableOverheadSubTotal * numberOfCycles / goodQty);
                                                }
                                                break;
                                            case ResourceCostType.SetupTime:
                                                if ((operation.UseInTimeCalculation == true) && ((resource.SetupRate != RateType.FixedHours) &&
                                                    (resource.SetupRate != RateType.FixedMinutes) && (resource.SetupRate != RateType.FixedTime)))
                                                {// No numberOfCycles
                                                    rolled.AtlResources += resource.NumberOfResources * (operation.ResultQuantity * costing.HourlyRate / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.FixedOverheadSubTotal / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.VariableOverheadSubTotal / goodQty);
                                                }
                                                else
                                                {// No numberOfCycles
                                                    rolled.AtlResources += resource.NumberOfResources * (resource.SetupTimeInHours * operationYield * costing.HourlyRate / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (resource.SetupTimeInHours * operationYield * costing.FixedOverheadSubTotal / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (resource.SetupTimeInHours * operationYield * costing.VariableOverheadSubTotal / goodQty);
                                                }
                                                break;
                                            case ResourceCostType.StockTime:
                                                if ((operation.UseInTimeCalculation == true) && ((resource.StockRate != RateType.FixedHours) &&
                                                    (resource.StockRate != RateType.FixedMinutes) && (resource.StockRate != RateType.FixedTime)))
                                                {// No numberOfCycles
                                                    rolled.AtlResources += resource.NumberOfResources * (operation.ResultQuantity * costing.HourlyRate / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.FixedOverheadSubTotal / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.VariableOverheadSubTotal / goodQty);
                                                }
                                                else
                                                {// No numberOfCycles
                                                    rolled.AtlResources += resource.NumberOfResources * (resource.StockTimeInHours * operationYield * costing.HourlyRate / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (resource.StockTimeInHours * operationYield * costing.FixedOverheadSubTotal / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (resource.StockTimeInHours * operationYield * costing.VariableOverheadSubTotal / goodQty);
                                                }
                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without cycles, queue, setup and stock time follow the same
                                    // two formulas as above; run time is instead split by its rate
                                    // type.
                                    foreach (ResourceCosting costing in detailCosting)
                                    {
                                        switch (costing.CostType)
                                        {
                                            case ResourceCostType.QueueTime:
                                                if ((operation.UseInTimeCalculation == true) && ((resource.QueueRate != RateType.FixedHours) &&
                                                    (resource.QueueRate != RateType.FixedMinutes) && (resource.QueueRate != RateType.FixedTime)))
                                                {
                                                    rolled.AtlResources += resource.NumberOfResources * (operation.ResultQuantity * costing.HourlyRate / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.FixedOverheadSubTotal / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.VariableOverheadSubTotal / goodQty);
                                                }
                                                else
                                                {
                                                    rolled.AtlResources += resource.NumberOfResources * (resource.QueueTimeInHours * operationYield * costing.HourlyRate / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (resource.QueueTimeInHours * operationYield * costing.FixedOverheadSubTotal / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (resource.QueueTimeInHours * operationYield * costing.VariableOverheadSubTotal / goodQty);
                                                }
                                                break;
                                            case ResourceCostType.RunTime:
                                                switch (resource.RunRate)
                                                {
                                                    // Rate = Static Per Quantity
                                                    case RateType.FixedTime:
                                                    case RateType.FixedHours:
                                                    case RateType.FixedMinutes:
                                                        // Fixed run rates are charged per batch and spread
                                                        // over goodQty, like the non-time branch of the
                                                        // other cost types.
                                                        rolled.AtlResources += resource.NumberOfResources * (resource.RunTimeInHours * operationYield * costing.HourlyRate / goodQty);
                                                        rolled.AtlFixedOverhead += resource.NumberOfResources * (resource.RunTimeInHours * operationYield * costing.FixedOverheadSubTotal / goodQty);
                                                        rolled.AtlVariableOverhead += resource.NumberOfResources * (resource.RunTimeInHours * operationYield * costing.VariableOverheadSubTotal / goodQty);
                                                        break;
                                                    case RateType.FixedOperationTime: // Resource static per operation
                                                    case RateType.OperationTimeValueSettings: //(Settings is used)
                                                    default:
                                                        // Rate = Static Per Set
                                                        if (operation.UseInTimeCalculation == true)
                                                        {
                                                            // Any other run rate, the default case included, is
                                                            // neither divided by goodQty nor multiplied by
                                                            // NumberOfResources: with UseInTimeCalculation the
                                                            // operation's ResultQuantity times the rate is
                                                            // added, otherwise the resource's run hours times
                                                            // the rate and operationYield. Example:
                                                            // RunTimeInHours 2, HourlyRate 30 and operationYield
                                                            // 1.25 add 75 to AtlResources.
                                                            rolled.AtlResources += operation.ResultQuantity * costing.HourlyRate;
                                                            rolled.AtlFixedOverhead += operation.ResultQuantity * costing.FixedOverheadSubTotal;
                                                            rolled.AtlVariableOverhead += operation.ResultQuantity * costing.VariableOverheadSubTotal;
                                                        }
                                                        else
                                                        {
                                                            rolled.AtlResources += resource.RunTimeInHours * costing.HourlyRate * operationYield;
                                                            rolled.AtlFixedOverhead += resource.RunTimeInHours * costing.FixedOverheadSubTotal * operationYield;
                                                            rolled.AtlVariableOverhead += resource.RunTimeInHours * costing.VariableOverheadSubTotal * operationYield;
                                                        }
                                                        break;
                                                }
                                                break;
                                            case ResourceCostType.SetupTime:
                                                // Setup and stock time use the same two formulas as
                                                // in the cycle branch.
                                                if ((operation.UseInTimeCalculation == true) && ((resource.SetupRate != RateType.FixedHours) &&
                                                    (resource.SetupRate != RateType.FixedMinutes) && (resource.SetupRate != RateType.FixedTime)))
                                                {
                                                    rolled.AtlResources += resource.NumberOfResources * (operation.ResultQuantity * costing.HourlyRate / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.FixedOverheadSubTotal / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.VariableOverheadSubTotal / goodQty);
                                                }
                                                else
                                                {
                                                    rolled.AtlResources += resource.NumberOfResources * (resource.SetupTimeInHours * operationYield * costing.HourlyRate / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (resource.SetupTimeInHours * operationYield * costing.FixedOverheadSubTotal / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (resource.SetupTimeInHours * operationYield * costing.VariableOverheadSubTotal / goodQty);
                                                }
                                                break;
                                            case ResourceCostType.StockTime:
                                                if ((operation.UseInTimeCalculation == true) && ((resource.StockRate != RateType.FixedHours) &&
                                                    (resource.StockRate != RateType.FixedMinutes) && (resource.StockRate != RateType.FixedTime)))
                                                {
                                                    rolled.AtlResources += resource.NumberOfResources * (operation.ResultQuantity * costing.HourlyRate / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.FixedOverheadSubTotal / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (operation.ResultQuantity * costing.VariableOverheadSubTotal / goodQty);
                                                }
                                                else
                                                {
                                                    rolled.AtlResources += resource.NumberOfResources * (resource.StockTimeInHours * operationYield * costing.HourlyRate / goodQty);
                                                    rolled.AtlFixedOverhead += resource.NumberOfResources * (resource.StockTimeInHours * operationYield * costing.FixedOverheadSubTotal / goodQty);
                                                    rolled.AtlVariableOverhead += resource.NumberOfResources * (resource.StockTimeInHours * operationYield * costing.VariableOverheadSubTotal / goodQty);
                                                }
                                                break;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Credits coproduct costs to the good using each coproduct's own rolled costs. For each
        /// coproduct and allowed category it subtracts the coproduct's Tc values times its quantity
        /// share from the Ca fields of the good's rows, and copies those Tc values into the
        /// CoproductCosting row with the same code and sequence. A coproduct that is itself a BOM
        /// is rolled up first when not yet calculated, with batch size 1.
        /// </summary>
        private void CalculateCoproductsCostsBasedOnItsOwnLevel(Good goodData)
        {
            if (DynamicCostingDataManager.IsItemCostManagedByWarehouse)
            {
                foreach (Coproduct coproduct in goodData.Coproducts)
                {
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        ItemCosting goodCosting = null;
                        try
                        {
                            // The good's costing for the category receives the credits; DC024
                            // means it is missing.
                            goodCosting = goodData.Costing[costCategory];
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                      goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC024)"));
                        }
                        if (coproduct.IsBillOfMaterials)
                        {
                            Good coproductData = null;
                            try
                            {
                                // BOM coproducts are taken from Manager.Goods without Clone,
                                // unlike semi-goods in RollUpGood.
                                string ItemKey = DynamicCostingDataManager.GetItemKey(coproduct.ItemCode, coproduct.RevisionCode);
                                coproductData = Manager.Goods[ItemKey];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGoodCoproduct",
                                         coproduct.ItemCode, coproduct.RevisionCode, costCategory, "(DC025)"));
                            }
                            if (coproductData.IsCalculated == false)
                            {
                                // The result of this roll-up is not inspected; the coproduct's
                                // costing is read either way.
                                RollUpGood(coproductData, false, 1);
                            }
                            ItemCosting coproductCosting = null;
                            try
                            {
                                coproductCosting = coproductData.Costing[costCategory];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGoodCoproduct",
                                        coproduct.ItemCode, coproduct.RevisionCode, costCategory, "(DC026)"));
                            }

                            foreach (Rolled coproductRolled in coproductCosting.Rolled)
                            {
                                if (!IsWarehouseAllowed(coproductRolled.WarehouseCode))
                                {
                                    continue;
                                }
                                // Only the coproduct's row in the coproduct line's warehouse is
                                // used as the credit source.
                                if (coproductRolled.WarehouseCode != coproduct.WarehouseCode)
                                {
                                    continue;
                                }
                                // The credit goes to every allowed row of the good, not only to
                                // the row in the coproduct's warehouse.
                                foreach (Rolled goodRolled in goodCosting.Rolled)
                                {
                                    if (!IsWarehouseAllowed(goodRolled.WarehouseCode))
                                    {
                                        continue;
                                    }
                                    // For a BOM coproduct the share is the coproduct good's
                                    // Quantity over the good's Quantity: 2 over 10 gives 0.2, so a
                                    // TcMaterial of 5 lowers CaMaterial by 1. A good Quantity of 0
                                    // throws DivideByZeroException.
                                    decimal qty = coproductData.Quantity / goodData.Quantity;
                                    goodRolled.CaMaterial += -1 * coproductRolled.TcMaterial * qty;
                                    goodRolled.CaResources += -1 * coproductRolled.TcResources * qty;
                                    goodRolled.CaFixedOverhead += -1 * coproductRolled.TcFixedOverhead * qty;
                                    goodRolled.CaVariableOverhead += -1 * coproductRolled.TcVariableOverhead * qty;

                                }

                                // The CoproductCosting row is matched by item code and sequence
                                // number; its Cost, Resources and overheads take the coproduct's
                                // unscaled unit Tc values.
                                foreach (CoproductCosting costing in goodCosting.Coproducts)
                                {
                                    if (costing.CoproductCode != coproductData.ItemCode)
                                    {
                                        continue;
                                    }
                                    if (costing.SequenceNo != coproduct.SequenceNo)
                                    {
                                        continue;
                                    }
                                    // This check uses the coproduct line's warehouse, while the
                                    // item branch below checks the costing row's own warehouse.
                                    if (!IsWarehouseAllowed(coproduct.WarehouseCode))
                                    {
                                        continue;
                                    }
                                    costing.Cost = coproductRolled.TcMaterial;
                                    costing.Resources = coproductRolled.TcResources;
                                    costing.FixedOverhead = coproductRolled.TcFixedOverhead;
                                    costing.VariableOverhead = coproductRolled.TcVariableOverhead;
                                }
                            }
                        }
                        else
                        {
                            // An item coproduct is read from Manager.Items and is not rolled up
                            // here; its rolled costs are whatever the item passes last wrote.
                            Item coproductData = null;
                            try
                            {
                                string ItemKey = DynamicCostingDataManager.GetItemKey(coproduct.ItemCode, coproduct.RevisionCode);
                                coproductData = Manager.Items[ItemKey];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForCoproduct",
                                         coproduct.ItemCode, coproduct.RevisionCode, "(DC027)"));
                            }
                            ItemCosting coproductCosting = null;
                            try
                            {
                                coproductCosting = coproductData.Costing[costCategory];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGoodCoproduct",
                                  coproduct.ItemCode, coproduct.RevisionCode, costCategory, "(DC028)"));
                            }
                            foreach (Rolled coproductRolled in coproductCosting.Rolled)
                            {
                                if (!IsWarehouseAllowed(coproductRolled.WarehouseCode))
                                {
                                    continue;
                                }
                                if (coproductRolled.WarehouseCode != coproduct.WarehouseCode)
                                {
                                    continue;
                                }
                                foreach (Rolled goodRolled in goodCosting.Rolled)
                                {
                                    if (!IsWarehouseAllowed(goodRolled.WarehouseCode))
                                    {
                                        continue;
                                    }
                                    // For an item coproduct the share is the line's ResultQuantity
                                    // over the good's Quantity.
                                    decimal qty = coproduct.ResultQuantity / goodData.Quantity;
                                    goodRolled.CaMaterial += -1 * coproductRolled.TcMaterial * qty;
                                    goodRolled.CaResources += -1 * coproductRolled.TcResources * qty;
                                    goodRolled.CaFixedOverhead += -1 * coproductRolled.TcFixedOverhead * qty;
                                    goodRolled.CaVariableOverhead += -1 * coproductRolled.TcVariableOverhead * qty;

                                }

                                foreach (CoproductCosting costing in goodCosting.Coproducts)
                                {
                                    if (costing.CoproductCode != coproductData.ItemCode)
                                    {
                                        continue;
                                    }
                                    if (costing.SequenceNo != coproduct.SequenceNo)
                                    {
                                        continue;
                                    }
                                    // Here the costing row's own warehouse must be allowed.
                                    if (!IsWarehouseAllowed(costing.WarehouseCode))
                                    {
                                        continue;
                                    }
                                    costing.Cost = coproductRolled.TcMaterial;
                                    costing.Resources = coproductRolled.TcResources;
                                    costing.FixedOverhead = coproductRolled.TcFixedOverhead;
                                    costing.VariableOverhead = coproductRolled.TcVariableOverhead;
                                }
                            }
                        }
                    }
                }
            }
            else
            {// Item cost not managed by a warehouse
                // Without warehouse management no warehouse filtering or matching takes place in
                // either coproduct branch.
                foreach (Coproduct coproduct in goodData.Coproducts)
                {
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        ItemCosting goodCosting = null;
                        try
                        {
                            goodCosting = goodData.Costing[costCategory];
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                      goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC029)"));
                        }
                        if (coproduct.IsBillOfMaterials)
                        {
                            Good coproductData = null;
                            try
                            {
                                string ItemKey = DynamicCostingDataManager.GetItemKey(coproduct.ItemCode, coproduct.RevisionCode);
                                coproductData = Manager.Goods[ItemKey];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGoodCoproduct",
                                         coproduct.ItemCode, coproduct.RevisionCode, costCategory, "(DC030)"));
                            }
                            if (coproductData.IsCalculated == false)
                            {
                                RollUpGood(coproductData, false, 1);
                            }
                            ItemCosting coproductCosting = null;
                            try
                            {
                                coproductCosting = coproductData.Costing[costCategory];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGoodCoproduct",
                                        coproduct.ItemCode, coproduct.RevisionCode, costCategory, "(DC031)"));
                            }

                            // Every rolled row of the coproduct is credited to every rolled row of
                            // the good, so a coproduct with two rows credits twice, and the
                            // CoproductCosting row ends with the last row's values.
                            foreach (Rolled coproductRolled in coproductCosting.Rolled)
                            {


                                foreach (Rolled goodRolled in goodCosting.Rolled)
                                {
                                    decimal qty = coproductData.Quantity / goodData.Quantity;
                                    goodRolled.CaMaterial += -1 * coproductRolled.TcMaterial * qty;
                                    goodRolled.CaResources += -1 * coproductRolled.TcResources * qty;
                                    goodRolled.CaFixedOverhead += -1 * coproductRolled.TcFixedOverhead * qty;
                                    goodRolled.CaVariableOverhead += -1 * coproductRolled.TcVariableOverhead * qty;

                                }

                                foreach (CoproductCosting costing in goodCosting.Coproducts)
                                {
                                    if (costing.CoproductCode != coproductData.ItemCode)
                                    {
                                        continue;
                                    }
                                    if (costing.SequenceNo != coproduct.SequenceNo)
                                    {
                                        continue;
                                    }

                                    costing.Cost = coproductRolled.TcMaterial;
                                    costing.Resources = coproductRolled.TcResources;
                                    costing.FixedOverhead = coproductRolled.TcFixedOverhead;
                                    costing.VariableOverhead = coproductRolled.TcVariableOverhead;
                                }
                            }
                        }
                        else
                        {
                            Item coproductData = null;
                            try
                            {
                                string ItemKey = DynamicCostingDataManager.GetItemKey(coproduct.ItemCode, coproduct.RevisionCode);
                                coproductData = Manager.Items[ItemKey];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForCoproduct",
                                         coproduct.ItemCode, coproduct.RevisionCode, "(DC032)"));
                            }
                            ItemCosting coproductCosting = null;
                            try
                            {
                                coproductCosting = coproductData.Costing[costCategory];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGoodCoproduct",
                                  coproduct.ItemCode, coproduct.RevisionCode, costCategory, "(DC033)"));
                            }
                            // Same all-rows pairing for item coproducts, with ResultQuantity over
                            // the good's Quantity as the share.
                            foreach (Rolled coproductRolled in coproductCosting.Rolled)
                            {
                                foreach (Rolled goodRolled in goodCosting.Rolled)
                                {
                                    decimal qty = coproduct.ResultQuantity / goodData.Quantity;
                                    goodRolled.CaMaterial += -1 * coproductRolled.TcMaterial * qty;
                                    goodRolled.CaResources += -1 * coproductRolled.TcResources * qty;
                                    goodRolled.CaFixedOverhead += -1 * coproductRolled.TcFixedOverhead * qty;
                                    goodRolled.CaVariableOverhead += -1 * coproductRolled.TcVariableOverhead * qty;

                                }

                                foreach (CoproductCosting costing in goodCosting.Coproducts)
                                {
                                    if (costing.CoproductCode != coproductData.ItemCode)
                                    {
                                        continue;
                                    }
                                    if (costing.SequenceNo != coproduct.SequenceNo)
                                    {
                                        continue;
                                    }

                                    costing.Cost = coproductRolled.TcMaterial;
                                    costing.Resources = coproductRolled.TcResources;
                                    costing.FixedOverhead = coproductRolled.TcFixedOverhead;
                                    costing.VariableOverhead = coproductRolled.TcVariableOverhead;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Credits coproducts using the values stored on the good's own CoproductCosting rows
        /// instead of rolling the coproducts up. Each row matching a coproduct line by code and
        /// sequence lowers the Ca fields of the good's rows by the quantity share times the stored
        /// values, with CostWhenZero standing in for a zero Cost.
        /// </summary>
        private void CalculateCoproductsCostsBasedOnGoodLevel(Good goodData)
        {
            if (DynamicCostingDataManager.IsItemCostManagedByWarehouse)
            {
                foreach (Coproduct coproduct in goodData.Coproducts)
                {
                    // Coproduct lines outside the allowed warehouses are skipped before any
                    // category is read.
                    if (!IsWarehouseAllowed(coproduct.WarehouseCode))
                    {
                        continue;
                    }
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        ItemCosting coproductData = null;
                        try
                        {
                            coproductData = goodData.Costing[costCategory];
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                   goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC034)"));
                        }
                        foreach (CoproductCosting costing in coproductData.Coproducts)
                        {
                            if (coproduct.ItemCode != costing.CoproductCode)
                            {
                                continue;
                            }
                            if (coproduct.SequenceNo != costing.SequenceNo)
                            {
                                continue;
                            }
                            if (!IsWarehouseAllowed(costing.WarehouseCode))
                            {
                                continue;
                            }

                            // Example: ResultQuantity 3 over good Quantity 12 gives 0.25; with
                            // Cost 0 and CostWhenZero 8, the matching row's CaMaterial drops by 2.
                            decimal qty = coproduct.ResultQuantity / goodData.Quantity;

                            foreach (Rolled goodRolled in coproductData.Rolled)
                            {
                                if (!IsWarehouseAllowed(goodRolled.WarehouseCode))
                                {
                                    continue;
                                }
                                // The credit lands only on the good's row in the costing row's
                                // warehouse.
                                if (costing.WarehouseCode != goodRolled.WarehouseCode)
                                {
                                    continue;
                                }
                                goodRolled.CaMaterial += -1 * qty * (costing.Cost == 0 ? costing.CostWhenZero : costing.Cost);
                                goodRolled.CaResources += -1 * qty * costing.Resources;
                                goodRolled.CaFixedOverhead += -1 * qty * costing.FixedOverhead;
                                goodRolled.CaVariableOverhead += -1 * qty * costing.VariableOverhead;
                            }
                        }
                    }
                }
            }
            else
            {// Item cost not managed by a warehouse
                foreach (Coproduct coproduct in goodData.Coproducts)
                {
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        ItemCosting coproductData = null;
                        try
                        {
                            coproductData = goodData.Costing[costCategory];
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                   goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC035)"));
                        }
                        foreach (CoproductCosting costing in coproductData.Coproducts)
                        {
                            if (coproduct.ItemCode != costing.CoproductCode)
                            {
                                continue;
                            }
                            if (coproduct.SequenceNo != costing.SequenceNo)
                            {
                                continue;
                            }

                            decimal qty = coproduct.ResultQuantity / goodData.Quantity;

                            // Without warehouse management the credit is applied to every rolled
                            // row of the good.
                            foreach (Rolled goodRolled in coproductData.Rolled)
                            {
                                goodRolled.CaMaterial += -1 * qty * (costing.Cost == 0 ? costing.CostWhenZero : costing.Cost);
                                goodRolled.CaResources += -1 * qty * costing.Resources;
                                goodRolled.CaFixedOverhead += -1 * qty * costing.FixedOverhead;
                                goodRolled.CaVariableOverhead += -1 * qty * costing.VariableOverhead;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the own-level coproduct step for scrap lines: each scrap's own rolled costs
        /// times its quantity share are subtracted from the good's Ca fields, and the matching
        /// ScrapCosting row receives the scrap's unit Tc values. A scrap that is a BOM is rolled up
        /// first when not yet calculated, with batch size 1.
        /// </summary>
        private void CalculateScrapsCostsBasedOnItsOwnLevel(Good goodData)
        {
            if (DynamicCostingDataManager.IsItemCostManagedByWarehouse)
            {
                foreach (Scrap scrap in goodData.Scraps)
                {
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        ItemCosting goodCosting = null;
                        try
                        {
                            goodCosting = goodData.Costing[costCategory];
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                      goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC036)"));
                        }
                        if (scrap.IsBillOfMaterials)
                        {
                            Good scrapData = null;
                            try
                            {
                                // BOM scraps are taken from Manager.Goods without Clone.
                                string ItemKey = DynamicCostingDataManager.GetItemKey(scrap.ItemCode, scrap.RevisionCode);
                                scrapData = Manager.Goods[ItemKey];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForGoodScrap",
                                         scrap.ItemCode, scrap.RevisionCode, "(DC037)"));
                            }
                            // The result of this roll-up is not inspected; the scrap's costing is
                            // read either way.
                            if (scrapData.IsCalculated == false)
                            {
                                RollUpGood(scrapData, false, 1);
                            }
                            ItemCosting scrapCosting = null;
                            try
                            {
                                scrapCosting = scrapData.Costing[costCategory];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGoodScrap",
                                        scrap.ItemCode, scrap.RevisionCode, costCategory, "(DC038)"));
                            }
                            foreach (Rolled scrapRolled in scrapCosting.Rolled)
                            {
                                if (!IsWarehouseAllowed(scrapRolled.WarehouseCode))
                                {
                                    continue;
                                }
                                if (scrapRolled.WarehouseCode != scrap.WarehouseCode)
                                {
                                    continue;
                                }
                                // The credit reaches every allowed row of the good, whatever its
                                // warehouse.
                                foreach (Rolled goodRolled in goodCosting.Rolled)
                                {
                                    if (!IsWarehouseAllowed(goodRolled.WarehouseCode))
                                    {
                                        continue;
                                    }
                                    // BOM scraps use the scrap good's Quantity over the good's
                                    // Quantity; item scraps below use the line's ResultQuantity
                                    // instead.
                                    decimal qty = scrapData.Quantity / goodData.Quantity;
                                    goodRolled.CaMaterial += -1 * scrapRolled.TcMaterial * qty;
                                    goodRolled.CaResources += -1 * scrapRolled.TcResources * qty;
                                    goodRolled.CaFixedOverhead += -1 * scrapRolled.TcFixedOverhead * qty;
                                    goodRolled.CaVariableOverhead += -1 * scrapRolled.TcVariableOverhead * qty;
                                }

                                foreach (ScrapCosting costing in goodCosting.Scraps)
                                {
                                    if (costing.ScrapCode != scrapData.ItemCode)
                                    {
                                        continue;
                                    }
                                    if (costing.SequenceNo != scrap.SequenceNo)
                                    {
                                        continue;
                                    }
                                    if (!IsWarehouseAllowed(costing.WarehouseCode))
                                    {
                                        continue;
                                    }
                                    costing.Cost = scrapRolled.TcMaterial;
                                    costing.Resources = scrapRolled.TcResources;
                                    costing.FixedOverhead = scrapRolled.TcFixedOverhead;
                                    costing.VariableOverhead = scrapRolled.TcVariableOverhead;
                                }
                            }
                        }
                        else
                        {
                            // An item scrap is read from Manager.Items and is not rolled up here;
                            // its rolled costs are whatever the item passes last wrote.
                            Item scrapData = null;
                            try
                            {
                                string ItemKey = DynamicCostingDataManager.GetItemKey(scrap.ItemCode, scrap.RevisionCode);
                                scrapData = Manager.Items[ItemKey];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForScrap",
                                         scrap.ItemCode, "(DC039)"));
                            }
                            ItemCosting scrapCosting = null;
                            try
                            {
                                scrapCosting = scrapData.Costing[costCategory];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForScrap",
                                  scrap.ItemCode, costCategory, "(DC040)"));
                            }
                            foreach (Rolled scrapRolled in scrapCosting.Rolled)
                            {
                                if (!IsWarehouseAllowed(scrapRolled.WarehouseCode))
                                {
                                    continue;
                                }
                                if (scrapRolled.WarehouseCode != scrap.WarehouseCode)
                                {
                                    continue;
                                }
                                foreach (Rolled goodRolled in goodCosting.Rolled)
                                {
                                    if (!IsWarehouseAllowed(goodRolled.WarehouseCode))
                                    {
                                        continue;
                                    }

                                    decimal qty = scrap.ResultQuantity / goodData.Quantity;
                                    goodRolled.CaMaterial += -1 * scrapRolled.TcMaterial * qty;
                                    goodRolled.CaResources += -1 * scrapRolled.TcResources * qty;
                                    goodRolled.CaFixedOverhead += -1 * scrapRolled.TcFixedOverhead * qty;
                                    goodRolled.CaVariableOverhead += -1 * scrapRolled.TcVariableOverhead * qty;
                                }

                                foreach (ScrapCosting costing in goodCosting.Scraps)
                                {
                                    if (costing.ScrapCode != scrapData.ItemCode)
                                    {
                                        continue;
                                    }
                                    if (costing.SequenceNo != scrap.SequenceNo)
                                    {
                                        continue;
                                    }
                                    if (!IsWarehouseAllowed(costing.WarehouseCode))
                                    {
                                        continue;
                                    }
                                    costing.Cost = scrapRolled.TcMaterial;
                                    costing.Resources = scrapRolled.TcResources;
                                    costing.FixedOverhead = scrapRolled.TcFixedOverhead;
                                    costing.VariableOverhead = scrapRolled.TcVariableOverhead;
                                }
                            }
                        }
                    }
                }
            }
            else
            {// Item cost not managed by a warehouse
                foreach (Scrap scrap in goodData.Scraps)
                {
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        ItemCosting goodCosting = null;
                        try
                        {
                            goodCosting = goodData.Costing[costCategory];
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                      goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC041)"));
                        }
                        if (scrap.IsBillOfMaterials)
                        {
                            Good scrapData = null;
                            try
                            {
                                string ItemKey = DynamicCostingDataManager.GetItemKey(scrap.ItemCode, scrap.RevisionCode);
                                scrapData = Manager.Goods[ItemKey];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForGood",
                                         goodData.ItemCode, goodData.RevisionCode, "(DC042)"));
                            }
                            if (scrapData.IsCalculated == false)
                            {
                                RollUpGood(scrapData, false, 1);
                            }
                            ItemCosting scrapCosting = null;
                            try
                            {
                                scrapCosting = scrapData.Costing[costCategory];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGoodScrap",
                                        scrap.ItemCode, scrap.RevisionCode, costCategory, "(DC043)"));
                            }
                            // Every scrap row is credited to every good row, as in the coproduct
                            // branch without warehouse management, and the ScrapCosting row ends
                            // with the last scrap row's values.
                            foreach (Rolled scrapRolled in scrapCosting.Rolled)
                            {
                                foreach (Rolled goodRolled in goodCosting.Rolled)
                                {
                                    decimal qty = scrapData.Quantity / goodData.Quantity;
                                    goodRolled.CaMaterial += -1 * scrapRolled.TcMaterial * qty;
                                    goodRolled.CaResources += -1 * scrapRolled.TcResources * qty;
                                    goodRolled.CaFixedOverhead += -1 * scrapRolled.TcFixedOverhead * qty;
                                    goodRolled.CaVariableOverhead += -1 * scrapRolled.TcVariableOverhead * qty;
                                }

                                foreach (ScrapCosting costing in goodCosting.Scraps)
                                {
                                    if (costing.ScrapCode != scrapData.ItemCode)
                                    {
                                        continue;
                                    }
                                    if (costing.SequenceNo != scrap.SequenceNo)
                                    {
                                        continue;
                                    }
                                    costing.Cost = scrapRolled.TcMaterial;
                                    costing.Resources = scrapRolled.TcResources;
                                    costing.FixedOverhead = scrapRolled.TcFixedOverhead;
                                    costing.VariableOverhead = scrapRolled.TcVariableOverhead;
                                }
                            }
                        }
                        else
                        {
                            Item scrapData = null;
                            try
                            {
                                string ItemKey = DynamicCostingDataManager.GetItemKey(scrap.ItemCode, scrap.RevisionCode);
                                scrapData = Manager.Items[ItemKey];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForScrap",
                                         scrap.ItemCode, "(DC044)"));
                            }
                            ItemCosting scrapCosting = null;
                            try
                            {
                                scrapCosting = scrapData.Costing[costCategory];
                            }
                            catch
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForScrap",
                                  scrap.ItemCode, costCategory, "(DC045)"));
                            }
                            foreach (Rolled scrapRolled in scrapCosting.Rolled)
                            {
                                foreach (Rolled goodRolled in goodCosting.Rolled)
                                {
                                    decimal qty = scrap.ResultQuantity / goodData.Quantity;
                                    goodRolled.CaMaterial += -1 * scrapRolled.TcMaterial * qty;
                                    goodRolled.CaResources += -1 * scrapRolled.TcResources * qty;
                                    goodRolled.CaFixedOverhead += -1 * scrapRolled.TcFixedOverhead * qty;
                                    goodRolled.CaVariableOverhead += -1 * scrapRolled.TcVariableOverhead * qty;

                                }

                                foreach (ScrapCosting costing in goodCosting.Scraps)
                                {
                                    if (costing.ScrapCode != scrapData.ItemCode)
                                    {
                                        continue;
                                    }
                                    if (costing.SequenceNo != scrap.SequenceNo)
                                    {
                                        continue;
                                    }

                                    costing.Cost = scrapRolled.TcMaterial;
                                    costing.Resources = scrapRolled.TcResources;
                                    costing.FixedOverhead = scrapRolled.TcFixedOverhead;
                                    costing.VariableOverhead = scrapRolled.TcVariableOverhead;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the good-level coproduct step for scraps: the quantity share times the values
        /// stored on the good's ScrapCosting rows is subtracted from the Ca fields of the good's
        /// rows in the same warehouse, with CostWhenZero replacing a zero Cost.
        /// </summary>
        private void CalculateScrapsCostsBasedOnGoodLevel(Good goodData)
        {
            if (DynamicCostingDataManager.IsItemCostManagedByWarehouse)
            {
                foreach (Scrap scrap in goodData.Scraps)
                {
                    // Scrap lines outside the allowed warehouses are skipped before any category
                    // is read.
                    if (!IsWarehouseAllowed(scrap.WarehouseCode))
                    {
                        continue;
                    }
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        ItemCosting scrapData = null;
                        try
                        {
                            scrapData = goodData.Costing[costCategory];
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                     goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC046)"));
                        }
                        foreach (ScrapCosting costing in scrapData.Scraps)
                        {
                            if (scrap.ItemCode != costing.ScrapCode)
                            {
                                continue;
                            }
                            if (scrap.SequenceNo != costing.SequenceNo)
                            {
                                continue;
                            }
                            if (!IsWarehouseAllowed(costing.WarehouseCode))
                            {
                                continue;
                            }
                            // Example: ResultQuantity 1 over good Quantity 4 gives 0.25; a stored
                            // Cost of 6 lowers CaMaterial by 1.5.
                            decimal qty = scrap.ResultQuantity / goodData.Quantity;

                            foreach (Rolled goodRolled in scrapData.Rolled)
                            {
                                if (!IsWarehouseAllowed(goodRolled.WarehouseCode))
                                {
                                    continue;
                                }
                                // Only the good's row in the same warehouse as the ScrapCosting
                                // row is credited.
                                if (costing.WarehouseCode != goodRolled.WarehouseCode)
                                {
                                    continue;
                                }
                                goodRolled.CaMaterial += -1 * qty * (costing.Cost == 0 ? costing.CostWhenZero : costing.Cost);
                                goodRolled.CaResources += -1 * qty * costing.Resources;
                                goodRolled.CaFixedOverhead += -1 * qty * costing.FixedOverhead;
                                goodRolled.CaVariableOverhead += -1 * qty * costing.VariableOverhead;
                            }
                        }
                    }
                }
            }
            else
            {// Item cost not managed by a warehouse
                foreach (Scrap scrap in goodData.Scraps)
                {
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        ItemCosting scrapData = null;
                        try
                        {
                            scrapData = goodData.Costing[costCategory];
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                     goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC047)"));
                        }
                        foreach (ScrapCosting costing in scrapData.Scraps)
                        {
                            if (scrap.ItemCode != costing.ScrapCode)
                            {
                                continue;
                            }
                            if (scrap.SequenceNo != costing.SequenceNo)
                            {
                                continue;
                            }
                            decimal qty = scrap.ResultQuantity / goodData.Quantity;

                            // Without warehouse management the scrap credit reaches every rolled
                            // row of the good.
                            foreach (Rolled goodRolled in scrapData.Rolled)
                            {
                                goodRolled.CaMaterial += -1 * qty * (costing.Cost == 0 ? costing.CostWhenZero : costing.Cost);
                                goodRolled.CaResources += -1 * qty * costing.Resources;
                                goodRolled.CaFixedOverhead += -1 * qty * costing.FixedOverhead;
                                goodRolled.CaVariableOverhead += -1 * qty * costing.VariableOverhead;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches the coproduct and scrap credits according to CoproductCalculation and
        /// ScrapCalculation; coproducts are handled before scraps, and each choice is independent
        /// of the other.
        /// </summary>
        private void CalculateCaCosts(Good goodData)
        {
            if (CoproductCalculation == CoproductCalculationType.OwnCostingValues)
            {
                CalculateCoproductsCostsBasedOnItsOwnLevel(goodData);
            }
            else
            {
                CalculateCoproductsCostsBasedOnGoodLevel(goodData);
            }
            if (ScrapCalculation == ScrapCalculationType.OwnCostingValues)
            {
                CalculateScrapsCostsBasedOnItsOwnLevel(goodData);
            }
            else
            {
                CalculateScrapsCostsBasedOnGoodLevel(goodData);
            }
        }

        /// <summary>
        /// Adds the costs of BOM raw materials, taken from the semi-good clones, into the Ll fields
        /// of the good's rows. For each BOM line and allowed category the clone is found by item,
        /// revision and sequence; semi-goods not roll-up compliant for the category are skipped,
        /// and each of their rows adds its Tc values times ResultQuantity over the good's Quantity
        /// to rows whose warehouse detail is not manual or price list.
        /// </summary>
        private void CalculateLlCosts(Good goodData, List<Good> semiGoods)
        {
            if (DynamicCostingDataManager.IsItemCostManagedByWarehouse)
            {
                foreach (RawMaterial semiGood in goodData.RawMaterials)
                {
                    if (!semiGood.IsBillOfMaterials)
                    {
                        continue;
                    }
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        ItemCosting matchingGoodData = null;
                        try
                        {
                            matchingGoodData = goodData.Costing[costCategory];
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                     goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC048)"));
                        }
                        Good semiGoodData = null;
                        try
                        {
                            // Matching on Sequence picks the clone made for this exact line, since
                            // RollUpGood copied each line's Sequence onto its clone.
                            var results = semiGoods.Where(x => x.ItemCode == semiGood.ItemCode && x.RevisionCode == semiGood.RevisionCode && x.Sequence == semiGood.Sequence);
                            semiGoodData = results.FirstOrDefault();
                            // The DC049.1 exception thrown inside the try is caught by the catch
                            // below, so the message that leaves carries DC049 either way.
                            if (semiGoodData == null)
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForSemiGood",
                                                   semiGood.ItemCode, semiGood.RevisionCode, "(DC049.1)"));
                            }
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForSemiGood",
                                                      semiGood.ItemCode, semiGood.RevisionCode, "(DC049)"));
                        }
                        ItemCosting semiGoodCosting = null;
                        try
                        {
                            semiGoodCosting = semiGoodData.Costing[costCategory];
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForSemiGood",
                                   semiGood.ItemCode, semiGood.RevisionCode, costCategory, "(DC050)"));
                        }

                        foreach (Rolled semiGoodRolled in semiGoodCosting.Rolled)
                        {
                            if (!IsWarehouseAllowed(semiGoodRolled.WarehouseCode))
                            {
                                continue;
                            }
                            // Compliance is checked per warehouse row here; the branch without
                            // warehouse management checks it once with an empty warehouse code.
                            if (!semiGoodData.IsRollUpCompliant(costCategory, semiGoodRolled.WarehouseCode))
                            {
                                continue;
                            }
                            // Semi-good rows without a routing code always contribute; rows with
                            // one contribute only for the semi-good's first IsRollUpDefault
                            // routing, and First throws InvalidOperationException if none is
                            // flagged.
                            if (string.IsNullOrEmpty(semiGoodRolled.RoutingCode))
                            {
                                foreach (Rolled finalGoodRolled in matchingGoodData.Rolled)
                                {
                                    if (!IsWarehouseAllowed(finalGoodRolled.WarehouseCode))
                                    {
                                        continue;
                                    }
                                    // Only the semi-good row in the BOM line's warehouse is used,
                                    // and it is added to every allowed row of the good.
                                    if (semiGoodRolled.WarehouseCode != semiGood.WarehouseCode)
                                    {
                                        continue;
                                    }
                                    // The first detail in the target row's warehouse decides: a
                                    // manual or price-list detail keeps lower-level costs off that
                                    // row.
                                    var warehouseDetails = from x in matchingGoodData.Details where x.WarehouseCode == finalGoodRolled.WarehouseCode select x;
                                    if ((warehouseDetails != null) && ((warehouseDetails.FirstOrDefault() != null) &&
                                        ((warehouseDetails.FirstOrDefault().Type == DetailType.Manual) ||
                                        (warehouseDetails.FirstOrDefault().Type == DetailType.ManualWithNoRollUp) ||
                                        (warehouseDetails.FirstOrDefault().Type == DetailType.PriceList) ||
                                        (warehouseDetails.FirstOrDefault().Type == DetailType.PriceListWithNoRollUp))))
                                    {
                                        continue;
                                    }
                                    // Example: ResultQuantity 4 over good Quantity 2 gives 2, so a
                                    // semi-good TcMaterial of 3.5 adds 7 to LlMaterial.
                                    decimal qty = semiGood.ResultQuantity / goodData.Quantity;
                                    finalGoodRolled.LlMaterial += semiGoodRolled.TcMaterial * qty;
                                    finalGoodRolled.LlResources += semiGoodRolled.TcResources * qty;
                                    finalGoodRolled.LlFixedOverhead += semiGoodRolled.TcFixedOverhead * qty;
                                    finalGoodRolled.LlVariableOverhead += semiGoodRolled.TcVariableOverhead * qty;
                                }
                            }
                            else
                            {
                                // The default routing is looked up on the semi-good clone, not on
                                // the good being rolled up.
                                var routings = from x in semiGoodData.Routings where x.IsRollUpDefault == true select x;
                                Routing defaultRouting = routings.First();
                                if (semiGoodRolled.RoutingCode != defaultRouting.RoutingCode)
                                {
                                    continue;
                                }
                                foreach (Rolled finalGoodRolled in matchingGoodData.Rolled)
                                {
                                    if (!IsWarehouseAllowed(finalGoodRolled.WarehouseCode))
                                    {
                                        continue;
                                    }
                                    if (semiGoodRolled.WarehouseCode == semiGood.WarehouseCode)
                                    {
                                        var warehouseDetails = from x in matchingGoodData.Details where x.WarehouseCode == finalGoodRolled.WarehouseCode select x;
                                        if ((warehouseDetails != null) && ((warehouseDetails.FirstOrDefault() != null) &&
                                            ((warehouseDetails.FirstOrDefault().Type == DetailType.Manual) ||
                                            (warehouseDetails.FirstOrDefault().Type == DetailType.ManualWithNoRollUp) ||
                                            (warehouseDetails.FirstOrDefault().Type == DetailType.PriceList) ||
                                            (warehouseDetails.FirstOrDefault().Type == DetailType.PriceListWithNoRollUp))))
                                        {
                                            continue;
                                        }
                                        decimal qty = semiGood.ResultQuantity / goodData.Quantity;
                                        finalGoodRolled.LlMaterial += semiGoodRolled.TcMaterial * qty;
                                        finalGoodRolled.LlResources += semiGoodRolled.TcResources * qty;
                                        finalGoodRolled.LlFixedOverhead += semiGoodRolled.TcFixedOverhead * qty;
                                        finalGoodRolled.LlVariableOverhead += semiGoodRolled.TcVariableOverhead * qty;
                                    }
                                }
                            }

                        }
                    }

                }
            }
            else
            {// Item cost not managed by a warehouse
                foreach (RawMaterial semiGood in goodData.RawMaterials)
                {
                    if (!semiGood.IsBillOfMaterials)
                    {
                        continue;
                    }
                    foreach (string costCategory in goodData.Costing.Keys)
                    {
                        if (!IsCostCategoryAllowed(costCategory))
                        {
                            continue;
                        }
                        ItemCosting matchingGoodData = null;
                        try
                        {
                            matchingGoodData = goodData.Costing[costCategory];
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                     goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC051)"));
                        }
                        Good semiGoodItem = null;
                        try
                        {
                            var results = semiGoods.Where(x => x.ItemCode == semiGood.ItemCode && x.RevisionCode == semiGood.RevisionCode && x.Sequence == semiGood.Sequence);
                            semiGoodItem = results.FirstOrDefault();
                            if (semiGoodItem == null)
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForSemiGood",
                                                   semiGood.ItemCode, semiGood.RevisionCode, "(DC052.1)"));
                            }
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForSemiGood",
                                                      semiGood.ItemCode, semiGood.RevisionCode, "(DC052)"));
                        }
                        // Without warehouse management compliance is checked once per category
                        // before the costing is read, and every semi-good row is added to every
                        // good row outside manual or price-list warehouses.
                        if (!semiGoodItem.IsRollUpCompliant(costCategory, string.Empty))
                        {
                            continue;
                        }
                        ItemCosting semiGoodCosting = null;
                        try
                        {
                            semiGoodCosting = semiGoodItem.Costing[costCategory];
                        }
                        catch
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForSemiGood",
                                   semiGood.ItemCode, semiGood.RevisionCode, costCategory, "(DC053)"));
                        }
                        foreach (Rolled semiGoodRolled in semiGoodCosting.Rolled)
                        {
                            if (string.IsNullOrEmpty(semiGoodRolled.RoutingCode))
                            {
                                foreach (Rolled finalGoodRolled in matchingGoodData.Rolled)
                                {
                                    var warehouseDetails = from x in matchingGoodData.Details where x.WarehouseCode == finalGoodRolled.WarehouseCode select x;
                                    if ((warehouseDetails != null) && ((warehouseDetails.FirstOrDefault() != null) &&
                                        ((warehouseDetails.FirstOrDefault().Type == DetailType.Manual) ||
                                        (warehouseDetails.FirstOrDefault().Type == DetailType.ManualWithNoRollUp) ||
                                        (warehouseDetails.FirstOrDefault().Type == DetailType.PriceList) ||
                                        (warehouseDetails.FirstOrDefault().Type == DetailType.PriceListWithNoRollUp))))
                                    {
                                        continue;
                                    }
                                    decimal qty = semiGood.ResultQuantity / goodData.Quantity;
                                    finalGoodRolled.LlMaterial += semiGoodRolled.TcMaterial * qty;
                                    finalGoodRolled.LlResources += semiGoodRolled.TcResources * qty;
                                    finalGoodRolled.LlFixedOverhead += semiGoodRolled.TcFixedOverhead * qty;
                                    finalGoodRolled.LlVariableOverhead += semiGoodRolled.TcVariableOverhead * qty;
                                }
                            }
                            else
                            {
                                var routings = from x in semiGoodItem.Routings where x.IsRollUpDefault == true select x;
                                Routing defaultRouting = routings.First();
                                if (semiGoodRolled.RoutingCode != defaultRouting.RoutingCode)
                                {
                                    continue;
                                }
                                foreach (Rolled finalGoodRolled in matchingGoodData.Rolled)
                                {

                                    var warehouseDetails = from x in matchingGoodData.Details where x.WarehouseCode == finalGoodRolled.WarehouseCode select x;
                                    if ((warehouseDetails != null) && ((warehouseDetails.FirstOrDefault() != null) &&
                                        ((warehouseDetails.FirstOrDefault().Type == DetailType.Manual) ||
                                        (warehouseDetails.FirstOrDefault().Type == DetailType.ManualWithNoRollUp) ||
                                        (warehouseDetails.FirstOrDefault().Type == DetailType.PriceList) ||
                                        (warehouseDetails.FirstOrDefault().Type == DetailType.PriceListWithNoRollUp))))
                                    {
                                        continue;
                                    }
                                    decimal qty = semiGood.ResultQuantity / goodData.Quantity;
                                    finalGoodRolled.LlMaterial += semiGoodRolled.TcMaterial * qty;
                                    finalGoodRolled.LlResources += semiGoodRolled.TcResources * qty;
                                    finalGoodRolled.LlFixedOverhead += semiGoodRolled.TcFixedOverhead * qty;
                                    finalGoodRolled.LlVariableOverhead += semiGoodRolled.TcVariableOverhead * qty;
                                }
                            }

                        }
                    }

                }
            }
        }

        /// <summary>
        /// Sets the Atl material cost of each detail and copies it to the rolled rows. Automatic
        /// details get the sum, over the good's non-BOM raw materials, of quantity share times the
        /// raw material's rolled TcTotal; price-list details take the InitialCosts price for their
        /// PriceListId or 0; manual details keep their Cost. Each row then gets AtlMaterial from
        /// the detail, overheads from manual and price-list details, and AtlResources set to 0.
        /// </summary>
        private void CalculateAtlCosts(Good goodData)
        {
            if (DynamicCostingDataManager.IsItemCostManagedByWarehouse)
            {
                foreach (string costCategory in goodData.Costing.Keys)
                {
                    if (!IsCostCategoryAllowed(costCategory))
                    {
                        continue;
                    }
                    ItemCosting goodCosting = null;
                    try
                    {
                        goodCosting = goodData.Costing[costCategory];
                    }
                    catch
                    {
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC054)"));
                    }
                    foreach (Detail detail in goodCosting.Details)
                    {
                        if (!IsWarehouseAllowed(detail.WarehouseCode))
                        {
                            continue;
                        }
                        if (detail.Type == DetailType.Automatic || detail.Type == DetailType.AutomaticWithNoRollUp)
                        {
                            // Cost restarts at 0 so the sum below is not added to an earlier
                            // roll-up's value.
                            detail.Cost = 0;
                            foreach (RawMaterial rawMaterial in goodData.RawMaterials)
                            {
                                // BOM raw materials are skipped here; their cost arrives through
                                // CalculateLlCosts.
                                if (!rawMaterial.IsBillOfMaterials)
                                {
                                    Item rawMaterialData = null;
                                    try
                                    {
                                        string ItemKey = DynamicCostingDataManager.GetItemKey(rawMaterial.ItemCode, rawMaterial.RevisionCode);
                                        rawMaterialData = Manager.Items[ItemKey];
                                    }
                                    catch
                                    {
                                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForRawMaterial",
                                                 rawMaterial.ItemCode, rawMaterial.RevisionCode, "(DC055)"));
                                    }
                                    ItemCosting rawMaterialCosting = null;
                                    try
                                    {
                                        rawMaterialCosting = rawMaterialData.Costing[costCategory];
                                    }
                                    catch
                                    {
                                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForRawMaterial",
                                                rawMaterial.ItemCode, rawMaterial.RevisionCode, costCategory, "(DC056)"));
                                    }

                                    foreach (Rolled rolled in rawMaterialCosting.Rolled)
                                    {
                                        if (!IsWarehouseAllowed(rolled.WarehouseCode))
                                        {
                                            continue;
                                        }
                                        // Only the raw material's row in its BOM line's warehouse
                                        // counts, and only if the raw material is roll-up
                                        // compliant for that category and warehouse.
                                        if (rolled.WarehouseCode != rawMaterial.WarehouseCode)
                                        {
                                            continue;
                                        }
                                        if (!rawMaterialData.IsRollUpCompliant(costCategory, rolled.WarehouseCode))
                                        {
                                            continue;
                                        }
                                        // Example: line A with ResultQuantity 4 and TcTotal 3,
                                        // line B with ResultQuantity 1 and TcTotal 10, good
                                        // Quantity 2: Cost is 4 / 2 * 3 + 1 / 2 * 10 = 11.
                                        decimal qty = rawMaterial.ResultQuantity / goodData.Quantity;
                                        detail.Cost += qty * rolled.TcTotal;
                                    }
                                }
                            }
                        }
                        else if (detail.Type == DetailType.PriceList || detail.Type == DetailType.PriceListWithNoRollUp)
                        {
                            // Price-list costs are looked up by the good's item code, not its
                            // revision; a missing item or price list leaves Cost at 0, so
                            // CostWhenZero takes over below.
                            if (Manager.InitialCosts.Keys.Contains(goodData.ItemCode) && Manager.InitialCosts[goodData.ItemCode].PriceListCosts.Keys.Contains(detail.PriceListId))
                            {
                                detail.Cost = Manager.InitialCosts[goodData.ItemCode].PriceListCosts[detail.PriceListId];
                            }
                            else
                            {
                                detail.Cost = 0;
                            }
                        }
                        foreach (Rolled rolled in goodCosting.Rolled)
                        {
                            if (!IsWarehouseAllowed(rolled.WarehouseCode))
                            {
                                continue;
                            }
                            // Only the row in the detail's warehouse is set.
                            if (rolled.WarehouseCode != detail.WarehouseCode) { continue; }
                            rolled.AtlMaterial = (detail.Cost == 0 ? detail.CostWhenZero : detail.Cost);
                            // Automatic details leave the Atl overheads at the 0 set by
                            // NeutralizeRolledCosts.
                            if ((detail.Type == DetailType.Manual) || (detail.Type == DetailType.ManualWithNoRollUp) ||
                                (detail.Type == DetailType.PriceList) || (detail.Type == DetailType.PriceListWithNoRollUp))
                            {
                                rolled.AtlFixedOverhead = detail.FixedOverheadSubTotal;
                                rolled.AtlVariableOverhead = detail.VariableOverheadSubTotal;
                            }
                            rolled.AtlResources = 0;
                        }
                    }
                }
            }
            else
            {// Item cost not managed by a warehouse
                foreach (string costCategory in goodData.Costing.Keys)
                {
                    if (!IsCostCategoryAllowed(costCategory))
                    {
                        continue;
                    }
                    ItemCosting goodCosting = null;
                    try
                    {
                        goodCosting = goodData.Costing[costCategory];
                    }
                    catch
                    {
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForGood",
                                goodData.ItemCode, goodData.RevisionCode, costCategory, "(DC057)"));
                    }
                    // Without warehouse management each detail writes to every rolled row of the
                    // category, so with several details the last detail's values remain.
                    foreach (Detail detail in goodCosting.Details)
                    {
                        if (detail.Type == DetailType.Automatic || detail.Type == DetailType.AutomaticWithNoRollUp)
                        {
                            detail.Cost = 0;
                            foreach (RawMaterial rawMaterial in goodData.RawMaterials)
                            {
                                if (!rawMaterial.IsBillOfMaterials)
                                {
                                    Item rawMaterialData = null;
                                    try
                                    {
                                        string ItemKey = DynamicCostingDataManager.GetItemKey(rawMaterial.ItemCode, rawMaterial.RevisionCode);
                                        rawMaterialData = Manager.Items[ItemKey];
                                    }
                                    catch
                                    {
                                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostDataForRawMaterial",
                                                 rawMaterial.ItemCode, rawMaterial.RevisionCode, "(DC058)"));
                                    }
                                    ItemCosting rawMaterialCosting = null;
                                    try
                                    {
                                        rawMaterialCosting = rawMaterialData.Costing[costCategory];
                                    }
                                    catch
                                    {
                                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRelatedCostCategoryForRawMaterial",
                                                rawMaterial.ItemCode, rawMaterial.RevisionCode, costCategory, "(DC059)"));
                                    }

                                    // Here compliance is checked once per raw material with an
                                    // empty warehouse code, and every rolled row of the raw
                                    // material is summed, whatever its warehouse.
                                    if (!rawMaterialData.IsRollUpCompliant(costCategory, string.Empty))
                                    {
                                        continue;
                                    }

                                    foreach (Rolled rolled in rawMaterialCosting.Rolled)
                                    {
                                        decimal qty = rawMaterial.ResultQuantity / goodData.Quantity;
                                        detail.Cost += qty * rolled.TcTotal;
                                    }
                                }
                            }
                        }
                        else if (detail.Type == DetailType.PriceList || detail.Type == DetailType.PriceListWithNoRollUp)
                        {
                            if (Manager.InitialCosts.Keys.Contains(goodData.ItemCode) && Manager.InitialCosts[goodData.ItemCode].PriceListCosts.Keys.Contains(detail.PriceListId))
                            {
                                detail.Cost = Manager.InitialCosts[goodData.ItemCode].PriceListCosts[detail.PriceListId];
                            }
                            else
                            {
                                detail.Cost = 0;
                            }
                        }
                        foreach (Rolled rolled in goodCosting.Rolled)
                        {
                            // Every rolled row takes this detail's AtlMaterial, and AtlResources
                            // is cleared for CalculateResources to fill.
                            rolled.AtlMaterial = (detail.Cost == 0 ? detail.CostWhenZero : detail.Cost);
                            if ((detail.Type == DetailType.Manual) || (detail.Type == DetailType.ManualWithNoRollUp) ||
                                (detail.Type == DetailType.PriceList) || (detail.Type == DetailType.PriceListWithNoRollUp))
                            {
                                rolled.AtlFixedOverhead = detail.FixedOverheadSubTotal;
                                rolled.AtlVariableOverhead = detail.VariableOverheadSubTotal;
                            }
                            rolled.AtlResources = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets an item's detail costs from InitialCosts and copies them into its rolled rows.
        /// Automatic details take the warehouse cost, or without warehouse management the single
        /// item cost; price-list details take the cost for their PriceListId; manual details keep
        /// their Cost. A zero Cost is replaced by CostWhenZero before it goes to AtlMaterial, with
        /// the detail's overhead subtotals. Callers here run ResetItemCosts first.
        /// </summary>
        private void RollUpItem(string itemCode, ItemCosting data, ValuationMethod valuationMethod)
        {

            if (DynamicCostingDataManager.IsItemCostManagedByWarehouse)
            {
                foreach (Detail detail in data.Details)
                {
                    if (!IsWarehouseAllowed(detail.WarehouseCode))
                    {
                        continue;
                    }
                    switch (detail.Type)
                    {
                        case DetailType.Automatic:
                        case DetailType.AutomaticWithNoRollUp:
                            // The else branch is reached when the item or its warehouse has no
                            // InitialCosts entry: a FIFO item whose entry exists and has a price
                            // list keyed "PP" takes that cost, another FIFO item keeps its current
                            // Cost, and any other valuation method gets 0.
                            if (Manager.InitialCosts.Keys.Contains(itemCode) && Manager.InitialCosts[itemCode].WarehouseCosts.Keys.Contains(detail.WarehouseCode))
                            {
                                detail.Cost = Manager.InitialCosts[itemCode].WarehouseCosts[detail.WarehouseCode];
                            }
                            else
                            {
                                if (valuationMethod == ValuationMethod.Fifo)
                                {
                                    if ((Manager.InitialCosts.Keys.Contains(itemCode) && Manager.InitialCosts[itemCode].PriceListCosts.ContainsKey("PP")))
                                    {
                                        // FIFO Calculation 
                                        detail.Cost = Manager.InitialCosts[itemCode].PriceListCosts["PP"];
                                    }
                                }
                                else
                                {
                                    detail.Cost = 0;
                                }
                            }
                            break;
                        case DetailType.PriceList:
                        case DetailType.PriceListWithNoRollUp:
                            // Price-list details use the item's cost for their PriceListId or 0,
                            // and a 0 then falls back to CostWhenZero below.
                            if (Manager.InitialCosts.Keys.Contains(itemCode) && Manager.InitialCosts[itemCode].PriceListCosts.Keys.Contains(detail.PriceListId))
                            {
                                detail.Cost = Manager.InitialCosts[itemCode].PriceListCosts[detail.PriceListId];
                            }
                            else
                            {
                                detail.Cost = 0;
                            }
                            break;
                        case DetailType.Manual:
                            break;
                        case DetailType.ManualWithNoRollUp:
                            break;
                    }
                    // Example: an automatic detail with no initial cost and CostWhenZero 2.5 ends
                    // with Cost 2.5, and that value is what AtlMaterial receives below.
                    if (detail.Cost == 0)
                    {
                        detail.Cost = detail.CostWhenZero;
                    }
                    // Each detail's warehouse must have a Rolled row; a missing one throws an
                    // untranslated DC060 message, which the callers register as a roll-up error
                    // for this item.
                    var results = from x in data.Rolled where x.WarehouseCode == detail.WarehouseCode select x;
                    if ((results == null) || (results.Count() == 0))
                    {
                        throw new Exception(string.Format("The '{1}' warehouse is missing in the Rolled Costs collection of the {0} raw material. (DC060) Item Costing restoration is recommended.", itemCode, detail.WarehouseCode));
                    }
                    if ((results != null) && (results.Count() > 0))
                    {
                        var rolled = results.First();
                        if (!IsWarehouseAllowed(rolled.WarehouseCode))
                        {
                            continue;
                        }
                        // Only the first row for the warehouse is written; AtlResources and the Ll
                        // and Ca fields keep the zeros ResetItemCosts left.
                        rolled.AtlMaterial = detail.Cost;
                        rolled.AtlFixedOverhead = detail.FixedOverheadSubTotal;
                        rolled.AtlVariableOverhead = detail.VariableOverheadSubTotal;
                    }
                }
            }
            else
            {// Item cost not managed by a warehouse

                foreach (Detail detail in data.Details)
                {
                    switch (detail.Type)
                    {
                        case DetailType.Automatic:
                        case DetailType.AutomaticWithNoRollUp:
                            // Without warehouse management automatic details use the item's single
                            // InitialCosts Cost; a non-FIFO item without an entry gets 0.
                            if (Manager.InitialCosts.Keys.Contains(itemCode))
                            {
                                detail.Cost = Manager.InitialCosts[itemCode].Cost;
                            }
                            else
                            {
                                if (valuationMethod == ValuationMethod.Fifo)
                                {
                                    if ((Manager.InitialCosts.Keys.Contains(itemCode) && Manager.InitialCosts[itemCode].PriceListCosts.ContainsKey("PP")))
                                    {
                                        // FIFO Calculation 
                                        detail.Cost = Manager.InitialCosts[itemCode].PriceListCosts["PP"];
                                    }
                                }
                                else
                                {
                                    detail.Cost = 0;
                                }
                            }
                            break;
                        case DetailType.PriceList:
                        case DetailType.PriceListWithNoRollUp:
                            if (Manager.InitialCosts.Keys.Contains(itemCode) && Manager.InitialCosts[itemCode].PriceListCosts.Keys.Contains(detail.PriceListId))
                            {
                                detail.Cost = Manager.InitialCosts[itemCode].PriceListCosts[detail.PriceListId];
                            }
                            else
                            {
                                detail.Cost = 0;
                            }
                            break;
                        case DetailType.Manual:
                            break;
                        case DetailType.ManualWithNoRollUp:
                            break;
                    }
                    if (detail.Cost == 0)
                    {
                        detail.Cost = detail.CostWhenZero;
                    }
                    // An item needs at least one Rolled row; without one DC061 is thrown, which
                    // callers register for the item.
                    if ((data.Rolled == null) || (data.Rolled.Count == 0))
                    {
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_DynamicCostingNoRolledCostsCostDataForRawMaterial",
                        itemCode, "(DC061)"));
                    }
                    // Every detail writes to the first Rolled row, so with several details the
                    // last one's cost and overheads remain.
                    Rolled rolled = data.Rolled[0];
                    rolled.AtlMaterial = detail.Cost;
                    rolled.AtlFixedOverhead = detail.FixedOverheadSubTotal;
                    rolled.AtlVariableOverhead = detail.VariableOverheadSubTotal;
                }
            }
        }

        /// <summary>
        /// Prepares an item costing for RollUpItem: non-manual detail costs go to 0 and every Atl,
        /// Ll and Ca field of the rolled rows is cleared, while Manual and ManualWithNoRollUp costs
        /// are kept so RollUpItem can reuse them. With warehouse management only allowed warehouses
        /// are touched.
        /// </summary>
        private void ResetItemCosts(ItemCosting data)
        {
            if (DynamicCostingDataManager.IsItemCostManagedByWarehouse)
            {
                foreach (Detail detail in data.Details)
                {
                    if (!IsWarehouseAllowed(detail.WarehouseCode))
                    {
                        continue;
                    }
                    if ((detail.Type != DetailType.Manual) && (detail.Type != DetailType.ManualWithNoRollUp))
                    {
                        detail.Cost = 0;
                    }
                }
                foreach (Rolled rolled in data.Rolled)
                {
                    if (!IsWarehouseAllowed(rolled.WarehouseCode))
                    {
                        continue;
                    }
                    rolled.AtlMaterial = 0;
                    rolled.AtlResources = 0;
                    rolled.AtlFixedOverhead = 0;
                    rolled.AtlVariableOverhead = 0;
                    rolled.LlMaterial = 0;
                    rolled.LlResources = 0;
                    rolled.LlFixedOverhead = 0;
                    rolled.LlVariableOverhead = 0;
                    rolled.CaMaterial = 0;
                    rolled.CaResources = 0;
                    rolled.CaFixedOverhead = 0;
                    rolled.CaVariableOverhead = 0;
                }
            }
            else
            {// Item cost not managed by a warehouse
                // Without warehouse management every detail and row is reset, whatever its
                // warehouse.
                foreach (Detail detail in data.Details)
                {
                    if ((detail.Type != DetailType.Manual) && (detail.Type != DetailType.ManualWithNoRollUp))
                    {
                        detail.Cost = 0;
                    }
                }
                foreach (Rolled rolled in data.Rolled)
                {
                    rolled.AtlMaterial = 0;
                    rolled.AtlResources = 0;
                    rolled.AtlFixedOverhead = 0;
                    rolled.AtlVariableOverhead = 0;
                    rolled.LlMaterial = 0;
                    rolled.LlResources = 0;
                    rolled.LlFixedOverhead = 0;
                    rolled.LlVariableOverhead = 0;
                    rolled.CaMaterial = 0;
                    rolled.CaResources = 0;
                    rolled.CaFixedOverhead = 0;
                    rolled.CaVariableOverhead = 0;
                }
            }
        }
    }
}
