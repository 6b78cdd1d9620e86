/*
 * Runs the supply-generation phase of an MRP calculation. For each item path it walks unvisited
 * demand entities in time windows, from the scenario execution date up to the configured end date
 * plus the item's cumulative lead times. In each window it asks the production, purchase or
 * stock-transfer generator for supply links and turns that window's links into recommendation
 * documents through the document manager. Initialize must run before Start, because it loads
 * vendors, copies lead times to co-product paths and adjusts purchase lead times from vendor
 * rules. Start hands GenerateSupplyLinks to the run strategy as a callback, while a background
 * task reports progress until CalculationCompleated is set. ConcatenateRecommendation and
 * RebuildPathsForItemManagedByNone are separate internal helpers: the first merges duplicate draft
 * documents and the second copies queue entities between paths of items managed by none.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Costing.New;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Services;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Vendors;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using NLog;
using StructureMap;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    /// <summary>
    /// Holds state for one MRP run that is shared across calls: the three generators, vendor data,
    /// custom vendor rules and the Vertices list that the run strategy also receives.
    /// </summary>
    public class SupplyGenerator
    {
        /// <summary>
        /// Keyed by vendor card code and replaced as a whole by GenerateVendors. GetBestVendorRule
        /// and GetInternalLeadTime look up the item's resolved card code here, and they treat an
        /// empty dictionary differently from a missing key.
        /// </summary>
        public Dictionary<string, Vendor> Supplyers { get; private set; }
        /// <summary>
        /// Filled by GenerateVendors. DistributePrefferedVendors then attaches each entry to the
        /// item manager with the same item code, where the lead-time lookups read its default
        /// vendor row.
        /// </summary>
        public List<CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors.IPreferredVendors> PrefferedVendors { get; private set; }
        public MRPManager MrpManager { get; private set; }
        /// <summary>
        /// The three generators are resolved by the argument type of
        /// RecomenationGenerator&lt;T&gt;. MorGenerator is later cast to ProductionGenerator for
        /// BOM lookups, and SetVisitedEntity also tests for that type.
        /// </summary>
        public ISupplyGenerator MorGenerator { get; private set; }
        public ISupplyGenerator PurGenerator { get; private set; }
        public ISupplyGenerator WtrGenerator { get; private set; }
        /// <summary>
        /// Decides how paths are grouped and ordered, and calls GenerateSupplyLinks for each group
        /// it produces.
        /// </summary>
        private IRunStrategy RunStrategy { get; set; }

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Polled by RefreshProgress on a thread-pool task and set by Start in a finally block,
        /// which ends that polling loop.
        /// </summary>
        internal bool CalculationCompleated = false;
        private IContainer _container;
        public ConcurrentDictionary<IPathItem, List<StockTransferElem>> usedPathsInStockTransfer = new ConcurrentDictionary<IPathItem, List<StockTransferElem>>();
        /// <summary>
        /// Built from active item-vendor lead-time rows and keyed by path, so every path of a
        /// matching revision receives the same rule instances.
        /// </summary>
        public Dictionary<IPathItem, List<VendorRule>> CustomVendorRules = new Dictionary<IPathItem, List<VendorRule>>();
        /// <summary>
        /// Holds internal lead-time rules keyed by path. GetInternalLeadTime is the only reader
        /// shown.
        /// </summary>
        public Dictionary<IPathItem, List<VendorRule>> CustomVendorILTRules = new Dictionary<IPathItem, List<VendorRule>>();

        /// <summary>
        /// Passed by reference to the run strategy, which may replace the list.
        /// AggregateLinksAndCreateRecomendations sets HasRecommendation on the vertex that contains
        /// a link's demand or supply path.
        /// </summary>
        public List<MRPVertex> Vertices = new List<MRPVertex>();

        /// <summary>
        /// Never changed in this class, so every window after the first spans one day. The hourly
        /// branches take effect only when this is false.
        /// </summary>
        private bool byDate = true;

        /// <summary>
        /// The generators and the run strategy are resolved once here and reused for every path of
        /// the run. The manager is stored first, and the lead-time helpers later read the
        /// configuration through it.
        /// </summary>
        public SupplyGenerator(IContainer container, MRPManager manager)
        {
            this.MrpManager = manager;

            _container = container;

            _container.WhatDoIHave();
            MorGenerator = _container.GetInstance<RecomenationGenerator<ProductionRecomendationArg>>();
            Supplyers = new Dictionary<string, Vendor>();
            PurGenerator = _container.GetInstance<RecomenationGenerator<PurchaseRecomendationArg>>();
            WtrGenerator = _container.GetInstance<RecomenationGenerator<StockTransferRecomendationArg>>();

            RunStrategy = _container.GetInstance<IRunStrategy>();
        }

        /// <summary>
        /// Picks generators from the item's default type, Make or Buy. When stock-transfer requests
        /// are enabled and the run is by warehouse, the stock-transfer generator comes first.
        /// GenerateSupplyLinks runs generators in this order, so transfers get the first chance to
        /// cover demand. Example: a Buy item in warehouse mode with U_ReInvTrReq Yes yields [Wtr,
        /// Pur] before filtering.
        /// </summary>
        private IEnumerable<ISupplyGenerator> ChoseSupplyGenerator(ItemManager manager)
        {
            IEnumerable<ISupplyGenerator> generators;
            if (MrpManager.Configuration.U_ReInvTrReq == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes && MrpManager.Configuration.U_MRPMode == CylaLia.ProcessForce.API.Enumerators.MRPMode.RunByWarehouse)
            {
                if (manager.DefaultItem.Type == MRPType.Make)
                    generators = new List<ISupplyGenerator> { WtrGenerator, MorGenerator };
                else
                    generators = new List<ISupplyGenerator> { WtrGenerator, PurGenerator };
            }
            else
            {
                if (manager.DefaultItem.Type == MRPType.Make)
                    generators = new List<ISupplyGenerator> { MorGenerator };
                else
                    generators = new List<ISupplyGenerator> { PurGenerator };
            }
            // The filter is deferred, so CanGenerateSupply runs again each time the caller
            // enumerates the result.
            return generators.Where(p => p.CanGenerateSupply(manager, this.MrpManager.Configuration));
        }

        /// <summary>
        /// Groups draft documents by compare key, document type and release date, plus the project,
        /// classification and five distribution codes of their first line. Only groups with more
        /// than one document are kept, and each group is then folded into its first document.
        /// </summary>
        internal void ConcatenateRecommendation()
        {
            var duplicatedRecomendation = MrpManager.DocManager.Documents.Where(p => p.Draft).ToList().
                GroupBy(p => new
                {
                    p.CompareKey,
                    p.DocType,
                    p.ReleaseDate,
                    Project = p.Lines.First().Project,
                    Classification = p.Lines.First().Classification,
                    p.Lines.First().OcrCode,
                    p.Lines.First().OcrCode2,
                    p.Lines.First().OcrCode3,
                    p.Lines.First().OcrCode4,
                    p.Lines.First().OcrCode5
                }).Where(p => p.Count() > 1);
            foreach (var item in duplicatedRecomendation)
            {
                // The first document in manager order becomes the survivor; all the others in the
                // group are merged into it and removed.
                var baseRec = item.First();
                var duplicated = item.Skip(1).ToList();
                // Lines are matched by index throughout, so the merge relies on grouped documents
                // having the same line layout as the base document.
                var paths = new IPathItem[baseRec.Lines.Count];

                for (int i = 0; i < baseRec.Lines.Count; i++)
                {
                    var itemManager = MrpManager.GetItemManager(baseRec.Lines[i].ItemCode);
                    // A line whose item has no manager gets a null path here, and its queue
                    // entities are left untouched below.
                    paths[i] = (itemManager?.GetPath(baseRec.Lines[i].Revision, baseRec.Lines[i].WhsCode, true));
                }

                // The lifted comparison is false when the path is null, so a null path or an item
                // Maximum of 0 lets the merge go ahead. An item with Maximum 50 keeps its
                // duplicate drafts separate.
                if (!(paths[0]?.Item.Maximum > 0))
                {
                    // Manufacturing orders carry their quantity on the header, so quantities are
                    // summed there. Formulas are recalculated with the new total, and the
                    // duplicates' header links are moved onto the base header line.
                    if (baseRec is CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder)
                    {
                        (baseRec as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder).U_Quantity += duplicated.Sum(p => (p as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder).U_Quantity);
                        (baseRec as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder).RecalcFormulasNew();
                        foreach (var link in duplicated.SelectMany(p => (p as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder).HeaderLine.Links))
                        {
                            (baseRec as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder).HeaderLine.Links.Add(link);
                        }
                    }
                    else
                    {
                        // Other documents are summed line by line. Each base line gains the open
                        // quantity of the line with the same index in every duplicate and takes
                        // over its links. The cast requires Links to be a List<ILink>.
                        for (int i = 0; i < baseRec.Lines.Count; i++)
                        {
                            baseRec.Lines[i].DocumentQuantity += duplicated.Sum(p => p.Lines[i].OpenQuantity);
                            (baseRec.Lines[i].Links as List<ILink>).AddRange(duplicated.SelectMany(p => p.Lines[i].Links));
                        }
                    }

                    // Keeps the planning queues in step with the merged documents. Example: a base
                    // entity of 10 and a duplicate line open for 5 leave one entity of 15, and the
                    // duplicate's entity is removed from both queue collections before cumulative
                    // quantities are recomputed.
                    foreach (var recomendation in duplicated)
                    {
                        for (int i = 0; i < recomendation.Lines.Count; i++)
                        {
                            var path = paths[i];
                            if (path != null)
                            {
                                var firstEntity = path.Queue.List.Where(p => p.Reference == baseRec.Lines[i]).FirstOrDefault();
                                var secondEntity = path.Queue.List.Where(p => p.Reference == recomendation.Lines[i]).FirstOrDefault();
                                if (firstEntity != null && secondEntity != null)
                                {
                                    firstEntity.Quantity += recomendation.Lines[i].OpenQuantity;
                                    path.Queue.Items.Remove(secondEntity);
                                    path.Queue.List.Remove(secondEntity);
                                    path.RecalculateCumulaiveQuantity();
                                }
                            }
                        }
                        // The duplicate document is removed even when no matching queue entities
                        // were found for its lines.
                        MrpManager.DocManager.RemoveDocument(recomendation);
                    }
                }
            }
        }

        /// <summary>
        /// For items managed by none, the queue of one path per warehouse is treated as the source.
        /// Each entity in it whose reference resolves to another path is added to that path's queue
        /// as well.
        /// </summary>
        internal void RebuildPathsForItemManagedByNone()
        {
            foreach (var itemManager in MrpManager.ItemManagers.Where(p => p.Value.ManagedBy == CylaLia.ProcessForce.API.Enumerators.ManagedByType.None))
            {
                IPathItem firstPath = null;
                foreach (var path in itemManager.Value.Paths.GroupBy(p => p.WhsCode))
                {
                    try
                    {
                        // The default revision's path is preferred. If the lookup returns null or
                        // throws, the first path of the warehouse group is used instead.
                        firstPath = itemManager.Value.GetPath(itemManager.Value.DefaultItem.Revision, path.Key, true);
                        if (firstPath == null)
                        {
                            firstPath = path.First();
                        }
                    }
                    catch (Exception)
                    {
                        firstPath = path.First();
                    }
                    foreach (var entity in firstPath.Queue.List)
                    {
                        var pth = itemManager.Value.GetPath(entity.Reference.Revision, entity.Reference.WhsCode);

                        // Compared by reference, so entities that already belong to the source
                        // path are not added to it a second time.
                        if (pth != firstPath)
                        {
                            pth.Queue.Add(entity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the average path Progress into the range 10 to 80 and rounds it to one decimal
        /// place. Example: four paths, two done at 1 and two at 0, give 0.5 * 70 + 10 = 45. It
        /// polls every two seconds until CalculationCompleated is set.
        /// </summary>
        private void RefreshProgress()
        {
            var progressService = _container.GetInstance<IProgressService>();
            while (!CalculationCompleated)
            {
                var result = Math.Round((MrpManager.AllPaths.Sum(p => p.Progress) / MrpManager.AllPaths.Count()) * 70 + 10, 1);
                progressService.SetProgress(result);
                Thread.Sleep(2000);
            }
        }

        public void Start()
        {
            try
            {
                // Visit flags are reset before the strategy runs, because GenerateSupplyLinks only
                // picks entities that have not been visited.
                MrpManager.MarkPathAsNotVisited();
                this.Vertices = new List<MRPVertex>();

                // The progress task is not awaited, and it stops only when the finally block below
                // sets the flag.
                Task.Run(() =>
                {
                    RefreshProgress();
                });

                // The strategy may assign a new list to Vertices through the ref parameter.
                // GenerateSupplyLinks is called with each group of paths it produces.
                RunStrategy.Proceed(MrpManager, GenerateSupplyLinks, ref this.Vertices);
            }
            finally
            {
                // Set in finally so the progress loop also ends when the strategy throws.
                CalculationCompleated = true;
            }
        }

        /// <summary>
        /// Each path runs a first window from the execution date to the end of its lead time, then
        /// windows of one day each. It stops when the window start passes the horizon, which is the
        /// end date plus the cumulative lead times, or when no unvisited outgoing entity remains.
        /// Calculated is set on every path of the group afterwards.
        /// </summary>
        public void GenerateSupplyLinks(IEnumerable<IPathItem> paths)
        {
            bool firstRun = true;
            DateTime entitiesLastDate = DateTime.MinValue;
            List<ILink> links = new List<ILink>();
            // endDayTime starts at the configured end date and is lowered to the earliest
            // first-window end. It is not reset between paths, so later paths in the same call
            // start their daily windows from the earliest such day found so far.
            DateTime endOfSupplyGeneration = MrpManager.Configuration.U_EndDate.Date;
            DateTime endDateTime = endOfSupplyGeneration;

            ICallendar callendar = null;
            // The manager's end date is set only when it is still unset, so an earlier value wins.
            if (MrpManager.EndDate == DateTime.MinValue)
                MrpManager.EndDate = MrpManager.Configuration.U_EndDate.Date;
            DateTime endDayTime = endDateTime;

            var removeExpiryBatches = (MrpManager.Configuration.U_ExcludeExpiryBatches == YesNoType.Yes);
            var progressService = _container.GetInstance<IProgressService>();

            DateTime scenarioStartTime = MrpManager.ScenarioData.ExecutionDateTime;
            // Every path's first window starts at midnight of the scenario execution date.
            var currentTaskStartDate = scenarioStartTime.Date;

            foreach (var path in paths)
            {
                // The window state is reset per path; links and endDayTime are not.
                firstRun = true;
                entitiesLastDate = DateTime.MinValue;
                var supplyGenerators = ChoseSupplyGenerator(path.ItemManager);
                // A path with no usable generator has all entities of its item marked visited and
                // is skipped.
                if (!supplyGenerators.Any())
                {
                    _logger.Log(LogLevel.Info, $"for item {path.ItemManager.ItemCode} Cannot Find any supply generator");
                    path.ItemManager.MarkAllAsVisited();
                    continue;
                }
                // Horizon example: with a cumulative lead time of 10 and an internal lead time of
                // 2, windows continue until 12 days past the configured end date.
                var endCumulativeLeadtimeAndInternalLeadTimeBasedInEndOfSupply = endOfSupplyGeneration.Date.AddDays(path.Item.MaxCumulativeLeadTime + path.Item.MaxCumulativeInternalLeadTime);

                 // The purchase calendar is used for Buy items and the production calendar for any
                 // other type. The min-max rule on the same line supplies the demand threshold and
                 // replenishment quantity used in the first window.
                 if (path.Item.Type == MRPType.Buy)
                    callendar = (_container.GetInstance<IDatesCalculator>() as DatesCalculator).PurchaseCallendar;
                else
                    callendar = (_container.GetInstance<IDatesCalculator>() as DatesCalculator).ProductionCallendar; var minMaxLevelRule = MrpManager.RulesManager.GetMinMaxRule(MrpManager.Configuration);
                var minMaxQuantity = new MinMaxQtyElem();
                minMaxQuantity.DemandQty = minMaxLevelRule.GetDemandQty(path);
                minMaxQuantity.ReplenishmentQty = minMaxLevelRule.GetQtyToCreate(path);
                // The calendar adds lead time, internal lead time and one day to the execution
                // date, then steps back one millisecond so the window ends just before the
                // following midnight. Example: if the calendar counts every day, a 3-day lead time
                // ends at the last instant of day 3.
                var leadTimeEnd = callendar.AddDays(currentTaskStartDate, path.Item.LeadTime + path.ItemManager.GetInternalFormItem(path.Item) + TimeSpan.FromDays(1)).AddMilliseconds(-1);
                while (entitiesLastDate <= endCumulativeLeadtimeAndInternalLeadTimeBasedInEndOfSupply)
                {
                    var currentTaskEndDate = DateTime.MinValue;
                    if (removeExpiryBatches)
                    {
                        // Expired batches are removed from every path of the group that has
                        // batches, not only the current one, and this happens at the start of each
                        // window.
                        foreach (var item in paths.Where(b => b.Batches != null && b.Batches.Any()))
                        {
                            item.RemoveExpiryBatches(entitiesLastDate, firstRun);
                        }

                    }
                    // Holds only links first added in this window, which are the links aggregated
                    // into recommendations.
                    links.Clear();
                    if (firstRun)
                    {
                        currentTaskEndDate = leadTimeEnd;
                        path.LeadTimeDate = currentTaskEndDate;
                    }
                    else
                    {
                        // A later window runs from entitiesLastDate to one calendar day later,
                        // minus one millisecond.
                        currentTaskEndDate = byDate ? callendar.AddDays(entitiesLastDate, TimeSpan.FromDays(1)).AddMilliseconds(-1) :
                            callendar.AddDays(entitiesLastDate, TimeSpan.FromHours(1)).AddMilliseconds(-1);
                    }


                    var entitiesToGen = path.GetNotVisitedEntietiesForDates(entitiesLastDate, currentTaskEndDate).ToList();


                    // For the first window, adding an hour and taking the date turns an end of
                    // 23:59:59.999 into the next midnight.
                    var currentTaskEndDatePlusOneDay = byDate ? entitiesLastDate.AddDays(1) : entitiesLastDate.AddHours(1);
                    if (firstRun)
                    {
                        currentTaskEndDatePlusOneDay = currentTaskEndDate.AddHours(1).Date;
                    }

                    // In the window that reaches the horizon, queue entities flagged
                    // IncludeInFuture are pulled in as well, except synthetic InventoryLevel ones.
                    // They are wrapped in new detached list nodes.
                    if (currentTaskEndDatePlusOneDay > endCumulativeLeadtimeAndInternalLeadTimeBasedInEndOfSupply)
                    {
                        var entitiesToGenInSubTask = path.Queue.List.Where(p => p.IncludeInFuture && p.Reference.Header.DocType != "InventoryLevel").ToList();
                        entitiesToGen.AddRange(entitiesToGenInSubTask.Select(p => new LinkedListNode<IMRPEntity>(p)));

                    }

                    // Passed by reference to every generator call, so stock used for one entity
                    // reduces what is left for later entities and generators. It stays zero
                    // outside the first window.
                    decimal minQuantity = decimal.Zero;
                    if (firstRun)
                    {
                        // In the first window, available stock is the incoming stock-type quantity
                        // plus the first entity's in-stock quantity. Goods issue demands are moved
                        // to their reference due date.
                        if (entitiesToGen.Any())
                        {
                            path.FirstRunLastEntity = entitiesToGen.Last().Value;
                            minQuantity = entitiesToGen.Where(p => p.Value.Direction == Direction.In && p.Value.SupplyType == SupplyType.Stock).Sum(p => p.Value.Quantity)
                                + entitiesToGen.First().Value.In_StockQuantity;
                            foreach (var demandEntity in entitiesToGen.Where(p => p.Value.Reference.Header.DocType == "GoodsIssue"))
                            {
                                demandEntity.Value.Date = demandEntity.Value.Reference.DueDate;
                            }

                        }
                        else
                        {
                            minQuantity = path.Item.OnHand;
                        }
                        // If the first window has no outgoing demand but stock is below the
                        // min-max demand threshold, a synthetic demand for the replenishment
                        // quantity is created and the window is read again. Example: a threshold
                        // of 100 with stock of 40 triggers it.
                        if (!entitiesToGen.Any(p => p.Value.Direction == Direction.Out)
                            && minQuantity < minMaxQuantity.DemandQty)
                        {
                            CreateEntityForStockDemand(path, minMaxQuantity.ReplenishmentQty);

                            entitiesToGen = path.GetNotVisitedEntietiesForDates(entitiesLastDate, currentTaskEndDate).ToList();

                            if (currentTaskEndDatePlusOneDay > endCumulativeLeadtimeAndInternalLeadTimeBasedInEndOfSupply)
                            {
                                var entitiesToGenInSubTask = path.Queue.List.Where(p => p.IncludeInFuture && p.Reference.Header.DocType != "InventoryLevel").ToList();
                                entitiesToGen.AddRange(entitiesToGenInSubTask.Select(p => new LinkedListNode<IMRPEntity>(p)));
                            }
                        }
                        // Lowers the shared endDayTime to this path's lead-time end when that end
                        // is earlier.
                        if (currentTaskEndDate < endDayTime)
                            endDayTime = currentTaskEndDate;
                    }

                    // An empty window only advances the date. It skips the exit check at the
                    // bottom of the loop, so empty stretches are walked day by day up to the
                    // horizon.
                    if (!entitiesToGen.Any())
                    {
                        if (firstRun)
                        {
                            endDayTime = endDayTime.AddHours(1).Date;

                            entitiesLastDate = endDayTime;
                            firstRun = false;
                        }
                        else
                        {
                            entitiesLastDate = byDate ? entitiesLastDate.AddDays(1) : entitiesLastDate.AddHours(1);
                        }
                        continue;
                    }
                    if (MrpManager.Configuration.U_ExcludeExpiryBatches == YesNoType.Yes)
                    {
                        // Existing batches are used for outgoing demand, except goods issues, with
                        // supply type None, or Stock with no mirror entity.
                        var outgoingEntities = entitiesToGen.Where(p => p.Value.Direction == Direction.Out
                                     && p.Value.Reference.Header.DocType != "GoodsIssue"
                                     && (p.Value.SupplyType == SupplyType.None || (p.Value.SupplyType == SupplyType.Stock && p.Value.MirrorEntity == null)));
                        if (outgoingEntities.Any())
                        {
                            foreach (var item in outgoingEntities)
                            {
                                path.UseExistingBatches(item.Value.Quantity, item.Value.Date, firstRun, item.Value.Date);
                            }
                        }

                    }

                    // The stock-generator flag is cleared before the generators run on this
                    // window.
                    foreach (var incompleteTask in entitiesToGen)
                        incompleteTask.Value.ISVisitedInStockGenerator = false;

                    foreach (var generator in supplyGenerators)
                    {
                        foreach (var entity in entitiesToGen)
                        {
                            IEnumerable<ILink> generatedLinks = null;
                            if (generator.CanGenerateSupply(entity, this.MrpManager.Configuration))
                            {
                                generatedLinks = generator.GenerateLinks(entity, path.ItemManager, MrpManager.Configuration, ref minQuantity, firstRun, minMaxQuantity, currentTaskEndDate);

                                // Once any entity carries a min-max entity, every other entity in
                                // the window is pointed at the same one.
                                if (entity.Value.MinMaxLevelEntity != null)
                                {
                                    foreach (var subsequentEntity in entitiesToGen.Where(e => e != entity))
                                    {
                                        subsequentEntity.Value.MinMaxLevelEntity = entity.Value.MinMaxLevelEntity;
                                    }
                                }
                                if (generatedLinks != null)
                                {
                                    foreach (var link in generatedLinks)
                                    {
                                        // Links that are null or have zero or negative quantity
                                        // are dropped.
                                        if (link != null && link.Quantity > 0)
                                        {
                                            var pathtoAddLink = path;
                                            // For items managed by none, links go to the path
                                            // returned by GetPath for the same revision and
                                            // warehouse, so they gather in one place.
                                            if (path.ItemManager.ManagedBy == ManagedByType.None)
                                            {
                                                pathtoAddLink = path.ItemManager.GetPath(path.Revision, path.WhsCode, true);
                                            }
                                            // Links are deduplicated by demand entity and source
                                            // warehouse. Example: links of 5 and 3 for the same
                                            // demand from the same warehouse become one link of 8,
                                            // and only the first one is queued for aggregation.
                                            if (!(pathtoAddLink.Links.Any(p => p.DemandEntity == link.DemandEntity && p.FromWhs == link.FromWhs)))
                                            {
                                                pathtoAddLink.Links.Add(link);
                                                links.Add(link);
                                            }
                                            else
                                            {
                                                pathtoAddLink.Links.First(p => p.DemandEntity == link.DemandEntity && p.FromWhs == link.FromWhs).Quantity += link.Quantity;
                                            }
                                        }
                                    }
                                }
                            }
                            // Runs for every entity even when this generator could not supply it,
                            // so a stock-transfer miss can leave the entity unvisited for the next
                            // generator.
                            entity.Value.Visited = SetVisitedEntity(entity, generatedLinks, generator, generator.CanGenerateSupply(entity, this.MrpManager.Configuration));
                        }

                    }

                    foreach (var entity in entitiesToGen)
                    {
                        entity.Value.Processed = true;
                        // The per-path reservation on other stock transfers is reset to zero once
                        // the window is processed.
                        path.ReservedQtyOnOthersStockTransfer = decimal.Zero;
                    }

                    AggregateLinksAndCreateRecomendations(links, entitiesLastDate, currentTaskEndDate, firstRun);

                    // Cleared so that the deduplication check only spans a single window.
                    path.Links.Clear();
                    entitiesLastDate = byDate ? entitiesLastDate.AddDays(1) : entitiesLastDate.AddHours(1);
                    if (firstRun)
                    {
                        // After the first window the next one starts at the day after the earliest
                        // lead-time end recorded so far.
                        endDayTime = endDayTime.AddHours(1).Date;
                        entitiesLastDate = endDayTime;
                        firstRun = false;
                    }

                    if (!path.Queue.List.Any(p => !p.Visited && p.Direction == Direction.Out))
                        break;
                }
                // Read by RefreshProgress; a value of 1 counts this path as finished.
                path.Progress = 1;
            }
            foreach (var item in paths)
            {
                item.Calculated = true;
            }
        }

        /// <summary>
        /// Builds a non-draft InventoryLevel document with one outgoing line for the path's item,
        /// revision and warehouse, due on the execution date. The entity is created from that line
        /// and made its own min-max entity. The line quantity is set to the demand only after
        /// creation, and the caller re-reads the window right after this call to pick up the new
        /// entity.
        /// </summary>
        private void CreateEntityForStockDemand(IPathItem path, decimal demandQty)
        {
            var doc = new BaseDocument();
            doc.DocType = "InventoryLevel";
            doc.Draft = false;
            doc.Source = CylaLia.ProcessForce.API.Tools.MRP.Data.Source.Document;

            var line = new BaseDocumentLine();
            line.Header = doc;
            line.ItemCode = path.ItemCode;
            line.DocumentQuantity = decimal.Zero;
            line.Direction = Direction.Out;
            line.Revision = path.Revision;
            line.WhsCode = path.WhsCode;
            line.DueDate = MrpManager.ScenarioData.ExecutionDateTime.Date;

            doc.Lines.Add(line);
            var mrpEntity = MRPFactory.CreateEntity(path, line, MrpManager.ScenarioData.ExecutionDateTime.Date, MrpManager.isRunFromPackage);

            mrpEntity.MinMaxLevelEntity = mrpEntity;
            mrpEntity.MinMaxInvQty = demandQty;

            line.DocumentQuantity = demandQty;

            path.RecalculateCumulaiveQuantity();
        }

        /// <summary>
        /// Decides whether an entity counts as handled after a generator has run on it. A true
        /// result ends its processing. A false result leaves it for the next generator or window.
        /// </summary>
        private bool SetVisitedEntity(LinkedListNode<IMRPEntity> entity, IEnumerable<ILink> generatedLinks, ISupplyGenerator item, bool canGenerateSupply)
        {
            // Production generators always mark the entity visited, and an entity that is already
            // visited stays visited.
            if (item is ProductionGenerator || entity.Value.Visited) return true;

            if (!canGenerateSupply || generatedLinks == null || generatedLinks.Count() == 0)
            {
                // A stock transfer that produced no links leaves the entity unvisited so the next
                // generator can supply it.
                if (item is StockTransferGenerator) return false;
            }
            // When stock-transfer requests for planned stock are off, the entity is handled at
            // this point.
            if (MrpManager.Configuration.U_ReInvTrReqPlnStock == CylaLia.ProcessForce.API.Enumerators.YesNoType.No) return true;
            var whsCode = string.Empty;

            // The item's default warehouse is used as the supply warehouse only when the
            // recommend-default-warehouse option is on and that warehouse is configured as a
            // supply warehouse. Otherwise the path's own warehouse is used.
            if (MrpManager.Configuration.U_RcmDefWhse == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes && !string.IsNullOrEmpty(entity.Value.Owner.Item.DfltWhsCode) && MrpManager.Configuration.Warehouses.Any(p => p.U_WhsCode == entity.Value.Owner.Item.DfltWhsCode && p.U_Supply == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes))
            {
                whsCode = entity.Value.Owner.Item.DfltWhsCode;
            }
            else
            {
                whsCode = entity.Value.Owner.WhsCode;
            }
            // Example: an entity in warehouse B whose item defaults to supply warehouse A stays
            // unvisited while transfer requests are enabled, leaving room for a transfer from A.
            if (whsCode != entity.Value.Owner.WhsCode && MrpManager.Configuration.U_ReInvTrReq == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes) return false;

            return true;
        }

        /// <summary>
        /// Groups this window's links into SupplyAggregation rows and hands them to the generators
        /// to build recommendation documents. Each resulting document is then placed, and order
        /// intervals and batch moves are applied to it.
        /// </summary>
        private void AggregateLinksAndCreateRecomendations(List<ILink> links, DateTime start, DateTime end, bool firstRun)
        {
            if (!links.Any())
                return;
            foreach (var link in links)
            {
                // Only the first vertex containing the demand path, and then the supply path, is
                // flagged.
                if (link.DemandOwner != null && Vertices.Any(p => p.pathsIDs.Any(f => f == link.DemandOwner.ID)))
                {
                    Vertices.First(p => p.pathsIDs.Any(f => f == link.DemandOwner.ID)).HasRecommendation = true;
                }
                if (link.SupplyOwner != null && Vertices.Any(p => p.pathsIDs.Any(f => f == link.SupplyOwner.ID)))
                {
                    Vertices.First(p => p.pathsIDs.Any(f => f == link.SupplyOwner.ID)).HasRecommendation = true;
                }
            }
            List<SupplyAggregation> data = null;
            if (firstRun)
            {
                // In the first window links are grouped per demand path and dimension values.
                // Later windows also split by the day of the original demand date. Links without a
                // source warehouse count as new supply and links with one count as stock supply.
                // Example: 4 and 6 from warehouse W2 give AggrSupply 4 and AggrStockSupply 6.
                data = links.GroupBy(p => new
                {
                    p.DemandOwner,
                    p.Demand.Project,
                    p.Demand.Classification,
                    p.Demand.OcrCode,
                    p.Demand.OcrCode2,
                    p.Demand.OcrCode3,
                    p.Demand.OcrCode4,
                    p.Demand.OcrCode5
                }, (k, l) => new SupplyAggregation()
                {
                    Path = k.DemandOwner,
                    InStock = k.DemandOwner.GetAvailbleQuantityForDate(start == DateTime.MinValue ? DateTime.MinValue : start),
                    OutStock = k.DemandOwner.GetAvailbleQuantityForDate(end),
                    AggrSupply = l.Where(p => string.IsNullOrEmpty(p.FromWhs)).Sum(o => o.Quantity),
                    AggrStockSupply = l.Where(p => !string.IsNullOrEmpty(p.FromWhs)).Sum(o => o.Quantity),
                    Links = l
                }).ToList();
            }
            else
            {
                data = links.GroupBy(p => new
                {
                    p.DemandOwner,
                    Date = p.OriginalDemandDate.Date,
                    p.Demand.Project,
                    p.Demand.Classification,
                    p.Demand.OcrCode,
                    p.Demand.OcrCode2,
                    p.Demand.OcrCode3,
                    p.Demand.OcrCode4,
                    p.Demand.OcrCode5

                }, (k, l) => new SupplyAggregation()
                {
                    Path = k.DemandOwner,
                    InStock = k.DemandOwner.GetAvailbleQuantityForDate(start == DateTime.MinValue ? DateTime.MinValue : start),
                    OutStock = k.DemandOwner.GetAvailbleQuantityForDate(end),
                    AggrSupply = l.Where(p => string.IsNullOrEmpty(p.FromWhs)).Sum(o => o.Quantity),
                    AggrStockSupply = l.Where(p => !string.IsNullOrEmpty(p.FromWhs)).Sum(o => o.Quantity),
                    Links = l
                }).ToList();
            }
            _logger.Log(LogLevel.Info, $"from {start} to {end} found { data.Count} ");

            var result = new List<IDoc>();


            // Each generator first checks the full list. The transfer generator gets every row,
            // the production generator only Make rows and the purchase generator only Buy rows.
            if (WtrGenerator.CanGenerateRecomendations(data))
                result.AddRange(WtrGenerator.GenerateRecomendations(data));

            if (MorGenerator.CanGenerateRecomendations(data))
                result.AddRange(MorGenerator.GenerateRecomendations(data.Where(p => p.Path.Item.Type == MRPType.Make).ToList()));

            if (PurGenerator.CanGenerateRecomendations(data))
                result.AddRange(PurGenerator.GenerateRecomendations(data.Where(p => p.Path.Item.Type == MRPType.Buy).ToList()));

            _logger.Log(LogLevel.Info, $"{result.Count()} recomendations");

            foreach (var recomendation in result)
            {
                var line = recomendation.Lines.First();

                // The compare key comes from the first line; ConcatenateRecommendation groups
                // drafts by it.
                recomendation.CompareKey = new ItemWhsKey(line.ItemCode, line.Revision, line.WhsCode);

                var manager = MrpManager.GetItemManager(line.ItemCode);
                if (manager != null)
                {
                    recomendation.InventoryUoM = manager.DefaultItem.InventoryUoM;
                    recomendation.InvntUoMCode = manager.DefaultItem.InvntUoMCode;
                    recomendation.InvntUoMGroupName = manager.DefaultItem.InvntUoMGroupName;
                }
                ICallendar callendar = null;
                _logger.Log(LogLevel.Info, $"Doc: {recomendation.DocType} {line.ItemCode} {line.Revision} {line.WhsCode} {line.OpenQuantity} ");
                // The calendar follows the item type of the first placed entity. A new MrpCalendar
                // is used when nothing was placed.
                var results = MrpManager.DocManager.PlaceRecomendation(recomendation);
                if (results != null && results.Any())
                {
                    if (results.First().Owner.Item.Type == MRPType.Buy)
                        callendar = (_container.GetInstance<IDatesCalculator>() as DatesCalculator).PurchaseCallendar;
                    else
                        callendar = (_container.GetInstance<IDatesCalculator>() as DatesCalculator).ProductionCallendar;
                }

                if (callendar == null)
                {
                    callendar = new MrpCalendar();
                }

                foreach (var mrpEntity in results.Where(p => p.Direction == Direction.In))
                {
                    if (MrpManager.Container.GetInstance<IEntityDependencyOptions>().AutoMoveDemandEntity)
                    {
                        // With automatic moving enabled, an incoming entity whose date is invalid
                        // against the execution date is moved via Move, called with its own
                        // current date.
                        if (!mrpEntity.IsValidDate(MrpManager.ScenarioData.ExecutionDateTime.Date))
                        {
                            mrpEntity.Move(mrpEntity.Date);
                        }
                    }

                    // Statement added for PRU-1717 to deal with order interval
                    if (mrpEntity.Owner.OrderInterval.IsEnabled)
                    {
                        // An enabled interval with no date yet is anchored to the execution date.
                        if (mrpEntity.Owner.OrderInterval.Date == DateTime.MinValue)
                        {
                            mrpEntity.Owner.OrderInterval.Date = MrpManager.ScenarioData.ExecutionDateTime.Date;
                        }
                        switch (mrpEntity.Owner.OrderInterval.Mode)
                        {
                            // Starts at the release date and walks back one calendar day at a time
                            // to the configured weekday, stopping once the date falls before the
                            // execution date. Example: release on Thursday with a Monday interval
                            // moves the entity to that Monday, unless that Monday falls before the
                            // execution date.
                            case OrderIntervalMode.DayOfWeek:
                                {
                                    mrpEntity.Owner.OrderInterval.Date = recomendation.ReleaseDate;
                                    var date = mrpEntity.Owner.OrderInterval.Date;
                                    while (date.DayOfWeek != mrpEntity.Owner.OrderInterval.DayOfWeek && date >= MrpManager.ScenarioData.ExecutionDateTime.Date)
                                    {
                                        date = callendar.SubstractDays(date, TimeSpan.FromDays(1.0));
                                    }
                                    if (date >= MrpManager.ScenarioData.ExecutionDateTime.Date && date < recomendation.ReleaseDate)
                                    {
                                        mrpEntity.MoveForOrderInterval(date);
                                    }
                                    break;
                                }
                            // Walks back from the release date to the configured day of the month.
                            // In a month too short for that day the walk stops on the month's last
                            // day. Example: with day 31, walking back into a 30-day month stops on
                            // day 30.
                            case OrderIntervalMode.DayOfMonth:
                                {
                                    if (mrpEntity.Owner.OrderInterval.DayNumber > 0)
                                    {
                                        var date = recomendation.ReleaseDate;
                                        while (date.Day != mrpEntity.Owner.OrderInterval.DayNumber && date >= MrpManager.ScenarioData.ExecutionDateTime.Date)
                                        {
                                            if (DateTime.DaysInMonth(date.Date.Year, date.Date.Month) < mrpEntity.Owner.OrderInterval.DayNumber &&
                                                DateTime.DaysInMonth(date.Date.Year, date.Date.Month) == date.Day)
                                            {
                                                // If days Number doesn't exist in month, then find last day in month
                                                break;
                                            }
                                            date = callendar.SubstractDays(date, TimeSpan.FromDays(1.0));
                                        }
                                        if (date >= MrpManager.ScenarioData.ExecutionDateTime.Date && date < recomendation.ReleaseDate)
                                        {
                                            mrpEntity.MoveForOrderInterval(date);
                                        }
                                    }
                                    break;
                                }
                            // The first recommendation only anchors the interval at its release
                            // date. Later ones step from the anchor in DayNumber increments and
                            // fall back one step if they overshoot. Example: anchor 0, step 7,
                            // release on day 17 gives 7, 14, 21, then back to 14, so the entity
                            // moves to day 14 and 14 becomes the new anchor.
                            case OrderIntervalMode.EveryXDays:
                                {
                                    if (!mrpEntity.Owner.OrderInterval.FilledFirstDate)
                                    {
                                        mrpEntity.Owner.OrderInterval.FilledFirstDate = true;
                                        mrpEntity.Owner.OrderInterval.Date = recomendation.ReleaseDate;
                                    }
                                    else
                                    {
                                        if (mrpEntity.Owner.OrderInterval.DayNumber > 0)
                                        {
                                            var date = mrpEntity.Owner.OrderInterval.Date;
                                            while (date < recomendation.ReleaseDate)
                                            {
                                                date = callendar.AddDays(date, TimeSpan.FromDays(mrpEntity.Owner.OrderInterval.DayNumber));
                                            }
                                            if (date > recomendation.ReleaseDate)
                                            {
                                                date = date.AddDays(-1 * mrpEntity.Owner.OrderInterval.DayNumber);
                                            }
                                            if (date >= MrpManager.ScenarioData.ExecutionDateTime.Date)
                                            {
                                                mrpEntity.Owner.OrderInterval.Date = date;
                                                if (date < recomendation.ReleaseDate)
                                                {
                                                    mrpEntity.MoveForOrderInterval(date);
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                }
                // Recommendations of the document type with the code checked here also move batch
                // data for their outgoing stock entities.
                if (recomendation.DocType == "1250000001")
                {
                    foreach (var outputEntity in results.Where(p => p.Direction == Direction.Out && p.SupplyType == SupplyType.Stock))
                    {
                        // Batches are moved only when the entity's reference has exactly one link
                        // and its demand sits in another warehouse.
                        if (outputEntity.Reference != null && outputEntity.Reference.Links != null && outputEntity.Reference.Links.Count == 1 && outputEntity.Reference.Links[0].DemandEntity != null
                           && outputEntity.Reference.Links[0].DemandEntity.Owner.WhsCode != outputEntity.Owner.WhsCode)
                        {

                            var newPathForBatch = outputEntity.Reference.Links[0].DemandEntity.Owner;
                            //I. Chose batches from old whsCode
                            var choosenBatchesFromIncome = outputEntity.Owner.GetBatchesForQtyAndDate(outputEntity.Quantity, outputEntity.Date, firstRun, end);
                            //II. Replace old whsCode with new one
                            choosenBatchesFromIncome.ForEach(p => p.WhsCode = newPathForBatch.WhsCode);
                            //III. Create Batch (new one) on new path
                            if (newPathForBatch.Batches == null) newPathForBatch.Batches = new List<BatchItem>();
                            foreach (var batch in choosenBatchesFromIncome)
                            {
                                newPathForBatch.AddBatch(batch);
                            }
                        }
                        // Runs for every matching outgoing stock entity, whether or not batches
                        // were moved above, and marks it and its mirror visited.
                        outputEntity.Owner.UseExistingBatches(outputEntity.Quantity, outputEntity.Date, firstRun, end);
                        outputEntity.Visited = true;
                        if (outputEntity.MirrorEntity != null) outputEntity.MirrorEntity.Visited = true;
                    }
                }
            }
        }

        /// <summary>
        /// The order matters for the methods shown. Vendor data must be loaded before the
        /// rule-based lead-time updates, and custom rules must exist before those updates read
        /// them. The cumulative maximum is recomputed last, after every lead-time change.
        /// </summary>
        public void Initialize()
        {
            MorGenerator.LoadDefinitions(MrpManager);

            GenerateVendors();
            UpdateLeadTimesForCoproAndScraps();
            InitializeCustomRules();
            UpdateLeadTimeBasedOnRules();
            UpdateInternalLeadTimeBasedOnRules();
            ItemInitializator.SetMaxCumulativeLeadTime(MrpManager);
        }

        /// <summary>
        /// Lead-time rows count only when active, and their priority is shifted down by one, so a
        /// configured 1 becomes 0. Internal lead-time rows are not filtered by activity and set
        /// only card code, address and internal lead time. Rows for items without a manager are
        /// ignored, and the same rule instance is shared by all paths of the matching revision.
        /// </summary>
        private void InitializeCustomRules()
        {
            CustomVendorRules = new Dictionary<IPathItem, List<VendorRule>>();
            foreach (var rule in MrpManager.Configuration.ItemsVendorLeadTimes.Where(p => p.U_Active == YesNoType.Yes))
            {
                var itemManager = MrpManager.GetItemManager(rule.U_ItemCode);
                if (itemManager != null)
                {
                    var customRule = new VendorRule();
                    customRule.CardCode = rule.U_CardCode;
                    customRule.Priority = rule.U_Priority - 1;
                    customRule.Address = rule.U_Address;
                    customRule.IsSumarizeWithBaseLeadTime = rule.U_Add == YesNoType.Yes;
                    customRule.LeadTime = TimeSpan.FromDays(rule.U_LeadTime);
                    customRule.ShippingType = rule.U_TrnspCode;
                    foreach (var path in itemManager.Paths.Where(p => p.Revision == rule.U_Revision))
                    {
                        if (CustomVendorRules.ContainsKey(path))
                        {
                            CustomVendorRules[path].Add(customRule);
                        }
                        else
                        {
                            CustomVendorRules.Add(path, new List<VendorRule> { customRule });
                        }
                    }
                }
            }
            foreach (var rule in MrpManager.Configuration.ItemsVendorInternalLeadTimes)
            {
                var itemManager = MrpManager.GetItemManager(rule.U_ItemCode);
                if (itemManager != null)
                {
                    var customRule = new VendorRule();
                    customRule.CardCode = rule.U_CardCode;
                    customRule.Address = rule.U_Address;
                    customRule.ILeadTime = TimeSpan.FromDays(rule.U_ILeadTime);

                    foreach (var path in itemManager.Paths.Where(p => p.Revision == rule.U_Revision))
                    {
                        if (CustomVendorILTRules.ContainsKey(path))
                        {
                            CustomVendorILTRules[path].Add(customRule);
                        }
                        else
                        {
                            CustomVendorILTRules.Add(path, new List<VendorRule> { customRule });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For Buy paths, an additive rule adds its lead time to the base, and any other rule
        /// replaces the base only when positive. Example: a 5-day base with a 3-day rule becomes 8
        /// if additive and 3 otherwise. The item manager keeps the largest lead time of its paths.
        /// </summary>
        private void UpdateLeadTimeBasedOnRules()
        {
            foreach (var path in MrpManager.AllPaths.Where(p => p.Item.Type == MRPType.Buy))
            {
                var rule = GetBestVendorRule(path);
                if (rule != null)
                {
                    if (rule.IsSumarizeWithBaseLeadTime)
                    {
                        path.Item.LeadTime += rule.LeadTime;
                    }
                    else if (rule.LeadTime > TimeSpan.Zero)
                    {
                        path.Item.LeadTime = rule.LeadTime;
                    }
                }

                if (path.ItemManager.LeadTime < path.Item.LeadTime)
                    path.ItemManager.LeadTime = path.Item.LeadTime;
            }
        }

        /// <summary>
        /// Runs only when internal lead time is enabled. The item manager keeps the largest
        /// internal lead time of its paths.
        /// </summary>
        private void UpdateInternalLeadTimeBasedOnRules()
        {
            if (MrpManager.Configuration.U_UseInternalLeadTime == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes)
            {
                foreach (var path in MrpManager.AllPaths.Where(p => p.Item.Type == MRPType.Buy))
                {
                    path.Item.RevisionInternalLeadTime = GetInternalLeadTime(path);
                    if (path.ItemManager.InternalLeadTime < path.Item.RevisionInternalLeadTime)
                        path.ItemManager.InternalLeadTime = path.Item.RevisionInternalLeadTime;
                }
            }
        }

        /// <summary>
        /// Resolves the vendor from the item's card code, or from the default preferred vendor row.
        /// The path's current internal lead time is kept when vendors are loaded but the code is
        /// missing, and also when none are loaded.
        /// </summary>
        private TimeSpan GetInternalLeadTime(IPathItem path)
        {
            var cardCode = path.Item.CardCode;
            Vendor vendor = null;
            ItemManager itemManager = path.ItemManager;
            if (string.IsNullOrEmpty(cardCode) && itemManager.PrefferedVendor != null)
                if (itemManager.PrefferedVendor.Rows.Any(p => !string.IsNullOrEmpty(p.U_VendorCode) && p.U_IsDefault == YesNoType.Yes))
                    cardCode = itemManager.PrefferedVendor?.Rows.FirstOrDefault(p => !string.IsNullOrEmpty(p.U_VendorCode) && p.U_IsDefault == YesNoType.Yes)?.U_VendorCode;

            if (Supplyers != null && Supplyers.Any())
            {
                if (!string.IsNullOrEmpty(cardCode) && Supplyers.ContainsKey(cardCode))
                {
                    vendor = Supplyers[cardCode];
                }
                else
                {
                    return path.Item.RevisionInternalLeadTime;
                }
            }

            // Order with custom rules: rule for the vendor's default address, then that address's
            // own value, then a rule without an address, then the vendor's value. Without custom
            // rules: address, then vendor. Zero values fall through.
            if (vendor != null)
            {
                if (CustomVendorILTRules.ContainsKey(path))
                {
                    var customRules = CustomVendorILTRules[path].ToList();

                    if (string.IsNullOrEmpty(vendor.DfltAddress))
                    {
                        var rulesWithoutAddress = customRules.Where(p => p.CardCode == vendor.CardCode && string.IsNullOrEmpty(p.Address)).ToList();
                        if (rulesWithoutAddress.Any() && rulesWithoutAddress.First().ILeadTime > TimeSpan.Zero)
                        {
                            return rulesWithoutAddress.First().ILeadTime;
                        }
                    }
                    else
                    {
                        var rulesWithCurrectAddress = customRules.Where(p => p.CardCode == vendor.CardCode && p.Address == vendor.DfltAddress).ToList();
                        if (rulesWithCurrectAddress.Any())
                        {
                            if (rulesWithCurrectAddress.First().ILeadTime > TimeSpan.Zero)
                            {
                                return rulesWithCurrectAddress.First().ILeadTime;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(vendor.DfltAddress))
                            {
                                var address = vendor.Addreses.Where(p => p.Address == vendor.DfltAddress).FirstOrDefault();
                                if (address != null && address.InternalLeadTime > TimeSpan.Zero)
                                {
                                    return address.InternalLeadTime;
                                }
                            }
                        }
                        var rulesForNoAddress = customRules.Where(p => p.CardCode == vendor.CardCode && string.IsNullOrEmpty(p.Address)).ToList();
                        if (rulesForNoAddress.Any())
                        {
                            if (rulesForNoAddress.First().ILeadTime > TimeSpan.Zero)
                            {
                                return rulesForNoAddress.First().ILeadTime;
                            }
                        }
                        else
                        {
                            if (vendor.InternalLeadTime > TimeSpan.Zero)
                            {
                                return vendor.InternalLeadTime;
                            }
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(vendor.DfltAddress))
                    {
                        var address = vendor.Addreses.Where(p => p.Address == vendor.DfltAddress).FirstOrDefault();
                        if (address != null && address.InternalLeadTime > TimeSpan.Zero)
                        {
                            return address.InternalLeadTime;
                        }
                    }
                    if (vendor.InternalLeadTime > TimeSpan.Zero)
                    {
                        return vendor.InternalLeadTime;
                    }
                }
            }
            return path.Item.RevisionInternalLeadTime;
        }

        /// <summary>
        /// Uses the same vendor resolution as GetInternalLeadTime and returns null when no vendor
        /// is found. Custom rules for the path are limited to those with no card code or the
        /// vendor's card code. Otherwise the vendor's own rules are used, and in both cases the
        /// selector matches on default address and shipping type.
        /// </summary>
        private VendorRule GetBestVendorRule(IPathItem path)
        {
            VendorRule result = null;
            var cardCode = path.Item.CardCode;
            Vendor vendor = null;
            ItemManager itemManager = path.ItemManager;
            if (string.IsNullOrEmpty(cardCode) && itemManager.PrefferedVendor != null)
                if (itemManager.PrefferedVendor.Rows.Any(p => !string.IsNullOrEmpty(p.U_VendorCode) && p.U_IsDefault == YesNoType.Yes))
                    cardCode = itemManager.PrefferedVendor?.Rows.FirstOrDefault(p => !string.IsNullOrEmpty(p.U_VendorCode) && p.U_IsDefault == YesNoType.Yes)?.U_VendorCode;

            if (Supplyers != null && Supplyers.Any())
            {
                if (!string.IsNullOrEmpty(cardCode) && Supplyers.ContainsKey(cardCode))
                {
                    vendor = Supplyers[cardCode];
                }
                else
                {
                    return result;
                }
            }

            if (vendor != null)
            {
                if (CustomVendorRules.TryGetValue(path, out var vendorRules))
                {
                    var customRules = vendorRules.Where(p => string.IsNullOrEmpty(p.CardCode) || p.CardCode == vendor.CardCode).ToList();
                    result = VendorRuleSelector.SelectBestRule(customRules, vendor.DfltAddress, vendor.ShippingType);
                }
                else
                {
                    result = VendorRuleSelector.SelectBestRule(vendor.Rules.ToList(), vendor.DfltAddress, vendor.ShippingType);
                }
            }
            return result;
        }

        /// <summary>
        /// For Make paths whose BOM belongs to another item, lead times and cumulative maxima are
        /// copied from that item's path. The casts assume the production generator is a
        /// ProductionGenerator.
        /// </summary>
        private void UpdateLeadTimesForCoproAndScraps()
        {
            if (MorGenerator != null)
            {
                foreach (var path in MrpManager.AllPaths.Where(p => p.Item.Type == MRPType.Make))
                {
                    //Find BOMs
                    decimal scrap = decimal.Zero;
                    var bomCode = (MorGenerator as ProductionGenerator).GetBOmCode(path.ItemCode, path.Revision, ref scrap);
                    IBillOfMaterial bill;
                    if (!string.IsNullOrEmpty(bomCode) && (MorGenerator as ProductionGenerator).ReferenceDictionary.TryGetValue(bomCode, out bill))
                    {
                        if (bill.U_ItemCode != path.ItemCode)//We have a copro
                        {
                            var im = MrpManager.GetItemManager(bill.U_ItemCode);
                            if (im != null)
                            {
                                IPathItem p = null;
                                // A failed path lookup is swallowed, and the path is skipped.
                                try { p = im.GetPath(bill.U_Revision, bill.U_WhsCode, true); }
                                catch { }
                                if (p == null) continue;
                                path.Item.LeadTime = p.Item.LeadTime;
                                path.Item.ItemInternalLeadTime = p.Item.ItemInternalLeadTime;
                                path.ItemManager.DefaultItem.MaxCumulativeLeadTime = p.ItemManager.DefaultItem.MaxCumulativeLeadTime;
                                path.ItemManager.DefaultItem.MaxCumulativeInternalLeadTime = p.ItemManager.DefaultItem.MaxCumulativeInternalLeadTime;
                            }
                        }
                    }
                }
            }
        }

        private void GenerateVendors()
        {
            // The loader is resolved by the name SupplyData, and both vendor collections are
            // replaced by its result.
            var data = (MrpManager.Container.GetInstance<IBaseLoader>("SupplyData") as ITypedBaseLoader<SupplyData>)
                .Load(MrpManager.Configuration);
            PrefferedVendors = data.PreferedVendors;
            Supplyers = data.SupplyerData;
            DistributePrefferedVendors();
        }

        /// <summary>
        /// Attaches each preferred-vendor entry to the manager of the same item code. Entries with
        /// no matching item are ignored, and a later entry for the same item overwrites an earlier
        /// one.
        /// </summary>
        private void DistributePrefferedVendors()
        {
            foreach (var item in PrefferedVendors)
            {
                ItemManager itemManager;
                if (MrpManager.ItemManagers.TryGetValue(item.U_ItemCode, out itemManager))
                {
                    itemManager.PrefferedVendor = item;
                }
            }
        }
    }
}
