/*
 * Plans stock transfers that cover a warehouse's shortfall of an item from surplus stock in the
 * item's other warehouses during an MRP run. The CanGenerate methods decide from scenario flags
 * whether transfers apply at all. GenerateLinks measures each other warehouse's surplus and the
 * destination's shortfall, then takes quantity from the sources in turn. For each source it calls
 * CrerateLinks, which splits that quantity between the demand itself and a min-max inventory-level
 * entity. CreateRecomendations later turns each prepared argument into a draft document with an
 * incoming and an outgoing line. Planning state is shared across calls: GenerateLinks adds to the
 * destination path's ReservedQtyOnOthersStockTransfer and sets the demand's Visited flag, and
 * CrerateLinks attaches a min-max entity to the demand.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    #region using

    using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
    using CylaLia.ProcessForce.API.Enumerators;
    using CylaLia.ProcessForce.API.Tools.MRP.Data;
    using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
    using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments;
    using CylaLia.ProcessForce.API.Tools.MRP.Obj;
    using CylaLia.ProcessForce.API.Tools.MRP.Rules;

    using NLog;

    using PostSharp.Patterns.Diagnostics;

    using global::StructureMap;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    #endregion using

    /// <summary>
    /// Supply generator whose recommendations are warehouse-to-warehouse transfers of one item,
    /// typed on StockTransferRecomendationArg.
    /// </summary>
    [Log]
    public class StockTransferGenerator : RecomenationGenerator<StockTransferRecomendationArg>
    {
        /// <summary>
        /// One logger shared by all instances; it records each transfer check and each generated
        /// link at Info level.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private IScenario _Scenario { get; set; }

        /// <summary>
        /// The container goes to the base generator; the scenario is kept on the instance.
        /// </summary>
        public StockTransferGenerator(IContainer container, IScenario scenario)
            : base(container)
        {
            this._Scenario = scenario;
        }

        /// <summary>
        /// Returns false for an empty list. Otherwise only the first aggregation's manager
        /// configuration is read, so that one transfer flag decides for the whole list.
        /// </summary>
        public override bool CanGenerateRecomendations(List<SupplyAggregation> data)
        {
            return data.Any() ? (data.First().Path.Manager.Configuration.U_ReInvTrReq == YesNoType.Yes) : false;
        }

        /// <summary>
        /// Item-level gate: the scenario's transfer flag must be Yes and the MRP mode must be
        /// exactly RunByWarehouse; pathItem is not read.
        /// </summary>
        public override bool CanGenerateSupply(ItemManager pathItem, IScenario scenario)
        {
            return (scenario.U_ReInvTrReq == YesNoType.Yes) && (scenario.U_MRPMode == MRPMode.RunByWarehouse);
        }

        /// <summary>
        /// Entity-level gate: outgoing entities are never supplied, and the flag set to No or the
        /// mode ByCompany rejects. Any other mode or flag value passes, which is looser than the
        /// item-level check.
        /// </summary>
        public override bool CanGenerateSupply(LinkedListNode<IMRPEntity> entity, IScenario configuration)
        {
            return !(entity.Value.Direction == Direction.Out || configuration.U_ReInvTrReq == YesNoType.No || configuration.U_MRPMode == MRPMode.ByCompany);
        }

        public override void LoadDefinitions(MRPManager manager)
        {
            // definicje sie nie laduja
        }

        /// <summary>
        /// Returns null when no other warehouse offers a positive quantity or the destination has
        /// no shortfall; otherwise returns the links built across all sources used. It also changes
        /// the destination path's reserved quantity and the demand's Visited flag.
        /// </summary>
        public override IEnumerable<ILink> GenerateLinks(LinkedListNode<IMRPEntity> entity, ItemManager itemManager, IScenario configuration, ref decimal sumFirstRunInQuantity, bool firstRun, MinMaxQtyElem minMaxElem, DateTime endPeriodDate)
        {
            MRPManager manager = itemManager.Manager;
            IMRPEntity demand = entity.Value;
            // The rule gives, per warehouse, the quantity held back for that warehouse's own
            // min-max level, which is then not offered to others.
            IMinMaxRule minMaxRule = manager.RulesManager.GetMinMaxRule(configuration);

            IPathItem path;
            // When ManagedBy is None, the destination is looked up from the demand reference's
            // revision and warehouse; otherwise the demand's owner path is taken directly.
            if (itemManager.ManagedBy == ManagedByType.None)
            {
                path = itemManager.GetPath(demand.Reference.Revision, demand.Reference.WhsCode);
            }
            else
            {
                path = demand.Owner;
            }

            // Candidate sources are all other paths of the same item manager; with
            // U_IncludeRevision set to Yes only paths with the destination's revision remain.
            IEnumerable<IPathItem> whses = path.ItemManager.Paths.Where(p => p != path);
            if (configuration.U_IncludeRevision == YesNoType.Yes)
                whses = whses.Where(p => p.Revision == path.Revision);
            // Each tuple holds the source path, the quantity it offers (Item2) and its offered
            // physical quantity (Item3), both net of held-back and reserved quantities.
            List<Tuple<IPathItem, decimal, decimal>> whsList = new List<Tuple<IPathItem, decimal, decimal>>();
            DateTime endDate = endPeriodDate;
            foreach (IPathItem p in whses)
            {
                IMRPEntity lastEntity = null;
                // On the first run a stored last entity is reused when present. Otherwise the
                // latest queue entry up to endDate, ordered by date and then Direction, gives the
                // projected balance.
                if (firstRun && p.FirstRunLastEntity != null)
                    lastEntity = p.FirstRunLastEntity;
                else
                    lastEntity = p.Queue.List
                          .Where(r => r.Date <= endDate)
                          .OrderBy(r => r.Date)
                          .ThenBy(r => r.Direction)
                          .LastOrDefault();
                decimal freeStock = 0;
                decimal qty = 0;
                decimal physicalAvailTime = 0;
                // Free stock is the last entity's free quantity when positive. With no entity at
                // all, it is the on-hand quantity when positive. In every other case it stays
                // zero.
                if (lastEntity != null && lastEntity.FreeQuantity > 0)
                {
                    freeStock = lastEntity.FreeQuantity;
                }
                else if (lastEntity == null && p.Item.OnHand > 0)
                {
                    freeStock = p.Item.OnHand;
                }

                physicalAvailTime = p.GetPhysicalAvailableStockForDate(endDate);
                // Expiry exclusion applies only on the first run. Batch quantities expiring on or
                // before endDate come off both figures; for example, physical 50, free 40 and 15
                // expiring leave 35 and 25.
                if (manager.Configuration.U_ExcludeExpiryBatches == YesNoType.Yes && firstRun)
                {
                    if (p.Batches != null && p.Batches.Any())
                    {
                        var sum = p.Batches.Where(r => r.ExpirationDate <= endDate).Sum(t => t.Quantity);
                        physicalAvailTime -= sum;
                        freeStock -= sum;
                    }
                }

                // With U_ReInvTrReqPlnStock set to No only physical stock is offered; otherwise
                // planned free stock is offered.
                if (configuration.U_ReInvTrReqPlnStock == YesNoType.No)
                {
                    qty = physicalAvailTime;
                }
                else
                {
                    qty = freeStock;
                }
                // Both figures lose the source's min-max quantity and the destination path's
                // ReservedQtyOnOthersStockTransfer. For example, 100 free, 20 held back and 30
                // already reserved offer 50. Only a positive offer keeps the source, and Item3 may
                // still be negative.
                qty = qty - minMaxRule.GetDemandQty(p) - path.ReservedQtyOnOthersStockTransfer;
                physicalAvailTime = physicalAvailTime - minMaxRule.GetDemandQty(p) - path.ReservedQtyOnOthersStockTransfer;
                if (qty > 0)
                {
                    whsList.Add(new Tuple<IPathItem, decimal, decimal>(p, qty, physicalAvailTime));
                }
            }

            decimal sumWhsAvailableQty = default(decimal);
            // Without a single source there is nothing to transfer, so the method returns null
            // before it asks for the destination's availability.
            if (whsList.Count > 0)
                sumWhsAvailableQty = whsList.Sum(p => p.Item2);
            else
                return null;
            decimal minWsAvailableForTime = default(decimal);
            // Besides the available quantity at the demand date, this call may update
            // sumFirstRunInQuantity and sets minWsAvailableForTime. That value is later handed to
            // CrerateLinks as the part of the shortfall owed to the demand itself.
            decimal availbeQty = path.GetAvailbleQuantityForDate(demand.Date, demand, ref sumFirstRunInQuantity, firstRun, minMaxElem, ref minWsAvailableForTime);
            _logger.Log(NLog.LogLevel.Info, string.Format("Check stock transfer link: {0} {1} {2}  availbe {3}:{4} ", path.ItemCode, path.Revision, path.WhsCode, demand.Date, availbeQty));
            // The shortfall is the negated available quantity: available -30 gives 30. Any
            // available quantity of zero or more makes baseDiff zero or less, and the method
            // returns null.
            decimal baseDiff = -availbeQty;
            // When the shortfall exceeds total supply by a positive amount smaller than the item
            // minimum, the minimum is subtracted. For example, shortfall 30, supply 25 and minimum
            // 10 give an excess of 5, so baseDiff becomes 20.
            if(baseDiff - sumWhsAvailableQty > 0)
            {
                if (path.Item.Minimum > 0 && (baseDiff - sumWhsAvailableQty) < (decimal)path.Item.Minimum)
                    baseDiff -= (decimal)path.Item.Minimum;
            }
            if (baseDiff > 0)
            {
                // Keeps the shortfall before allocation; every CrerateLinks call receives it as
                // the size of any min-max entity it creates.
                decimal baseQtyToOrder = baseDiff; //full quantity

                List<ILink> p = new List<ILink>();
                // Sources are used in list order, each giving all it offers until the remainder is
                // smaller. For example, a shortfall of 70 with offers of 50 and 40 takes 50, then
                // 20, and stops.
                foreach (Tuple<IPathItem, decimal, decimal> pWh in whsList)
                {
                    if (baseDiff <= 0)
                        break;
                    _logger.Log(NLog.LogLevel.Info, string.Format("Generating stock transfer link: {0} {1} {2}  qty: {3}:{4} ", path.ItemCode, path.Revision, path.WhsCode, baseDiff, demand.Print()));
                    decimal qtyFrmWhs = default(decimal);
                    // Evaluated before baseDiff is reduced. It marks the link as drawing on
                    // planned stock when the offer uses planned free stock that differs from
                    // physical stock and the remaining need exceeds the physical part.
                    bool generatePlanedStockLink = configuration.U_ReInvTrReqPlnStock == YesNoType.Yes && pWh.Item2 != pWh.Item3 && baseDiff > pWh.Item3;
                    if (baseDiff >= pWh.Item2)
                    {
                        qtyFrmWhs = pWh.Item2;
                        baseDiff -= pWh.Item2;
                        // Reserving on the destination path lowers what every source offers to
                        // this path in later GenerateLinks calls.
                        path.ReservedQtyOnOthersStockTransfer += pWh.Item2;
                    }
                    else
                    {
                        qtyFrmWhs = baseDiff;
                        path.ReservedQtyOnOthersStockTransfer += baseDiff;
                        baseDiff = default(decimal);
                    }

                    if (baseDiff <= 0)
                    {
                        demand.Visited = true;
                    }

                    // The first run passes the demand's own date and later runs pass the period
                    // end date, each with the time stripped.
                    if (firstRun)
                        p.AddRange(CrerateLinks(itemManager, demand, configuration, qtyFrmWhs, pWh.Item1.WhsCode, baseQtyToOrder, ref minWsAvailableForTime, demand.Date.Date, generatePlanedStockLink));
                    else
                        p.AddRange(CrerateLinks(itemManager, demand, configuration, qtyFrmWhs, pWh.Item1.WhsCode, baseQtyToOrder, ref minWsAvailableForTime, endPeriodDate.Date, generatePlanedStockLink));
                    // CrerateLinks reads this value but does not change it, so it is reduced here,
                    // floored at zero. For example, 30 owed to the demand with takes of 20 and 25
                    // links 20, then 10 to the demand and 15 to the min-max entity.
                    if (minWsAvailableForTime > qtyFrmWhs)
                        minWsAvailableForTime -= qtyFrmWhs;
                    else
                        minWsAvailableForTime = 0;
                }
                return p;
            }
            else
                return null;
        }

        /// <summary>
        /// Splits one source's quantity into at most two links: one to the demand for the smaller
        /// of qty and demandWithoutMinMax when that is positive, and one for any remainder to the
        /// demand's min-max entity. For example, qty 12 with 5 owed gives links of 5 and 7; with 0
        /// owed it gives a single min-max link of 12.
        /// </summary>
        private List<ILink> CrerateLinks(ItemManager itemManager, IMRPEntity entity, IScenario configuration, decimal qty, string fromWhs, decimal baseQtyToOrder, ref decimal demandWithoutMinMax, DateTime endPeriodDate, bool isFromPlannedStock)
        {
            List<ILink> p = new List<ILink>();

            if (demandWithoutMinMax > 0)
            {
                MRPLink link = new MRPLink();
                link.DemandEntity = entity;
                if (demandWithoutMinMax < qty)
                    link.Quantity = demandWithoutMinMax;
                else
                    link.Quantity = qty;
                link.Demand = entity.Reference;
                // The owner is resolved the same way as the destination path in GenerateLinks.
                if (itemManager.ManagedBy == ManagedByType.None)
                    link.DemandOwner = itemManager.GetPath(entity.Reference.Revision, entity.Reference.WhsCode, false);
                else
                    link.DemandOwner = entity.Owner;
                link.OriginalDemandDate = entity.Date;
                link.FromWhs = fromWhs;
                link.IsFromPlannedStock = isFromPlannedStock;
                p.Add(link);
            }
            if (qty > demandWithoutMinMax)
            {
                // The min-max entity is created once per demand as a zero-quantity outgoing
                // InventoryLevel line at the demand's warehouse and date. Its quantities are set
                // to baseQtyToOrder from this first call, and later calls reuse it unchanged.
                if (entity.MinMaxLevelEntity == null)
                {
                    IDoc doc = new BaseDocument()
                    {
                        DocType = "InventoryLevel",
                        Draft = false,
                        Source = Source.Document
                    };
                    BaseDocumentLine line = new BaseDocumentLine()
                    {
                        Header = doc,
                        ItemCode = entity.ItemCode,
                        DocumentQuantity = 0,
                        Direction = Direction.Out,
                        Revision = entity.Revision,
                        WhsCode = entity.Owner.WhsCode,
                        DueDate = entity.Date
                    };
                    doc.Lines.Add(line);
                    IMRPEntity minMaxEntity = MRPFactory.CreateEntity(entity.Owner, line, entity.Date, itemManager.Manager.isRunFromPackage);
                    entity.MinMaxLevelEntity = minMaxEntity;
                    entity.MinMaxLevelEntity.MinMaxInvQty = baseQtyToOrder;
                    entity.MinMaxLevelEntity.QtyToCreate = baseQtyToOrder;
                    entity.MinMaxLevelEntity.Reference.DocumentQuantity = baseQtyToOrder;
                    entity.MinMaxLevelEntity.Visited = true;
                }
                MRPLink link1 = new MRPLink();
                link1.DemandEntity = entity.MinMaxLevelEntity;
                // The remainder after the demand's own share, always positive inside this branch.
                link1.Quantity = qty - demandWithoutMinMax;
                link1.Demand = entity.MinMaxLevelEntity.Reference;
                if (itemManager.ManagedBy == ManagedByType.None)
                    link1.DemandOwner = itemManager.GetPath(entity.MinMaxLevelEntity.Reference.Revision, entity.MinMaxLevelEntity.Reference.WhsCode, false);
                else
                    link1.DemandOwner = entity.MinMaxLevelEntity.Owner;
                // Dated by the original demand, not by the min-max entity.
                link1.OriginalDemandDate = entity.Date;
                link1.FromWhs = fromWhs;
                link1.IsFromPlannedStock = isFromPlannedStock;
                p.Add(link1);
            }
            return p;
        }

        private List<ILink> CrerateLinksForFirstRun(ItemManager itemManager, IMRPEntity entity, IScenario configuration, decimal qty, string fromWhs, ref decimal demandWithoutMinMax)
        {
            List<ILink> p = new List<ILink>();
            decimal demandQty = qty;
            if (demandWithoutMinMax > 0)
                demandQty -= demandWithoutMinMax;
            if (demandWithoutMinMax > 0)
            {
                MRPLink link = new MRPLink();
                link.DemandEntity = entity;
                if (qty > demandWithoutMinMax)
                {
                    link.Quantity = demandWithoutMinMax;
                    qty -= demandWithoutMinMax;
                    demandWithoutMinMax = default(decimal);
                }
                else if (qty > 0 && qty <= demandWithoutMinMax)
                {
                    link.Quantity = qty;
                    demandWithoutMinMax = demandWithoutMinMax - qty;
                    qty = default(decimal);
                }
                link.Demand = entity.Reference;
                link.DemandOwner = entity.Owner;
                link.OriginalDemandDate = entity.Date;
                link.FromWhs = fromWhs;
                p.Add(link);
                
            }
            else if (entity?.Reference?.Header?.DocType == "InventoryLevel")
            {
                MRPLink link = new MRPLink();
                link.DemandEntity = entity;
                if (qty > demandQty)
                {
                    link.Quantity = demandQty;
                    qty -= demandQty;
                }
                else if (qty > 0 && qty <= demandQty)
                {
                    link.Quantity = qty;
                    qty = default(decimal);
                }
                link.Demand = entity.Reference;
                link.DemandOwner = entity.Owner;
                link.OriginalDemandDate = entity.Date;
                link.FromWhs = fromWhs;
                p.Add(link);
            }

            if (qty > 0 && demandQty > 0)
            {
                if (entity?.Reference?.Header?.DocType != "InventoryLevel")
                {
                    if (entity.MinMaxLevelEntity == null)
                    {
                        IDoc doc = new BaseDocument()
                        {
                            DocType = "InventoryLevel",
                            Draft = false,
                            Source = Source.Document
                        };
                        BaseDocumentLine line = new BaseDocumentLine()
                        {
                            Header = doc,
                            ItemCode = entity.ItemCode,
                            DocumentQuantity = 0,
                            Direction = Direction.Out,
                            Revision = entity.Revision,
                            WhsCode = entity.Owner.WhsCode,
                            DueDate = entity.Date
                        };
                        doc.Lines.Add(line);
                        IMRPEntity minMaxEntity = MRPFactory.CreateEntity(entity.Owner, line, entity.Date, itemManager.Manager.isRunFromPackage);
                        entity.MinMaxLevelEntity = minMaxEntity;
                    }
                    decimal minMaxQty = 0;
                    if (qty > demandQty)
                    {
                        minMaxQty = demandQty;
                        qty -= demandQty;
                    }
                    else if (qty > 0 && qty <= demandQty)
                    {
                        minMaxQty = qty;
                        qty = default(decimal);
                    }
                    entity.MinMaxLevelEntity.MinMaxInvQty += minMaxQty;
                    entity.MinMaxLevelEntity.Reference.DocumentQuantity += minMaxQty;
                    MRPLink link1 = new MRPLink();
                    link1.DemandEntity = entity.MinMaxLevelEntity;
                    link1.Quantity = minMaxQty;
                    link1.Demand = entity.MinMaxLevelEntity.Reference;
                    link1.DemandOwner = entity.MinMaxLevelEntity.Owner;
                    link1.OriginalDemandDate = entity.MinMaxLevelEntity.Date;
                    link1.FromWhs = fromWhs;
                    p.Add(link1);
                }
            }

            return p;
        }

        /// <summary>
        /// For each prepared argument, builds one draft MRP document with a fresh GUID key and the
        /// argument's start date as release date. It holds two lines with the same item, quantity,
        /// revision, due date, links and argument.
        /// </summary>
        protected override void CreateRecomendations(RecomendationWorkingData<StockTransferRecomendationArg> prepared)
        {

            prepared.PreparedDecomendationData.ForEach(inRecParam =>
            {

                BaseDocument document = new BaseDocument();
                document.CardCode = inRecParam.CardCode;
                document.DocType = inRecParam.RecomendationType;
                document.Draft = true;
                document.Source = Source.MRP;
                document.Key = Guid.NewGuid().ToString();
                document.ReleaseDate = inRecParam.StartDate;
                // Project, classification and the five OCR codes default to empty. Each is copied
                // from the first link's demand only when all links fall into one group; links with
                // two different U_OcrCode3ToSave values, for example, leave both OCR 3 fields
                // empty.
                string project = string.Empty;
                string classification = string.Empty;
                string ocrCode = string.Empty;
                string ocrCode2 = string.Empty;
                string ocrCode3 = string.Empty;
                string ocrCode4 = string.Empty;
                string ocrCode5 = string.Empty;

                string projectToSave = string.Empty;
                string classificationToSave = string.Empty;
                string ocrCodeToSave = string.Empty;
                string ocrCode2ToSave = string.Empty;
                string ocrCode3ToSave = string.Empty;
                string ocrCode4ToSave = string.Empty;
                string ocrCode5ToSave = string.Empty;

                // Null or empty links leave every dimension empty.
                if (inRecParam.Links != null && inRecParam.Links.Any())
                {
                    if (inRecParam.Links.GroupBy(p => p.Demand.Project).Count() == 1)
                    {
                        project = inRecParam.Links.First().Demand.ProjectToSave;
                        projectToSave = inRecParam.Links.First().Demand.ProjectToSave;
                    }

                    if (inRecParam.Links.GroupBy(p => p.Demand.ClassificationToSave).Count() == 1)
                    {
                        classification = inRecParam.Links.First().Demand.Classification;
                        classificationToSave = inRecParam.Links.First().Demand.ClassificationToSave;
                    }

                    if (inRecParam.Links.GroupBy(p => p.Demand.U_OcrCodeToSave).Count() == 1)
                    {
                        ocrCode = inRecParam.Links.First().Demand.OcrCode;
                        ocrCodeToSave = inRecParam.Links.First().Demand.U_OcrCodeToSave;
                    }

                    if (inRecParam.Links.GroupBy(p => p.Demand.U_OcrCode2ToSave).Count() == 1)
                    {
                        ocrCode2 = inRecParam.Links.First().Demand.OcrCode2;
                        ocrCode2ToSave = inRecParam.Links.First().Demand.U_OcrCode2ToSave;
                    }

                    if (inRecParam.Links.GroupBy(p => p.Demand.U_OcrCode3ToSave).Count() == 1)
                    {
                        ocrCode3 = inRecParam.Links.First().Demand.OcrCode3;
                        ocrCode3ToSave = inRecParam.Links.First().Demand.U_OcrCode3ToSave;
                    }

                    if (inRecParam.Links.GroupBy(p => p.Demand.U_OcrCode4ToSave).Count() == 1)
                    {
                        ocrCode4 = inRecParam.Links.First().Demand.OcrCode4;
                        ocrCode4ToSave = inRecParam.Links.First().Demand.U_OcrCode4ToSave;
                    }

                    if (inRecParam.Links.GroupBy(p => p.Demand.U_OcrCode5ToSave).Count() == 1)
                    {
                        ocrCode5 = inRecParam.Links.First().Demand.OcrCode5;
                        ocrCode5ToSave = inRecParam.Links.First().Demand.U_OcrCode5ToSave;
                    }
                }

                // Incoming line at the destination warehouse; it is the supply line recorded on
                // the argument.
                BaseDocumentLine line = new BaseDocumentLine();
                line.Header = document;
                line.ItemCode = inRecParam.ItemCode;
                line.DocumentQuantity = inRecParam.Quantity;
                line.Revision = inRecParam.Revision;               
                line.WhsCode = inRecParam.ToWhsCode;
                line.Direction = Direction.In;
                line.DueDate = inRecParam.DueDate;
                line.DemandDate = inRecParam.DueDate;
                line.Links = inRecParam.Links;
                line.CreationArguments = inRecParam;
                line.Project = project;
                line.Classification = classification;
                line.OcrCode = ocrCode;
                line.OcrCode2 = ocrCode2;
                line.OcrCode3 = ocrCode3;
                line.OcrCode4 = ocrCode4;
                line.OcrCode5 = ocrCode5;
                line.ProjectToSave = projectToSave;
                line.ClassificationToSave = classificationToSave;
                line.U_OcrCodeToSave = ocrCodeToSave;
                line.U_OcrCode2ToSave = ocrCode2ToSave;
                line.U_OcrCode3ToSave = ocrCode3ToSave;
                line.U_OcrCode4ToSave = ocrCode4ToSave;
                line.U_OcrCode5ToSave = ocrCode5ToSave;

                // Outgoing line at the source warehouse; apart from warehouse and direction it
                // carries the same values as the incoming line.
                BaseDocumentLine lineOut = new BaseDocumentLine();
                lineOut.Header = document;
                lineOut.ItemCode = inRecParam.ItemCode;
                lineOut.DocumentQuantity = inRecParam.Quantity;
                lineOut.Revision = inRecParam.Revision;
                lineOut.WhsCode = inRecParam.WhsCode;
                lineOut.Direction = Direction.Out;
                lineOut.DueDate = inRecParam.DueDate;
                lineOut.DemandDate = inRecParam.DueDate;
                lineOut.Links = inRecParam.Links;
                lineOut.CreationArguments = inRecParam;
                lineOut.Project = project;
                lineOut.Classification = classification;
                lineOut.OcrCode = ocrCode;
                lineOut.OcrCode2 = ocrCode2;
                lineOut.OcrCode3 = ocrCode3;
                lineOut.OcrCode4 = ocrCode4;
                lineOut.OcrCode5 = ocrCode5;
                lineOut.ProjectToSave = projectToSave;
                lineOut.ClassificationToSave = classificationToSave;
                lineOut.U_OcrCodeToSave = ocrCodeToSave;
                lineOut.U_OcrCode2ToSave = ocrCode2ToSave;
                lineOut.U_OcrCode3ToSave = ocrCode3ToSave;
                lineOut.U_OcrCode4ToSave = ocrCode4ToSave;
                lineOut.U_OcrCode5ToSave = ocrCode5ToSave;

                // The incoming line is added first, then the outgoing one.
                document.Lines.Add(line);
                document.Lines.Add(lineOut);

                // Stores the finished document and its incoming line on the argument.
                inRecParam.FinalRecomendation = document;
                inRecParam.SupplyLine = line;
            });
        }

        protected override void UpdateRecomendationDates(StockTransferRecomendationArg arg)
        {
        }
    }
}
