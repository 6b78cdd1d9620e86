/*
 * Builds the per-item MRP state for a scenario, fills in stock quantities from batches and
 * serials, and works out cumulative lead times. The static InitializeItems creates an instance
 * that loads item settings, groups them into one ItemManager per item code and flattens their
 * paths. It then copies ItemManagers and AllPaths onto the MRPManager and hands them to the batch
 * loaders, which add quantities or batches to matching paths and rebuild the shared static
 * InitialQuantityItems list. SetMaxCumulativeLeadTime reads AllPaths and ItemManagers from the
 * MRPManager, so it depends on InitializeItems having stored them, and it caches its results in
 * flags on each path's Item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Implementations;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    /// <summary>
    /// Instances only hold the results of one InitializeItems call; the static members do the batch
    /// and lead-time work against an MRPManager.
    /// </summary>
    public class ItemInitializator
    {
        /// <summary>
        /// Source of the scenario configuration, the container and the token, and the target for
        /// BasedOnScenarioItems.
        /// </summary>
        private MRPManager mRPManager;

        /// <summary>
        /// Every path of every ItemManager in one flat list, built after ItemManagers is filled.
        /// </summary>
        public List<IPathItem> AllPaths { get; internal set; }
        /// <summary>
        /// Keyed by item code, with exactly one manager per code because the settings are grouped
        /// by code first.
        /// </summary>
        public Dictionary<string, ItemManager> ItemManagers { get; internal set; }

        [PostSharp.Patterns.Diagnostics.Log]
        public static CylaLia.Core.Exceptions.Result InitializeItems(MRPManager mrpManager)
        {
            try
            {
                // The instance fills its own properties, and these are copied onto the MRPManager
                // so the batch loaders and later steps can reach them there.
                var itemInitializator = new ItemInitializator(mrpManager);
                var result = itemInitializator.InitializeItems();

                mrpManager.AllPaths = itemInitializator.AllPaths;
                mrpManager.ItemManagers = itemInitializator.ItemManagers;

                try
                {
                    // Expiry batches are attached only when the scenario asks to exclude them,
                    // while excluded batch and serial quantities are loaded on every run.
                    if (mrpManager.Configuration.U_ExcludeExpiryBatches == YesNoType.Yes)
                    {
                        LoadExpiryBatches(mrpManager.ItemManagers);
                    }
                    // If either loader throws while ItemManagers is null or empty (First on an
                    // empty dictionary throws), the filter below catches it; with items present
                    // the exception propagates out of this method.
                    LoadExcludedBatches(mrpManager.ItemManagers);
                }
                catch when (mrpManager.ItemManagers == null || mrpManager.ItemManagers.Count == 0)
                {
                    // No items, so there are no batches to load and no initial quantities.
                    InitialQuantityItems = new List<InitialQuantityItem>();
                }

                return result;
            }
            catch (Exception exc)
            {
                throw;
            }
        }

        /// <summary>
        /// Static, so it is shared by all runs in the process and replaced wholesale each time
        /// LoadExcludedBatches starts.
        /// </summary>
        public static List<InitialQuantityItem> InitialQuantityItems = new List<InitialQuantityItem>();
        /// <summary>
        /// Reads every batch and then every serial for the scenario and adds each quantity to one
        /// path, then writes one InitialQuantityItem per path.
        /// </summary>
        private static void LoadExcludedBatches(Dictionary<string, ItemManager> itemManagers)
        {
            InitialQuantityItems = new List<InitialQuantityItem>();
            // The scenario comes from the first item manager's configuration; a null dictionary
            // leaves it null and the query call then throws.
            var scenario = itemManagers?.First().Value.Manager.Configuration;
            using (var rec = Query.MRPQueries.GetAllBatchesForScenario(scenario.Token, scenario.Code))
            {
                // Fields always reflects the current record, so MoveNext at the end of each pass
                // is required, otherwise the first record would be counted RecordCount times.
                for (int i = 0; i < rec.RecordCount; i++)
                {
                    var batch = new Obj.BatchItem(rec.Fields);
                    // Only warehouses in the scenario with inventory included count, and batches
                    // for items without a manager are skipped.
                    if (scenario.Warehouses.Any(w =>
                        w.U_WhsCode == batch.WhsCode &&
                        w.U_InclInventory == YesNoType.Yes))
                    {
                        ItemManager itemManager = null;
                        if (itemManagers.TryGetValue(batch.ItemCode, out itemManager))
                        {
                            string tempRevision = !String.IsNullOrEmpty(batch.ItemRevision) ? batch.ItemRevision : itemManager.DefaultRevision;

                            //bez rewizji ustawiamy rewizje domyslna i rezultat jest ta sama co dla sprawdzania rewizji
                            if (scenario.U_IncludeRevision == YesNoType.No)
                            {
                                tempRevision = itemManager.DefaultRevision;
                            }

                            // A single path with the revision takes the quantity outright. With
                            // several, the first one in the batch's warehouse takes it, and if
                            // none is in that warehouse the quantity is not counted anywhere.
                            var paths = itemManager.Paths.Where(p => p.Revision == tempRevision);
                            if (paths.Count() == 1)
                            {
                                paths.First().ExcludedBatchesQuantity += batch.Quantity;
                            }
                            else if (paths.Any())
                            {
                                paths = paths.Where(p => p.WhsCode == batch.WhsCode);
                                if (paths.Any())
                                {
                                    paths.First().ExcludedBatchesQuantity += batch.Quantity;
                                }
                            }
                        }
                    }
                    rec.MoveNext();
                }
            }


            // Serials follow the same warehouse, revision and path rules as batches and add to the
            // same ExcludedBatchesQuantity total.
            using (var rec = Query.MRPQueries.GetAllSerialsForScenario(scenario.Token, scenario.Code))
            {
                for (int i = 0; i < rec.RecordCount; i++)
                {
                    var batch = new Obj.BatchItem(rec.Fields);
                    if (scenario.Warehouses.Any(w =>
                        w.U_WhsCode == batch.WhsCode &&
                        w.U_InclInventory == YesNoType.Yes))
                    {
                        ItemManager itemManager = null;
                        if (itemManagers.TryGetValue(batch.ItemCode, out itemManager))
                        {
                            string tempRevision = !String.IsNullOrEmpty(batch.ItemRevision) ? batch.ItemRevision : itemManager.DefaultRevision;

                            //bez rewizji ustawiamy rewizje domyslna i rezultat jest ta sama co dla sprawdzania rewizji
                            if (scenario.U_IncludeRevision == YesNoType.No)
                            {
                                tempRevision = itemManager.DefaultRevision;
                            }
                            var paths = itemManager.Paths.Where(p => p.Revision == tempRevision);
                            if (paths.Count() == 1)
                            {
                                paths.First().ExcludedBatchesQuantity += batch.Quantity;
                            }
                            else if (paths.Any())
                            {
                                paths = paths.Where(p => p.WhsCode == batch.WhsCode);
                                if (paths.Any())
                                {
                                    paths.First().ExcludedBatchesQuantity += batch.Quantity;
                                }
                            }
                        }
                    }
                    rec.MoveNext();
                }
            }

            foreach (var item in itemManagers)
            {
                foreach (var path in item.Value.Paths)
                {
                    // A positive accumulated total is replaced by its difference from on-hand
                    // stock, for example 120 accumulated with 100 on hand stores 20, while a zero
                    // total is left at zero.
                    if (path.ExcludedBatchesQuantity > 0)
                    {
                        path.ExcludedBatchesQuantity = path.ExcludedBatchesQuantity - path.OnHandQuantity;
                    }

                    var initial = new InitialQuantityItem();
                    initial.ItemCode = path.ItemCode;
                    initial.Revision = path.Revision;
                    // The warehouse is recorded only in RunByWarehouse mode; in other modes it is
                    // an empty string.
                    initial.WhsCode = scenario.U_MRPMode == MRPMode.RunByWarehouse ? path.WhsCode : string.Empty;
                    initial.InitialQuantity = path.OnHandQuantity;
                    initial.ExcludedBatchQuantity = path.ExcludedBatchesQuantity;
                    InitialQuantityItems.Add(initial);
                }
            }
        }

        /// <summary>
        /// Runs one query per item manager and attaches each qualifying batch to a path with
        /// AddBatch, using the same warehouse, revision and path rules as LoadExcludedBatches.
        /// </summary>
        private static void LoadExpiryBatches(Dictionary<string, ItemManager> itemManagers)
        {
            var scenario = itemManagers?.First().Value.Manager.Configuration;
            foreach (var item in itemManagers)
            {
                // existing batches
                using (var rec = Query.MRPQueries.GetBatchesForItem(scenario.Token, item.Key, item.Value.Manager.Configuration.Code))
                {
                    // As in the other loaders, MoveNext at the end of the loop advances Fields to
                    // the next record.
                    for (int i = 0; i < rec.RecordCount; i++)
                    {
                        var batch = new Obj.BatchItem(rec.Fields);
                        if (scenario.Warehouses.Any(w =>
                            w.U_WhsCode == batch.WhsCode &&
                            w.U_InclInventory == YesNoType.Yes))
                        {
                            string tempRevision = !String.IsNullOrEmpty(batch.ItemRevision) ? batch.ItemRevision : item.Value.DefaultRevision;

                            //bez rewizji ustawiamy rewizje domyslna i rezultat jest ta sama co dla sprawdzania rewizji
                            if (scenario.U_IncludeRevision == YesNoType.No)
                            {
                                tempRevision = item.Value.DefaultRevision;
                            }
                            var paths = item.Value.Paths.Where(p => p.Revision == tempRevision);
                            if (paths.Count() == 1)
                            {
                                paths.First().AddBatch(batch);
                            }
                            else if (paths.Any())
                            {
                                paths = paths.Where(p => p.WhsCode == batch.WhsCode);
                                if (paths.Any())
                                {
                                    paths.First().AddBatch(batch);
                                }
                            }
                        }
                        rec.MoveNext();
                    }
                }
            }
        }

        /// <summary>
        /// Only stores the manager; nothing is loaded until InitializeItems is called.
        /// </summary>
        public ItemInitializator(MRPManager mRPManager)
        {
            this.mRPManager = mRPManager;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public CylaLia.Core.Exceptions.Result InitializeItems()
        {
            try
            {
                var itemSetting = GetItemSettings(mRPManager.Configuration);


                // Each group pairs an item code with all of its setting rows, which become that
                // ItemManager's input.
                var grupped = itemSetting.GroupBy(p => p.ItemCode, (p, k) => new { ItemCode = p, Managers = k });

                ItemManagers = new Dictionary<string, ItemManager>();

                foreach (var itemGroup in grupped)
                {
                    // Add cannot meet a duplicate key here because GroupBy yields each item code
                    // once.
                    ItemManagers.Add(itemGroup.ItemCode, new ItemManager(mRPManager, itemGroup.Managers));
                }

                // Must follow the loop so that every manager's paths are included.
                AllPaths = ItemManagers.SelectMany(p => p.Value.Paths).ToList();

                AdditionalItemsData(ItemManagers.Select(i => i.Value).ToList());
                // The keys act as a set of items that come from an MRP scenario. With revisions
                // they join code and revision, so item A revision 01 gives "A01"; without
                // revisions the key is the code alone.
                if (mRPManager.Configuration.U_IncludeRevision == YesNoType.Yes)
                {
                    mRPManager.BasedOnScenarioItems = itemSetting.Where(p => p.IsBasedFromMRPScenario)
                                                    .GroupBy(f => $"{f.ItemCode}{f.Revision}")
                                                    .ToDictionary(t => t.Key, t => t.Key);
                }
                else
                {
                    mRPManager.BasedOnScenarioItems = itemSetting.Where(p => p.IsBasedFromMRPScenario)
                                                    .GroupBy(f => f.ItemCode)
                                                    .ToDictionary(t => t.Key, t => t.Key);
                }
                return new CylaLia.Core.Exceptions.Result();
            }
            catch (Exception exc)
            {
                throw;
            }
        }




        /// <summary>
        /// Resolves the loader registered under "Items" and casts it with as; a registration of
        /// another type gives null, and the Load call then throws.
        /// </summary>
        private List<ItemMasterDataInfo> GetItemSettings(CylaLia.ProcessForce.API.Documents.MRP.Scenario.IScenario scenario)
        {
            var loader = mRPManager.Container.GetInstance<IBaseLoader>("Items") as ITypedBaseLoader<List<ItemMasterDataInfo>>;
            var result = loader.Load(scenario);

            return result;
        }

        /// <summary>
        /// Looks up all distinct item codes in one call. Managers whose code has no name in the
        /// result keep their current ItemName.
        /// </summary>
        private void AdditionalItemsData(List<ItemManager> managers)
        {
            List<string> itemCodes = managers.Select(m => m.ItemCode).Distinct().ToList();
            var ItemNames = ItemUtils.GetItemsNames(mRPManager.Token, itemCodes);
            managers.ForEach(m =>
            {
                if (ItemNames.TryGetValue(m.ItemCode, out string itemName))
                {
                    m.ItemName = itemName;
                }
            });
        }

        /// <summary>
        /// Buy paths are done first, so each Buy item already has both cumulative values and its
        /// flags set when Make paths reach it as a component.
        /// </summary>
        [PostSharp.Patterns.Diagnostics.Log]
        public static void SetMaxCumulativeLeadTime(MRPManager mrpManager)
        {
            try
            {
                Parallel.ForEach(mrpManager.AllPaths.Where(p => p.Item.Type == MRPType.Buy), (path) =>
                {
                    path.Item.MaxCumulativeLeadTime = GetMaxCumulativeLeadTime(path, mrpManager);
                });

                // Make paths get both the ordinary and the internal cumulative lead time, computed
                // separately through the BOM.
                Parallel.ForEach(mrpManager.AllPaths.Where(p => p.Item.Type == MRPType.Make), (path) =>
                {
                    path.Item.MaxCumulativeLeadTime = GetMaxCumulativeLeadTime(path, mrpManager);
                    path.Item.MaxCumulativeInternalLeadTime = GetMaxCumulativeLeadTime(path, mrpManager, true);
                });

                // A zero left by the passes above, for example for a Make item whose BOM was not
                // found, falls back to the item's own lead time in whole days.
                foreach (var path in mrpManager.AllPaths.Where(p => p.Item.MaxCumulativeInternalLeadTime == 0 || p.Item.MaxCumulativeLeadTime == 0))
                {
                    if (path.Item.MaxCumulativeInternalLeadTime == 0)
                    {
                        path.Item.MaxCumulativeInternalLeadTime = path.Item.ItemInternalLeadTime.Days;
                    }

                    if (path.Item.MaxCumulativeLeadTime == 0)
                    {
                        path.Item.MaxCumulativeLeadTime = path.Item.LeadTime.Days;
                    }
                }
            }
            catch (Exception exc)
            {
                throw;
            }
        }

        /// <summary>
        /// Gives the longest lead-time chain in days through the BOM and caches it on path.Item.
        /// Buy items use their own lead times. Make items add their own lead time to the largest
        /// component value; for example, own 3 days with components at 5 and 7 gives 10. Any other
        /// case yields 0.
        /// </summary>
        private static int GetMaxCumulativeLeadTime(IPathItem path, MRPManager mrpManager, bool isInternalLeadtime = false)
        {
            if (path.Item.Type == MRPType.Buy)
            {
                // Both values for a Buy item are set and flagged together, so later calls for
                // either kind reuse them.
                if (!path.Item.IsCalculatedMaxCumulativeLeadTime)
                {
                    path.Item.MaxCumulativeInternalLeadTime = path.Item.ItemInternalLeadTime.Days;
                    path.Item.MaxCumulativeLeadTime = path.Item.LeadTime.Days;
                    path.Item.IsCalculatedMaxCumulativeLeadTime = true;
                    path.Item.IsCalculatedMaxCumulativeInternalLeadTime = true;
                }
                if (isInternalLeadtime) return path.Item.MaxCumulativeInternalLeadTime;
                else return path.Item.MaxCumulativeLeadTime;
            }

            // The BOM is found only when the supply manager's MOR generator is a
            // ProductionGenerator whose ReferenceDictionary holds this item's BomCode.
            if (path.Item.Type == MRPType.Make && !String.IsNullOrEmpty(path.Item.BomCode) && mrpManager.SupplyManager != null && mrpManager.SupplyManager.MorGenerator != null && mrpManager.SupplyManager.MorGenerator is ProductionGenerator && (mrpManager.SupplyManager.MorGenerator as ProductionGenerator).ReferenceDictionary.TryGetValue(path.Item.BomCode, out var billOfMaterial))
            {
                int currentItemcLeadTime = isInternalLeadtime ? path.Item.ItemInternalLeadTime.Days : path.Item.LeadTime.Days;

                int maxComponentLeadTime = 0;
                // Rows without an item code and components that have no ItemManager add nothing to
                // the maximum.
                foreach (var itemRow in billOfMaterial.Items.Where(p => !String.IsNullOrEmpty(p.U_ItemCode)))
                {
                    if (mrpManager.ItemManagers.TryGetValue(itemRow.U_ItemCode, out var itemManager))
                    {
                        // If GetPath throws, pathMbp stays null and the component counts as having
                        // no path.
                        IPathItem pathMbp = null;
                        try
                        {
                            //exception jest złapany zwracamy 0 czyli ze nie ma drog
                            pathMbp = itemManager.GetPath(itemRow.U_Revision, itemRow.U_WhsCode, true);
                        }
                        catch { }

                        if (pathMbp != null)
                        {
                            int leadTime = 0;
                            if (isInternalLeadtime)
                            {
                                if (!pathMbp.Item.IsCalculatedMaxCumulativeInternalLeadTime)
                                {
                                    // The recursive call stores its result on the component's
                                    // Item, which is read just below instead of using the return
                                    // value.
                                    GetMaxCumulativeLeadTime(pathMbp, mrpManager, isInternalLeadtime);
                                }
                                leadTime = pathMbp.Item.MaxCumulativeInternalLeadTime;
                            }
                            else
                            {
                                if (!pathMbp.Item.IsCalculatedMaxCumulativeLeadTime)
                                {
                                    GetMaxCumulativeLeadTime(pathMbp, mrpManager, isInternalLeadtime);
                                }
                                leadTime = pathMbp.Item.MaxCumulativeLeadTime;
                            }

                            // Only the longest component chain is kept, because components are
                            // taken as running in parallel.
                            if (leadTime > maxComponentLeadTime) maxComponentLeadTime = leadTime;
                        }
                    }
                }

                if (isInternalLeadtime)
                {
                    path.Item.MaxCumulativeInternalLeadTime = currentItemcLeadTime + maxComponentLeadTime;
                    path.Item.IsCalculatedMaxCumulativeInternalLeadTime = true;
                }
                else
                {
                    path.Item.MaxCumulativeLeadTime = currentItemcLeadTime + maxComponentLeadTime;
                    path.Item.IsCalculatedMaxCumulativeLeadTime = true;
                }

                return currentItemcLeadTime + maxComponentLeadTime;
            }
            // Make items without a BOM, generator or reference entry get 0 flagged as calculated;
            // SetMaxCumulativeLeadTime later replaces that 0 with the item's own lead time.
            if (isInternalLeadtime)
            {
                path.Item.MaxCumulativeInternalLeadTime = 0;
                path.Item.IsCalculatedMaxCumulativeInternalLeadTime = true;
            }
            else
            {
                path.Item.MaxCumulativeLeadTime = 0;
                path.Item.IsCalculatedMaxCumulativeLeadTime = true;
            }
            return 0;
        }


    }
}
