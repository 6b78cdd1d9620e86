/*
 * Turns aggregated MRP supply needs into recommendation documents, and computes the links that tie
 * a demand to new supply. GenerateRecomendations gets a strategy for the argument type from the
 * container and prepares and dates working data for each aggregation. The concrete generator then
 * fills that data through CreateRecomendations, the strategy runs its per-item and whole-batch
 * post steps, and only documents with a positive line quantity are kept. GenerateLinks measures
 * the shortfall on a demand's date and splits it between the demand itself and an InventoryLevel
 * entity that carries the min-max top-up, created once per demand entity and stored on it.
 */
using System;
using NLog;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    using System.Collections.Generic;
    using System.Linq;

    using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
    using CylaLia.ProcessForce.API.Enumerators;
    using CylaLia.ProcessForce.API.Tools.MRP.Data;
    using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
    using CylaLia.ProcessForce.API.Tools.MRP.Obj;

    using global::StructureMap;

    /// <summary>
    /// Each concrete generator decides when it applies and supplies the document-building step; T
    /// ties the generator to its matching strategy and working data.
    /// </summary>
    public abstract class RecomenationGenerator<T> : ISupplyGenerator
        where T : RecomendationArg
    {
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The strategy is resolved from here on each GenerateRecomendations call rather than being
        /// held by the generator.
        /// </summary>
        protected IContainer _container;

        public RecomenationGenerator(IContainer container)
        {
            this._container = container;
        }

        public abstract bool CanGenerateRecomendations(List<SupplyAggregation> inputData);


        public IEnumerable<IDoc> GenerateRecomendations(List<SupplyAggregation> inputData)
        {
            try
            {
                var documents = new List<IDoc>();
                var strategy = this._container.GetInstance<RecomendationGeneratorStrategy<T>>();

                var preparedCreationData = new List<RecomendationWorkingData<T>>();

                foreach (var item in inputData)
                {
                    // The strategy gets the whole input list as well as the current item, so
                    // preparing one aggregation can take the others into account.
                    var preparedItem = strategy.CreateInitialRecomendationWorkingData(item, inputData);
                    preparedCreationData.Add(preparedItem);
                               
                    // Dates are worked out from the item's path before CreateRecomendations runs,
                    // so the concrete generator sees them already set.
                    preparedItem.PreparedDecomendationData.ForEach(p => p.CalculateDates(item.Path, false));

                    this.CreateRecomendations(preparedItem);

                    // Order matters: creation arguments are injected only after the
                    // recommendations are created, and the strategy's PostCreation sees the item
                    // after that.
                    preparedItem.injectCreationArguments();

                    strategy.PostCreation(preparedItem);
                }
                // Runs once, after every item is processed, with all working data, so it can act
                // across items.
                strategy.PostCreateAlll(preparedCreationData);
                          
                // A document whose lines all have zero or negative quantity is dropped, and so is
                // one with no lines, since Any is false on an empty list. This is a deferred
                // query, evaluated again by the loop below and by whoever enumerates the result.
                var createdDocuments =
                    preparedCreationData.SelectMany(p => p.PreparedDecomendationData.Select(k => k.FinalRecomendation))
                        .Where(p => p.Lines.Any(l => l.DocumentQuantity > 0));

                foreach (var arg in createdDocuments.Select(k => k.CreationArguments))
                {
                    // Each link of a kept document is pointed at that document's supply line;
                    // links of dropped documents are left untouched.
                    foreach (var link in arg.Links)
                    {
                        link.Supply = arg.SupplyLine;
                    }
                }
                return createdDocuments;
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Two applicability checks: one for a path item, one for a single demand node.
        /// </summary>
        public abstract bool CanGenerateSupply(ItemManager pathItem, IScenario scenario);

        public abstract bool CanGenerateSupply(LinkedListNode<IMRPEntity> entity, IScenario configuration);

        public virtual IEnumerable<ILink> GenerateLinks(LinkedListNode<IMRPEntity> entity, ItemManager itemManager, IScenario configuration, ref decimal sumFirstRunInQuantity, bool firstRun, MinMaxQtyElem minMaxElem, DateTime endPeriodDate)
        {
            try
            {
                MRPManager mrpManager = itemManager.Manager;
                var demandEntity = entity.Value;

				var minMaxRule = mrpManager.RulesManager.GetMinMaxRule(configuration);
                IPathItem pathItem;

                // Unmanaged items look the path up by the demand's revision and warehouse; managed
                // items use the path that owns the demand.
                if (itemManager.ManagedBy == ManagedByType.None)
                {
                    pathItem = itemManager.GetPath(demandEntity.Reference.Revision, demandEntity.Reference.WhsCode, true);
                }
                else
                {
                    pathItem = demandEntity.Owner;
                }

                decimal reserved = 0;
                // Both refs carry values out: sumFirstRunInQuantity keeps a running total across
                // calls, and reserved comes back to be passed to CrerateLinks as the demand part
                // without min-max.
                var availbleQtyForDate = pathItem.GetAvailbleQuantityForDate(demandEntity.Date, demandEntity, ref sumFirstRunInQuantity, firstRun, minMaxElem, ref reserved);
                // The replenishment quantity is zeroed only after the availability call, so later
                // calls with this element see none of it.
                if (firstRun && minMaxElem.IsUsedReplanishment)
                {
                    minMaxElem.ReplenishmentQty = 0;
                }
                _logger.Log(LogLevel.Info, $"Check purchase link: {pathItem.ItemCode} {pathItem.Revision} {pathItem.WhsCode}  availbe {demandEntity.Date}:{availbleQtyForDate} ");
                // A negative available quantity is a shortfall: available -8 gives a supply of 8,
                // while 0 or more creates nothing.
                var createSuppply = -availbleQtyForDate;
                if (createSuppply > 0)
                {
                    _logger.Log(LogLevel.Info, $"Generating purchase link: {pathItem.ItemCode} {pathItem.Revision} {pathItem.WhsCode}  qty: {createSuppply}:{demandEntity.Print()} ");
                    return CrerateLinks(itemManager, demandEntity, configuration, createSuppply, reserved, firstRun);
                }
                       
                // Returns null, not an empty list, when nothing is short, so callers have to check
                // for null.
                return null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Splits qty between the demand and the min-max level. With qty 10 and demandWithoutMinMax
        /// 6 it returns a link of 6 to the demand and 4 to the level entity. With 0 demand it
        /// returns only a level link of 10. With demand 12 it returns only a demand link of 12,
        /// since qty is not above it.
        /// </summary>
        private IEnumerable<ILink> CrerateLinks(ItemManager itemManager, IMRPEntity entity, IScenario configuration, decimal qty, decimal demandWithoutMinMax, bool firstRun)
        {
            List<ILink> retLinkList = new List<ILink>();

            if (demandWithoutMinMax > 0)//demand
            {
                ILink retLinkObj = new MRPLink();
                retLinkObj.DemandEntity = entity;
                retLinkObj.Quantity = demandWithoutMinMax;
                retLinkObj.Demand = entity.Reference;

                if (itemManager.ManagedBy == ManagedByType.None)
                {
                    retLinkObj.DemandOwner = itemManager.GetPath(entity.Reference.Revision, entity.Reference.WhsCode, false);
                }
                else
                {
                    retLinkObj.DemandOwner = entity.Owner;
                }

                retLinkObj.OriginalDemandDate = entity.Date;

                retLinkList.Add(retLinkObj);
            }

            if (qty > demandWithoutMinMax)//quantity to create
            {
                // On the first run the level is dated at the scenario's execution time; later runs
                // use the demand's own date.
                DateTime minMaxElemDate = firstRun ? itemManager.Manager.ScenarioData.ExecutionDateTime : entity.Date;
                // The level entity is built once per demand entity and kept on it; when it already
                // exists it is reused without changing its quantities, and only a new link is
                // added.
                if (entity.MinMaxLevelEntity == null)
                {
                    IDoc retDocObj = new BaseDocument();

                    (retDocObj as BaseDocument).DocType = "InventoryLevel";
                    retDocObj.Draft = false;
                    retDocObj.Source = Source.Document;

                    BaseDocumentLine retLineObj = new BaseDocumentLine();
                    retLineObj.Header = retDocObj;
                    retLineObj.ItemCode = entity.ItemCode;
                    // The line starts at zero; the quantity is then set on the new entity's
                    // Reference.
                    retLineObj.DocumentQuantity = 0;
                    retLineObj.Direction = Direction.Out;
                    retLineObj.Revision = entity.Revision;
                    retLineObj.WhsCode = entity.Owner.WhsCode;
                    retLineObj.DueDate = minMaxElemDate;

                    retDocObj.Lines.Add(retLineObj);

                    var retMrpEntity = MRPFactory.CreateEntity(entity.Owner, retLineObj, minMaxElemDate, itemManager.Manager.isRunFromPackage);

                    entity.MinMaxLevelEntity = retMrpEntity;
                    entity.MinMaxLevelEntity.MinMaxInvQty = qty - demandWithoutMinMax;
                    entity.MinMaxLevelEntity.QtyToCreate = entity.MinMaxLevelEntity.MinMaxInvQty;
                    entity.MinMaxLevelEntity.Reference.DocumentQuantity = qty - demandWithoutMinMax;
                    entity.MinMaxLevelEntity.Visited = true;
                }

                ILink retLinkObj = new MRPLink();
                retLinkObj.DemandEntity = entity.MinMaxLevelEntity;
                retLinkObj.Quantity = qty - demandWithoutMinMax;
                retLinkObj.Demand = entity.MinMaxLevelEntity.Reference;

                // The same owner rule as in GenerateLinks, applied to the level entity's
                // reference.
                if (itemManager.ManagedBy == ManagedByType.None)
                {
                    retLinkObj.DemandOwner = itemManager.GetPath(entity.MinMaxLevelEntity.Reference.Revision, entity.MinMaxLevelEntity.Reference.WhsCode, false);
                }
                else
                {
                    retLinkObj.DemandOwner = entity.MinMaxLevelEntity.Owner;
                }

                retLinkObj.OriginalDemandDate = entity.MinMaxLevelEntity.Date;

                retLinkList.Add(retLinkObj);
            }

            return retLinkList;
        }


        /// <summary>
        /// First-run variant. Unlike CrerateLinks, it dates a new level at the demand's date and
        /// adds to the level's quantities on every call rather than setting them once. For example,
        /// qty 10 with demand 4 gives a demand link of 4 and adds 6 to the level.
        /// </summary>
        private IEnumerable<ILink> CrerateLinksForFirstRun(ItemManager itemManager, IMRPEntity entity, IScenario configuration, decimal qty, decimal demandWithoutMinMax)
        {
            List<ILink> retLinkList = new List<ILink>();
            decimal quantityToCreateForMinMax = qty;


            if (demandWithoutMinMax > 0)//demand
            {
                quantityToCreateForMinMax -= demandWithoutMinMax;
            }


            if (demandWithoutMinMax > 0)
            {
                ILink retLinkObj = new MRPLink();
                retLinkObj.DemandEntity = entity;
                retLinkObj.Quantity = demandWithoutMinMax;
                retLinkObj.Demand = entity.Reference;
                retLinkObj.DemandOwner = entity.Owner;
                retLinkObj.OriginalDemandDate = entity.Date;

                retLinkList.Add(retLinkObj);
            }
            else if (entity?.Reference?.Header?.DocType == "InventoryLevel" &&
                     quantityToCreateForMinMax > 0)
            {
                ILink retLinkObj = new MRPLink();
                retLinkObj.DemandEntity = entity;
                retLinkObj.Quantity = quantityToCreateForMinMax;
                retLinkObj.Demand = entity.Reference;
                retLinkObj.DemandOwner = entity.Owner;
                retLinkObj.OriginalDemandDate = entity.Date;

                retLinkList.Add(retLinkObj);
            }



            // Levels are never stacked on an InventoryLevel entity. A demand larger than qty makes
            // the remainder negative, so then no level link is made.
            if (entity?.Reference?.Header?.DocType != "InventoryLevel" && quantityToCreateForMinMax > 0)//quantity to create
            {
                if (entity.MinMaxLevelEntity == null)
                {
                    IDoc retDocObj = new BaseDocument();

                    (retDocObj as BaseDocument).DocType = "InventoryLevel";
                    retDocObj.Draft = false;
                    retDocObj.Source = Source.Document;

                    BaseDocumentLine retLineObj = new BaseDocumentLine();
                    retLineObj.Header = retDocObj;
                    retLineObj.ItemCode = entity.ItemCode;
                    retLineObj.DocumentQuantity = 0;
                    retLineObj.Direction = Direction.Out;
                    retLineObj.Revision = entity.Revision;
                    retLineObj.WhsCode = entity.Owner.WhsCode;
                    retLineObj.DueDate = entity.Date;

                    retDocObj.Lines.Add(retLineObj);

                    var retMrpEntity = MRPFactory.CreateEntity(entity.Owner, retLineObj, entity.Date, itemManager.Manager.isRunFromPackage);

                    entity.MinMaxLevelEntity = retMrpEntity;
                }

                // Quantities accumulate, so repeated calls for the same entity grow the one shared
                // level.
                entity.MinMaxLevelEntity.MinMaxInvQty += quantityToCreateForMinMax;
                entity.MinMaxLevelEntity.Reference.DocumentQuantity += quantityToCreateForMinMax;

                ILink retLinkObj = new MRPLink();
                retLinkObj.DemandEntity = entity.MinMaxLevelEntity;
                retLinkObj.Quantity = quantityToCreateForMinMax;
                retLinkObj.Demand = entity.MinMaxLevelEntity.Reference;
                retLinkObj.DemandOwner = entity.MinMaxLevelEntity.Owner;
                retLinkObj.OriginalDemandDate = entity.MinMaxLevelEntity.Date;

                retLinkList.Add(retLinkObj);
            }

            return retLinkList;
        }


        /// <summary>
        /// Called once per aggregation after dates are calculated and before creation arguments are
        /// injected; FinalRecomendation documents are collected from the prepared data afterwards.
        /// </summary>
        protected abstract void CreateRecomendations(RecomendationWorkingData<T> prepared);

        /// <summary>
        /// Dates stay as prepared unless a generator overrides this; the creation strategies update
        /// them through RecomendationArg.UpdateDatesInRecomendation.
        /// </summary>
        protected virtual void UpdateRecomendationDates(T arg)
        {
        }

        public abstract void LoadDefinitions(MRPManager manager);

    }
}
