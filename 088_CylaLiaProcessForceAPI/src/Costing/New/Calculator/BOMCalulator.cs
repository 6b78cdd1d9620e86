/*
 * Rolls up the cost of a manufactured item from its bill of materials, producing a tree-shaped
 * cost report and the per-warehouse rolled cost entries stored on the item's costing record.
 * Calculate first checks a shared report cache and otherwise hands over to CalculateCosting.
 * CalculateCosting fills the bill's quantity and batch size, then costs every component line
 * recursively, then co-products and scraps, then routings, operations and resources. Both paths
 * then price the header row. Child items are costed by whatever calculator CalculatorManager
 * picks, which may be this class again, so one bill costs its whole sub-tree. Each finished report
 * is written back to the same cache that Calculate reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Costing.New.Stores;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.Costing;
using CylaLia.ProcessForce.API.Tools;
using ItemStore = CylaLia.ProcessForce.API.Costing.New.Stores.ItemStore;
using ItemCosting = CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
    /// <summary>
    /// Cost calculator for items whose costing record is built from a bill of materials. Other
    /// items are handled by other ICostCalculator implementations chosen through CalculatorManager.
    /// </summary>
    internal class BOMCalulator : ICostCalculator
    {
        #region Fields

        /// <summary>
        /// Container used to create every report row, price and cost entry, so each row and entry
        /// here is a fresh instance resolved from it.
        /// </summary>
        private readonly IContainer _container;
        /// <summary>
        /// Roll-up switches read here: UseFGBatchSize, which changes batch-size selection and which
        /// costing path runs, and UseCoproductOwnCost, which changes where fixed co-product and
        /// scrap prices come from.
        /// </summary>
        private readonly RollUpParameters _rollUpParameters;
        /// <summary>
        /// Costing records of component, co-product and scrap items, looked up by costing key; a
        /// missing record stops the calculation with CannotFindCostingDataForItemException.
        /// </summary>
        private readonly ItemCostingStore _itemCostingStore;
        /// <summary>
        /// Report cache keyed by item key, calculation quantity and batch size; Calculate reads it
        /// before doing any work and CalculateCosting writes to it at the end.
        /// </summary>
        private readonly RolledReportStore _rolledReportStore;
        /// <summary>
        /// Lookup stores giving display names and units for items, routings, operations and
        /// resources shown in report rows.
        /// </summary>
        private readonly ItemStore itemStore;
        private readonly RoutingNameStore routingNameStore;
        private readonly OperationNameStore operationNameStore;
        private readonly ResourceNameStore resourceNameStore;

        /// <summary>
        /// The calculator manager is resolved from the container on first use rather than in the
        /// constructor, and the same instance is reused after that.
        /// </summary>
        private CalculatorManager _calculationManager => __calculationManager ?? (__calculationManager = _container.GetInstance<CalculatorManager>());
        private CalculatorManager __calculationManager;

        #endregion Fields

        /// <summary>
        /// Only stores the injected container, parameters and stores; no calculation happens until
        /// Calculate is called.
        /// </summary>
        public BOMCalulator(IContainer container, RollUpParameters rollUpParameters, ItemCostingStore store, RolledReportStore reportStore, ItemStore namestore, RoutingNameStore trgnameStore, OperationNameStore oprNameStore, ResourceNameStore rscNameStore)
        {
            _container = container;
            _rollUpParameters = rollUpParameters;
            _itemCostingStore = store;
            this._rolledReportStore = reportStore;
            itemStore = namestore;
            routingNameStore = trgnameStore;
            operationNameStore = oprNameStore;
            resourceNameStore = rscNameStore;
        }

        /// <summary>
        /// Returns a cached report when one exists for this item, quantity, batch size, cost
        /// category and routing; otherwise runs the full costing, with a preliminary pass when the
        /// item has not yet been rolled.
        /// </summary>
        public IRolledReport Calculate(IItemCostingEntry itemCosting, CalculatorSettings settings)
        {
            // The batch size is worked out the same way CalculateCosting works it out, so this
            // lookup matches the key under which a finished report is stored.
            decimal rollUpBatchSize = this.GetBatchSizeForCalculations(itemCosting, settings);
            // The cache may hold several reports for one key, differing by cost category and
            // routing, so the matching one is picked below; the null-conditional handles a store
            // that returns no list.
            List<IRolledReport> rolledReports = _rolledReportStore.Get(itemCosting.ItemKey, settings.QuantityToCalculate, rollUpBatchSize);
            IRolledReport exisitngReport = null;
            // With no routing requested, a cached report only matches if it was built for the
            // bill's default roll-up routing.
            if (string.IsNullOrEmpty(settings.Routing))
            {
                exisitngReport = rolledReports?.FirstOrDefault(p => p.CostCategory == itemCosting.CostingKey.CostCategory && p.Routing == CostingExtensions.GetDefaultRollupRoutingCode(itemCosting.BillOfMaterial.Routings));
            }
            else
            {
                exisitngReport = rolledReports?.FirstOrDefault(p => p.CostCategory == itemCosting.CostingKey.CostCategory && p.Routing == settings.Routing);
            }

            if (exisitngReport != null)
            {
                return exisitngReport;
            }

            // The preliminary pass runs at quantity 1 and the item's own batch size at level 0.
            // That makes exactBatch true in CalculateCosting, which fills itemCosting.Rolled and
            // sets IsCalcuated. The non-exact path below may later read Rolled through GetCost, so
            // this pass must run first. It is skipped when FG batch sizes are used, because that
            // path always recomputes the cost.
            if (!itemCosting.IsCalcuated && settings.QuantityToCalculate != decimal.One && !_rollUpParameters.UseFGBatchSize)
            {
                // A clone is used so that the caller's settings keep their quantity, level and
                // batch size for the main pass on the next line.
                var prerequisiteSettings = settings.Clone() as CalculatorSettings;
                prerequisiteSettings.QuantityToCalculate = decimal.One;
                prerequisiteSettings.Level = 0;
                prerequisiteSettings.BatchSizeToCalculate = (decimal)itemCosting.BatchSize;
                prerequisiteSettings.Routing = settings.Routing;

                CalculateCosting(ref itemCosting, prerequisiteSettings);
            }

            return CalculateCosting(ref itemCosting, settings);
        }

        /// <summary>
        /// Builds one report: it prepares the bill and the header row, then adds material,
        /// co-product and scrap rows. In the exact-batch case it costs every routing and warehouse
        /// into itemCosting.Rolled; in all other cases it prices only the selected routing. It then
        /// prices the header and caches the report.
        /// </summary>
        public IRolledReport CalculateCosting(ref IItemCostingEntry itemCosting, CalculatorSettings settings)
        {
            CalculatorSettings calcSettings = settings;
            List<IRolledCostsEntry> coproductsCosts = new List<IRolledCostsEntry>();
            IRolledReport report = _container.GetInstance<IRolledReport>();
            decimal rollUpBatchSize = default;

            rollUpBatchSize = this.GetBatchSizeForCalculations(itemCosting, calcSettings);

            report.BatchSize = rollUpBatchSize;

            // Writes the calculation quantity and batch size into the item's bill and recalculates
            // its formulas, so the U_BatchResult and U_Result values read later reflect this
            // quantity.
            IBillOfMaterial billOfMaterial = PrepareBillOfMaterials(itemCosting, calcSettings, report);

            report.CalculationQuantity = calcSettings.QuantityToCalculate;

            ICostRolledRow headerRow = null;
            // The bill's Guid is set to the caller's Guid first and then replaced with the header
            // row's Guid. Every child row created below takes billOfMaterial.Guid as its parent,
            // so the children hang under this header.
            billOfMaterial.Guid = calcSettings.Guid;
            headerRow = PrepareHeaderReportRow(itemCosting, report, billOfMaterial);
            headerRow.U_LineLevel = 0;
            // Component lines pass a new Guid through settings (see CalculateMaterialCost), so a
            // child header reuses the Guid its parent's item row already carries; a top-level call
            // without one gets a fresh Guid.
            headerRow.U_Guid = string.IsNullOrEmpty(calcSettings.Guid) ? Guid.NewGuid().ToString() : calcSettings.Guid;
            billOfMaterial.Guid = headerRow.U_Guid;
            report.Rows.Add(headerRow);

            // Exact batch means the report uses the item's own batch size and quantity 1. Example:
            // item batch 10, report batch 10, quantity 1 gives true; quantity 3 or a batch of 20
            // gives false.
            var exactBatch = (decimal)itemCosting.BatchSize == report.BatchSize && report.CalculationQuantity == decimal.One;

            // Material costing must run before co-products and routings because it recursively
            // costs every component and adds their rows first; the returned totals feed
            // CalulateCost below.
            CalculateMaterialCost(itemCosting, calcSettings, billOfMaterial, out IRolledCostsEntry materialCosts, ref report);
            // By-percent co-product and scrap rows come back in coproducts with empty prices;
            // CalulateCost fills them in once the header total is known.
            CalculateCPSC(itemCosting, calcSettings, billOfMaterial, ref report, out coproductsCosts, out List<ICostRolledRow> coproducts);

            report.Routing = itemCosting.BillOfMaterial.Routings.GetRoutingCodeToCalculate(calcSettings);

            if (exactBatch)
            {
                // Exact batch: every filled routing is costed, but only the selected one writes
                // report rows. The results for every warehouse and routing pair replace the item's
                // Rolled list, and the header cost is then taken from that list.
                Dictionary<string, IRolledCostsEntry> routingsCosts = CalculateRoutings(itemCosting, report, billOfMaterial, calcSettings);
                List<IRolledCostsEntry> rolledCosts = CalullateRolledCosts(itemCosting, materialCosts, coproductsCosts, routingsCosts, coproducts, billOfMaterial, calcSettings);
                itemCosting.Rolled.Clear();
                itemCosting.Rolled.AddRange(rolledCosts);
                report.Cost = report.Cost = this.GetCost(itemCosting, calcSettings);
                // Marks the record as rolled so that a later Calculate for another quantity skips
                // the preliminary pass.
                itemCosting.IsCalcuated = true;
                // Numbers the report rows 1, 2, 3 in insertion order, giving each the costing
                // record's code; this numbering happens only on the exact-batch path.
                int line = 1;
                foreach (var item in report.Rows)
                {
                    item.Code = itemCosting.Code;
                    item.LineId = line;
                    item.U_LineNum = line;
                    line++;
                }

                itemCosting.RolledReport = report;
            }
            else
            {
                // Non-exact batch: only the selected routing is costed, and an empty entry is used
                // when the bill has none.
                IRolledCostsEntry routingCost = this.CalculateRouting(itemCosting, billOfMaterial, report, calcSettings);
                // Cost is recomputed for this batch when FG batch sizes are used or this is a
                // top-level call. A nested component at a non-matching batch instead reuses the
                // Rolled entry stored by the preliminary pass.
                if (_rollUpParameters.UseFGBatchSize || calcSettings.Level == 0)
                {
                    // Takes the cost setup for the requested warehouse or the catch-all "ALL"
                    // entry, whichever comes first. When nothing matches, FirstOrDefault yields a
                    // default pair whose Value is null, which the check below turns into an
                    // exception.
                    var costEntity = itemCosting.Costs.FirstOrDefault(p => p.Key == calcSettings.WhsCode || p.Key == "ALL");
                    if (costEntity.Value == null)
                    {
                        throw new Exception($"Cannot found Costs for Item: {itemCosting.ItemKey.ItemCode} on Warehouse: {calcSettings.WhsCode}");
                    }

                    // Passing true for the last argument lets the by-percent co-product and scrap
                    // rows of this report receive their computed prices.
                    var cost = CalulateCost(itemCosting, costEntity.Value, materialCosts, coproductsCosts, routingCost, report.BatchSize, routingCost.U_RtgCode, calcSettings.WhsCode, false, coproducts, billOfMaterial, updateCoprodutsScrapReportLines: true);
                    report.Cost = cost;
                }
                else
                {
                    report.Cost = this.GetCost(itemCosting, calcSettings);
                }
            }

            // A null cost means no usable cost entry was found for the warehouse. The message
            // names the requested warehouse, or the bill's warehouse when none was requested.
            if (report.Cost == null)
            {
                string whs = calcSettings.WhsCode;
                if (string.IsNullOrEmpty(whs))
                {
                    whs = itemCosting.BillOfMaterial.U_WhsCode;
                }

                throw new Exception(string.Format(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_CostingEntryDoesntExist"), itemCosting.ItemKey.ItemCode, itemCosting.ItemKey.Revision, whs));
            }

            // The header row is priced only now, after all rows below it exist and the final cost
            // is known.
            headerRow.SetBasePrice(report.Cost);
            headerRow.Calculate();

            // Cached under the same item, quantity and batch-size key that Calculate reads, so
            // repeated requests for this item return this report.
            _rolledReportStore.Set(itemCosting.ItemKey, calcSettings.QuantityToCalculate, report.BatchSize, report);

            return report;
        }

        /// <summary>
        /// Picks the batch size a report is computed for. Example: with UseFGBatchSize on and level
        /// 2, the batch passed down from the parent is used. At level 0 with batch 25 requested, 25
        /// is used. At level 0 with no batch requested (0), or below level 0 without FG batch
        /// sizes, the item's own BatchSize is used.
        /// </summary>
        private decimal GetBatchSizeForCalculations(IItemCostingEntry itemCosting, CalculatorSettings settings)
        {
            decimal result;
            if (_rollUpParameters.UseFGBatchSize && settings.Level > 0)
            {
                result = settings.BatchSizeToCalculate;
            }
            else if (settings.Level == 0 && settings.BatchSizeToCalculate > decimal.Zero)
            {
                result = settings.BatchSizeToCalculate;
            }
            else
            {
                result = (decimal)itemCosting.BatchSize;
            }

            return result;
        }

        /// <summary>
        /// Builds the level-0 header row for the produced item. Its name and inventory unit come
        /// from the item store, and its costing type and price list come from the bill's warehouse.
        /// </summary>
        private ICostRolledRow PrepareHeaderReportRow(IItemCostingEntry itemCosting, IRolledReport report, IBillOfMaterial billOfMaterial)
        {
            var result = _container.GetInstance<ICostRolledRow>();
            result.U_BomCode = billOfMaterial.Code;
            result.U_BomItemType = "HR";
            result.U_BomLineNo = string.Empty;
            result.U_LineType = ItemCosting.CostedBomLineType.FinalGood;
            result.U_ItemCode = itemCosting.ItemKey.ItemCode;

            Itemproperties property = itemStore.Get(billOfMaterial.U_ItemCode);
            result.ItemName = property.ItemName;
            result.U_InventoryUoM = property.UOM;
            result.U_RevCode = itemCosting.ItemKey.Revision;
            result.U_QuantityEx = (double)report.CalculationQuantity;
            result.U_WhsCode = billOfMaterial.U_WhsCode;
            result.U_CostingType = itemCosting.GetCostingType(billOfMaterial.U_WhsCode);
            result.U_CostingPriceListId = itemCosting.GetPriceListID(billOfMaterial.U_WhsCode);

            return result;
        }

        /// <summary>
        /// For each warehouse cost setup on the item, this builds one cost entry that sums every
        /// co-product and scrap price for that warehouse. Report rows are added only once, for the
        /// "ALL" setup or the bill's own warehouse. Every by-percent row, however, from every
        /// warehouse, is returned for CalulateCost to price.
        /// </summary>
        private void CalculateCPSC(IItemCostingEntry itemCosting, CalculatorSettings settings, IBillOfMaterial billOfMaterial, ref IRolledReport report, out List<IRolledCostsEntry> coproductsCosts, out List<ICostRolledRow> coproductsToCalulate)
        {
            coproductsToCalulate = new List<ICostRolledRow>();
            coproductsCosts = new List<IRolledCostsEntry>();
            // The outer loop runs once per cost setup, so with two warehouse setups each
            // co-product and scrap line is processed twice, once for each warehouse.
            foreach (var itemCost in itemCosting.Costs.GetValues())
            {
                var cpCosts = _container.GetInstance<IRolledCostsEntry>();
                cpCosts.U_WhsCode = itemCost.U_WhsCode;
                foreach (var item in billOfMaterial.CoProducts.Where(p => p.IsRowFilled()))
                {
                    var costRow = _container.GetInstance<ICostRolledRow>();

                    IRolledPrice coproductCost;
                    // By-percent lines start with an empty price; their share depends on the
                    // finished roll-up total and is filled in later by CalulateCost.
                    if (item.U_CostType == CoproductScrapCostType.ByPercent)
                    {
                        coproductCost = _container.GetInstance<IRolledPrice>();
                        coproductsToCalulate.Add(costRow);
                    }
                    else if (_rollUpParameters.UseCoproductOwnCost)
                    {
                        // cost directly from Costing Record
                        var refrencedCosting = itemCosting.Coproducts.FirstOrDefault(p => p.DataType == CPSCType.Coproduct && p.U_SequenceNo == item.U_Sequence && p.U_ItemCode == item.U_ItemCode && p.U_WhsCode == itemCost.U_WhsCode);

                        // The co-product's own costing is calculated through its calculator, which
                        // may recurse into another bill. The result is also written to the
                        // matching co-product record on this item, marked "ML".
                        coproductCost = GetCoproductCostFromCostingRecord(itemCosting, item, item.U_WhsCode);

                        if (refrencedCosting != null)
                        {
                            refrencedCosting.U_Type = "ML";
                            refrencedCosting.SetPrice(coproductCost);
                        }
                    }
                    else
                    {
                        // cost from result based on all costs rolled
                        var refrencedCosting = itemCosting.Coproducts.FirstOrDefault(p => p.DataType == CPSCType.Coproduct && p.U_SequenceNo == item.U_Sequence && p.U_ItemCode == item.U_ItemCode && p.U_WhsCode == itemCost.U_WhsCode);
                        if (refrencedCosting == null)
                        {
                            // Without a stored co-product record for this warehouse, the line is
                            // priced with an empty price.
                            coproductCost = _container.GetInstance<IRolledPrice>();
                        }
                        else
                        {
                            coproductCost = refrencedCosting.GetPrice();
                        }
                    }

                    costRow.SetBasePrice(coproductCost);
                    // The price is added to this warehouse's co-product/scrap entry, together with
                    // the line's batch result.
                    cpCosts.AddCostToCA(coproductCost, item.U_BatchResult);
                    costRow.FillReportRowForCoproduct(item, itemStore);
                    costRow.U_WhsCode = itemCost.U_WhsCode;
                    costRow.Calculate();
                    costRow.U_BomItemType = "CP";
                    costRow.U_ParentGuid = billOfMaterial.Guid;
                    costRow.U_BomLineNo = item.U_LineNum.ToString();
                    costRow.U_SequenceNo = item.U_Sequence.ToString();
                    costRow.U_CostingType = itemCosting.GetCostingType(item.U_WhsCode);
                    costRow.U_CostingPriceListId = itemCosting.GetPriceListID(item.U_WhsCode);
                    costRow.U_LineLevel = 1;
                    // Rows are built for every warehouse but are added to the report only for the
                    // "ALL" setup or the bill's warehouse, which keeps one row per line in the
                    // printed tree.
                    if (itemCost.U_WhsCode == "ALL" || itemCost.U_WhsCode == billOfMaterial.U_WhsCode)
                    {
                        report.Rows.Add(costRow);
                    }
                }

                // Scrap lines follow the same three pricing rules as co-products, matching scrap
                // records by sequence, item code and warehouse.
                foreach (var item in billOfMaterial.Scraps.Where(p => p.IsRowFilled()))
                {
                    IRolledPrice scrapCost = null;
                    var costRow = _container.GetInstance<ICostRolledRow>();

                    if (item.U_CostType == CoproductScrapCostType.ByPercent)
                    {
                        scrapCost = _container.GetInstance<IRolledPrice>();
                        coproductsToCalulate.Add(costRow);
                    }
                    else if (_rollUpParameters.UseCoproductOwnCost)
                    {
                        // cost directly from Costing Record
                        var refrencedCosting = itemCosting.Coproducts.FirstOrDefault(p => p.DataType == CPSCType.Scrap && p.U_SequenceNo == item.U_Sequence && p.U_ItemCode == item.U_ItemCode && p.U_WhsCode == itemCost.U_WhsCode);
                        // The scrap item's own costing is calculated at level 0 for its result
                        // quantity and batch result, and is stored back on the matching scrap
                        // record as "ML".
                        scrapCost = GetScrapCostFromCostingRecord(itemCosting, item, item.U_WhsCode);

                        if (refrencedCosting != null)
                        {
                            refrencedCosting.U_Type = "ML";
                            refrencedCosting.SetPrice(scrapCost);
                        }
                    }
                    else
                    {
                        // cost from result based on all costs rolled
                        var refrencedCosting = itemCosting.Coproducts.FirstOrDefault(p => p.DataType == CPSCType.Scrap && p.U_SequenceNo == item.U_Sequence && p.U_ItemCode == item.U_ItemCode && p.U_WhsCode == itemCost.U_WhsCode);
                        if (refrencedCosting == null)
                        {
                            scrapCost = _container.GetInstance<IRolledPrice>();
                        }
                        else
                        {
                            scrapCost = refrencedCosting.GetPrice();
                        }
                    }

                    costRow.SetBasePrice(scrapCost);
                    costRow.FillReportRowForScrap(item, itemStore);
                    costRow.U_WhsCode = itemCost.U_WhsCode;
                    costRow.Calculate();
                    cpCosts.AddCostToCA(scrapCost, item.U_BatchResult);
                    costRow.U_BomItemType = "SC";
                    costRow.U_ParentGuid = billOfMaterial.Guid;
                    costRow.U_BomLineNo = item.U_LineNum.ToString();
                    costRow.U_SequenceNo = item.U_Sequence.ToString();
                    costRow.U_CostingType = itemCosting.GetCostingType(item.U_WhsCode);
                    costRow.U_CostingPriceListId = itemCosting.GetPriceListID(item.U_WhsCode);
                    costRow.U_LineLevel = 1;
                    if (itemCost.U_WhsCode == "ALL" || itemCost.U_WhsCode == billOfMaterial.U_WhsCode)
                    {
                        report.Rows.Add(costRow);
                    }
                }

                // One entry per cost setup is added, so CalulateCost can find the entry for its
                // warehouse with First.
                coproductsCosts.Add(cpCosts);
            }
            
        }

        /// <summary>
        /// Calculates the referenced costing of a scrap item as a level-0 run, whose batch size is
        /// therefore the scrap line's batch result whenever that is positive. It throws when the
        /// scrap item has no costing record in the store.
        /// </summary>
        private IRolledPrice GetScrapCostFromCostingRecord(IItemCostingEntry itemCosting, IBillOfMaterialScraps item, string bomWhsCode)
        {
            var refItemCosting = _itemCostingStore.Get(item.GetCostingKey(itemCosting.CostingKey.CostCategory));
            if (refItemCosting == null)
            {
                throw new CannotFindCostingDataForItemException(item.GetCostingKey(itemCosting.CostingKey.CostCategory));
            }

            var calc = _calculationManager.GetCostCalculator(refItemCosting);
            var settings = _container.GetInstance<CalculatorSettings>();
            settings.CurrentItemCosting = itemCosting;
            settings.Level = 0;
            settings.QuantityToCalculate = (decimal)item.U_Result;
            settings.BatchSizeToCalculate = (decimal)item.U_BatchResult;
            settings.WhsCode = bomWhsCode;
            // Result is passed through CloneAsCA before being returned to the caller.
            return calc.Calculate(refItemCosting, settings).Cost.CloneAsCA();
        }

        /// <summary>
        /// Same as the scrap variant, but for a co-product line: it looks up the co-product's
        /// costing record, costs it at level 0 for the line's result and batch result, and returns
        /// the cost after CloneAsCA.
        /// </summary>
        private IRolledPrice GetCoproductCostFromCostingRecord(IItemCostingEntry itemCosting, IBillOfMaterialCoProducts item, string bomWhsCode)
        {
            var refItemCosting = _itemCostingStore.Get(item.GetCostingKey(itemCosting.CostingKey.CostCategory));
            if (refItemCosting == null)
            {
                throw new CannotFindCostingDataForItemException(item.GetCostingKey(itemCosting.CostingKey.CostCategory));
            }

            ICostCalculator calc = _calculationManager.GetCostCalculator(refItemCosting);
            CalculatorSettings settings = _container.GetInstance<CalculatorSettings>();
            settings.CurrentItemCosting = itemCosting;
            settings.Level = 0;
            settings.QuantityToCalculate = (decimal)item.U_Result;
            settings.BatchSizeToCalculate = (decimal)item.U_BatchResult;
            settings.WhsCode = bomWhsCode;
            return calc.Calculate(refItemCosting, settings).Cost.CloneAsCA();
        }

        /// <summary>
        /// Mutates and returns the item's own bill rather than a copy, so every later read of
        /// U_Quantity or U_BatchSize on it sees these values. CalullateRolledCosts relies on this
        /// for its batch size.
        /// </summary>
        private IBillOfMaterial PrepareBillOfMaterials(IItemCostingEntry itemCosting, CalculatorSettings settings, IRolledReport report)
        {
            itemCosting.BillOfMaterial.U_Quantity = (double)settings.QuantityToCalculate;
            itemCosting.BillOfMaterial.U_BatchSize = (double)report.BatchSize;
            // Formulas are recalculated only when the bill reports that it needs it.
            if (itemCosting.BillOfMaterial.RecalcRequired())
            {
                itemCosting.BillOfMaterial.RecalcFormulasNew();
            }

            return itemCosting.BillOfMaterial;
        }

        /// <summary>
        /// Costs every filled component line of the bill by calling that component's calculator one
        /// level deeper. It adds a level-1 item row for each line and sums the results into one
        /// material entry.
        /// </summary>
        private void CalculateMaterialCost(IItemCostingEntry itemCosting, CalculatorSettings settings, IBillOfMaterial billOfMaterial, out IRolledCostsEntry totalMaterialCosts, ref IRolledReport report)
        {
            totalMaterialCosts = _container.GetInstance<IRolledCostsEntry>();
            report.CalculationQuantity = settings.QuantityToCalculate;
            report.CostCategory = itemCosting.CostingKey.CostCategory;
            report.ItemKey = itemCosting.ItemKey;
            report.IsBOMTree = true;

            List<IBillOfMaterialItems> sortedItems = new List<IBillOfMaterialItems>();
            int currentIndex = 0;

            // Components costed by this same class are moved to the front, keeping their relative
            // order, and all others follow. Example: lines A (purchased), B (bill), C (bill), D
            // (purchased) are processed as B, C, A, D.
            foreach (var item in billOfMaterial.Items.Where(p => p.IsRowFilled()))
            {
                var itemInBOm = _itemCostingStore.Get(item.GetCostingKey(itemCosting.CostingKey.CostCategory));
                if (itemInBOm == null)
                {
                    throw new CannotFindCostingDataForItemException(item.GetCostingKey(itemCosting.CostingKey.CostCategory));
                }

                // The comparison uses the exact runtime type, so only a BOMCalulator itself, not a
                // subclass, counts as a bill-based component.
                if (_calculationManager.GetCostCalculator(itemInBOm).GetType() == typeof(BOMCalulator))
                {
                    sortedItems.Insert(currentIndex, item);
                    currentIndex++;
                }
                else
                {
                    sortedItems.Add(item);
                }
            }

            foreach (var item in sortedItems)
            {
                var itemInBOm = _itemCostingStore.Get(item.GetCostingKey(itemCosting.CostingKey.CostCategory));
                if (itemInBOm == null)
                {
                    throw new CannotFindCostingDataForItemException(item.GetCostingKey(itemCosting.CostingKey.CostCategory));
                }

                var calc = _calculationManager.GetCostCalculator(itemInBOm);
                var prerequisiteSettings = settings.Clone() as CalculatorSettings;
                prerequisiteSettings.CurrentItemCosting = itemCosting;

                prerequisiteSettings.Level = prerequisiteSettings.Level + 1;
                // The child's quantity is the parent's quantity scaled by the line's share of the
                // batch. Example: quantity 2, line batch result 30, report batch 10 gives 2 × 30 /
                // 10 = 6. With a zero batch size the line's U_Result is used, which avoids
                // dividing by zero.
                prerequisiteSettings.QuantityToCalculate = report.BatchSize == decimal.Zero ? (decimal)item.U_Result : settings.QuantityToCalculate * ((decimal)item.U_BatchResult / report.BatchSize);
                prerequisiteSettings.BatchSizeToCalculate = (decimal)item.U_BatchResult;
                prerequisiteSettings.WhsCode = item.U_WhsCode;
                // Each component gets a new Guid. The child report's header adopts it, and the
                // item row below carries the same value, which ties the merged child rows to this
                // row.
                prerequisiteSettings.Guid = Guid.NewGuid().ToString();
                var prereqReport = calc.Calculate(itemInBOm, prerequisiteSettings);

                var reportRow = _container.GetInstance<ICostRolledRow>();
                reportRow.SetBasePrice(prereqReport.Cost);
                // A zero batch size is passed as 1 so that row-level scaling does not divide by
                // zero.
                reportRow.FillReportRowForItem(item, prereqReport.IsBOMTree, report.BatchSize == decimal.Zero ? 1 : (double)report.BatchSize, (double)settings.QuantityToCalculate, itemStore);
                // Semi-good rows show the component's own bill code so the row can point at the
                // sub-bill.
                if (reportRow.U_LineType == ItemCosting.CostedBomLineType.SemiGood)
                {
                    reportRow.U_BomCode = itemInBOm.BillOfMaterial.Code;
                }

                reportRow.U_Guid = prerequisiteSettings.Guid;
                reportRow.U_ParentGuid = billOfMaterial.Guid;
                reportRow.U_ParentBomCode = billOfMaterial.Code;
                reportRow.Calculate();
                reportRow.Collapsed = true;
                reportRow.U_BomItemType = "IT";
                reportRow.U_BomLineNo = item.U_LineNum.ToString();
                reportRow.U_LineLevel = 1;
                reportRow.U_SequenceNo = item.U_Sequence.ToString();
                reportRow.U_CostingType = itemInBOm.GetCostingType(item.U_WhsCode);
                reportRow.U_CostingPriceListId = itemInBOm.GetPriceListID(item.U_WhsCode);

                report.Rows.Add(reportRow);

                // Components costed from a bill add their cost to the lower-level part and have
                // their report rows merged beneath this row. All other components add to the
                // this-level part only.
                if (prereqReport.IsBOMTree)
                {
                    totalMaterialCosts.AddCostToLL(prereqReport.Cost, item.U_BatchResult);
                    report.AddNextLevelBOM(prereqReport, reportRow, _container);
                }
                else
                {
                    totalMaterialCosts.AddCostToATL(prereqReport.Cost, item.U_BatchResult);
                }
            }
        }

        /// <summary>
        /// Costs only the routing selected by the settings, writing its rows into the report. A
        /// bill without a routing to calculate yields an empty cost entry.
        /// </summary>
        private IRolledCostsEntry CalculateRouting(IItemCostingEntry itemCosting, IBillOfMaterial billOfMaterial, IRolledReport report, CalculatorSettings settings)
        {
            IBillOfMaterialRouting routToCalc = billOfMaterial.Routings.GetRoutingToCalculate(settings);
            if (routToCalc == null)
            {
                return _container.GetInstance<IRolledCostsEntry>();
            }
            else
            {
                return this.CalulateRountingCost(itemCosting, routToCalc, settings, report);
            }
        }

        /// <summary>
        /// Costs every filled routing, keyed by routing code. Only the selected routing receives
        /// the report, so only its rows appear, while the others are costed silently. Two filled
        /// routings with the same code make Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, IRolledCostsEntry> CalculateRoutings(IItemCostingEntry itemCosting, IRolledReport report, IBillOfMaterial billOfMaterial, CalculatorSettings settings)
        {
            Dictionary<string, IRolledCostsEntry> routingsCost = new Dictionary<string, IRolledCostsEntry>();
            string calculatedRout = billOfMaterial.Routings.GetRoutingCodeToCalculate(settings);
            foreach (var item in billOfMaterial.Routings.Where(p => p.IsRowFilled()))
            {
                IRolledCostsEntry rt = null;
                if (item.U_RtgCode == calculatedRout)
                {
                    rt = this.CalulateRountingCost(itemCosting, item, settings, report);
                }
                else
                {
                    rt = this.CalulateRountingCost(itemCosting, item, settings);
                }

                routingsCost.Add(item.U_RtgCode, rt);
            }

            return routingsCost;
        }

        /// <summary>
        /// Finds the batch result of the co-product or scrap line behind a report row. It matches
        /// on item code and on the line number stored as text in U_BomLineNo, and returns zero for
        /// any other row type or when no line matches.
        /// </summary>
        private decimal getCatchSizeForCPScrapRow(ICostRolledRow item, IBillOfMaterial billOfMaterial)
        {
            if (item.U_LineType == ItemCosting.CostedBomLineType.Coproduct)
            {
                // long.Parse is applied to every co-product row's U_BomLineNo; rows built in
                // CalculateCPSC store U_LineNum.ToString() there, so the text parses.
                var coproduct = billOfMaterial.CoProducts.FirstOrDefault(p => p.U_ItemCode == item.U_ItemCode && p.U_LineNum == long.Parse(item.U_BomLineNo));
                if (coproduct != null)
                {
                    return (decimal)coproduct.U_BatchResult;
                }
            }

            if (item.U_LineType == ItemCosting.CostedBomLineType.Scrap)
            {
                var scrap = billOfMaterial.Scraps.FirstOrDefault(p => p.U_ItemCode == item.U_ItemCode && p.U_LineNum == long.Parse(item.U_BomLineNo));
                if (scrap != null)
                {
                    return (decimal)scrap.U_BatchResult;
                }
            }

            return decimal.Zero;
        }

        /// <summary>
        /// Builds one rolled cost entry for a warehouse cost setup and routing. "AC" rolls up
        /// material, routing, co-products and scraps and adds overhead, "AN" yields an entry with
        /// only warehouse, routing and use set, and any other type copies the setup's stored
        /// figures.
        /// </summary>
        public IRolledCostsEntry CalulateCost(IItemCostingEntry itemCosting, ICostEntity baseCostSetup, IRolledCostsEntry materialCost, List<IRolledCostsEntry> cpScCost, IRolledCostsEntry routingCost, decimal batchSize, string rounting, string whsCode, bool use, List<ICostRolledRow> coproductsCosts, IBillOfMaterial billOfMaterial, bool updateCoprodutsScrapReportLines)
        {
            IRolledCostsEntry result =  _container.GetInstance<IRolledCostsEntry>();
            result.U_WhsCode = whsCode;
            result.U_RtgCode = rounting;
            result.U_Use = use;
            switch (baseCostSetup.U_Type)
            {
                case "AC":
                    result.AddPrices(materialCost);
                    result.AddPrices(routingCost);
                    // First throws if no co-product/scrap entry has this warehouse; CalculateCPSC
                    // creates one per cost setup, so every setup from the same item finds one.
                    result.AddPrices(cpScCost.First(p => p.U_WhsCode == baseCostSetup.U_WhsCode));

                    result.CalulateUnitPrice(result, batchSize);
                    // Each by-percent row for this warehouse gets its share of result. Result is
                    // passed as it stands at that moment, which includes the shares added by
                    // earlier rows in this loop.
                    foreach (var item in coproductsCosts.Where(p => p.U_WhsCode == baseCostSetup.U_WhsCode))
                    {
                        var coproductToReplace = itemCosting.Coproducts.FirstOrDefault(p => p.U_ItemCode == item.U_ItemCode && p.U_WhsCode == item.U_WhsCode);
                        var percentToCalulate = (decimal)item.U_CostPrcnt;
                        var costToUpdate = _container.GetInstance<IRolledPrice>();
                        decimal getCatchSizeForCPScrapRow = this.getCatchSizeForCPScrapRow(item, billOfMaterial);
                        // When the item keeps a co-product record with this item code and
                        // warehouse, that record receives a price computed with the percentage
                        // negated.
                        if (coproductToReplace != null)
                        {
                            costToUpdate.CalulateCAbyPrcnt(result, decimal.MinusOne * percentToCalulate, getCatchSizeForCPScrapRow, batchSize);
                            coproductToReplace.SetPrice(costToUpdate);
                        }

                        costToUpdate.CalulateCAbyPrcnt(result, percentToCalulate, getCatchSizeForCPScrapRow, batchSize);

                        // Only one of the calls made per report should rewrite the report rows,
                        // namely the one for the selected routing and requested warehouse. The row
                        // is priced with the line's own batch result.
                        if (updateCoprodutsScrapReportLines)
                        {
                            item.SetBasePrice(costToUpdate);
                            item.Calculate();
                        }

                        // The share added into result is recomputed with 1 in place of the line's
                        // batch result.
                        costToUpdate.CalulateCAbyPrcnt(result, percentToCalulate, 1, batchSize);

                        result.AddPrices(costToUpdate);
                    }

                    result.CalulateTotals();

                    // Overhead is a percentage of the total before overhead plus fixed amounts.
                    // Example: total 200, fixed percent 10, fixed 5, other 1 gives 20 + 5 + 1 =
                    // 26; the variable part is computed the same way from its own fields.
                    decimal fixOH = result.TCTotal * (baseCostSetup.U_FixOHPrct / 100) + baseCostSetup.U_FixOH + baseCostSetup.U_FixOHOther;
                    decimal varOH = result.TCTotal * (baseCostSetup.U_VarOHPrct / 100) + baseCostSetup.U_VarOH + baseCostSetup.U_VarOHOther;

                    result.ItemFixed = fixOH;
                    result.ItemVariable = varOH;
                    result.TCFixOH += result.ItemFixed;
                    result.TCVarOH += result.ItemVariable;
                    result.TCTotal += result.ItemFixed + result.ItemVariable;

                    break;

                case "AN":
                    break;

                // For other cost types the stored setup figures are taken as they are. The total
                // is overwritten with U_Total after CalulateTotals, so the stored total is what
                // the entry reports.
                default:

                    result.TCFixOH = baseCostSetup.U_FixOHSubTotal;
                    result.TCVarOH = baseCostSetup.U_VarOHSubTotal;

                    result.ATLFixOH = baseCostSetup.U_FixOHSubTotal;
                    result.ATLVarOH = baseCostSetup.U_VarOHSubTotal;
                    result.ItemFixed = baseCostSetup.U_FixOHSubTotal;
                    result.ItemVariable = baseCostSetup.U_VarOHSubTotal;
                    result.TCMaterial = baseCostSetup.GetItemCost();
                    result.ATLMaterial = result.TCMaterial;
                    result.CalulateTotals();
                    result.TCTotal = baseCostSetup.U_Total;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Produces the entries that replace itemCosting.Rolled: one per warehouse setup when the
        /// bill has no filled routings, otherwise one per setup and routing. Example: 2 warehouses
        /// × 3 routings give 6 entries, of which the 2 for the selected routing have U_Use set.
        /// GetCost later picks from these by U_Use.
        /// </summary>
        private List<IRolledCostsEntry> CalullateRolledCosts(IItemCostingEntry itemCosting, IRolledCostsEntry totalMaterialCosts, List<IRolledCostsEntry> sccpCost, Dictionary<string, IRolledCostsEntry> routingsCost, List<ICostRolledRow> coproductsToCalculate, IBillOfMaterial billOfMaterial, CalculatorSettings settings)
        {
            bool areRoutingCostSelected = routingsCost.Any();
            var emptyRouting = this._container.GetInstance<IRolledCostsEntry>();

            var results = new List<IRolledCostsEntry>();
            // Read from the bill after PrepareBillOfMaterials wrote the report batch size into it.
            decimal baseBatchSize = (decimal)itemCosting.BillOfMaterial.U_BatchSize;

            // When no routing is selected the code becomes empty, so no routing key matches it and
            // no entry built in the routing loop is marked for use unless one routing code is
            // itself empty.
            string selectedRoutCode = itemCosting.BillOfMaterial.Routings.GetRoutingCodeToCalculate(settings) ?? string.Empty;
            foreach (ICostEntity baseCosts in itemCosting.Costs.GetValues())
            {
                if (!areRoutingCostSelected)
                {
                    // Without routings, every warehouse entry is marked for use, and rows are
                    // rewritten only for the requested warehouse.
                    var treeHeader = CalulateCost(itemCosting, baseCosts, totalMaterialCosts, sccpCost, emptyRouting, baseBatchSize, string.Empty, baseCosts.U_WhsCode, true, coproductsToCalculate, billOfMaterial, settings.WhsCode == baseCosts.U_WhsCode);
                    results.Add(treeHeader);
                }
                else
                {
                    foreach (var routCost in routingsCost)
                    {
                        bool useCosting = routCost.Key == selectedRoutCode;
                        var treeHeader = this.CalulateCost(itemCosting, baseCosts, totalMaterialCosts, sccpCost, routCost.Value, baseBatchSize, routCost.Key, baseCosts.U_WhsCode, use: useCosting, coproductsToCalculate, billOfMaterial, updateCoprodutsScrapReportLines: useCosting && baseCosts.U_WhsCode == settings.WhsCode);
                        results.Add(treeHeader);
                    }
                }
            }

            // Entries are numbered 1, 2, 3 in the order built, warehouse by warehouse and then
            // routing by routing.
            int lineID = 1;
            foreach (var item in results)
            {
                item.Code = itemCosting.Code;
                item.LineId = lineID;
                item.U_LineNum = lineID;
                lineID++;
            }

            return results;
        }

        /// <summary>
        /// Formats a time given in hours as h:mm:ss.fff, and returns an empty string for negative
        /// input. Example: 1.5125 h is 5445 s, giving "1:40:45.000"; 0.0003 h is 1.08 s, giving
        /// "0:00:01.080".
        /// </summary>
        private string GetTimeInFormat(decimal time)
        {
            if (time < 0)
            {
                return string.Empty;
            }

            decimal total = time * 3600;

            decimal h = Math.Truncate(total / 3600);
            decimal m = Math.Truncate((total - (h * 3600)) / 60);
            decimal s = Math.Truncate((total - (h * 3600) - (m * 60)));

            // Milliseconds are the rounded fraction of a second. A fraction such as 0.9996 s
            // rounds to 1000, which the branch below carries into the seconds, so the output shows
            // ".000".
            decimal ms = Math.Round((total - (h * 3600) - (m * 60) - s) * 1000);

            if (ms < 0)
            {
                ms = 0;
            }
            else if (ms >= 1000)
            {
                s += Math.Truncate(ms / 1000);
                ms %= 1000;
            }

            return $"{h}:{m:00.##}:{s:00.##}.{ms:000.##}";
        }

        /// <summary>
        /// Costs one routing by walking its operations in sequence order and each operation's
        /// default resources. Every resource contributes queue, setup, run and stock time costs. A
        /// report, when given, receives a routing row, operation rows, resource rows and four time
        /// rows per resource, and the operation and routing rows get summed totals.
        /// </summary>
        private IRolledCostsEntry CalulateRountingCost(IItemCostingEntry itemCosting, IBillOfMaterialRouting routing, CalculatorSettings settings, IRolledReport report = null)
        {
            bool calculateReport = report != null;
            CalculatorManager calcManager = _container.GetInstance<CalculatorManager>();

            var result = _container.GetInstance<IRolledCostsEntry>();
            if (routing != null)
            {
                ICostRolledRow routingReportLine = null;
                if (calculateReport)
                {
                    routingReportLine = _container.GetInstance<ICostRolledRow>();
                    routingReportLine.U_LineType = ItemCosting.CostedBomLineType.Routing;
                    routingReportLine.U_RtgCode = routing.U_RtgCode;
                    routingReportLine.U_ItemCode = routing.U_RtgCode;
                    routingReportLine.ItemName = routingNameStore.Get(routing.U_RtgCode);
                    routingReportLine.U_RtgLineNo = routing.U_LineNum.ToString();
                    routingReportLine.U_Guid = Guid.NewGuid().ToString();
                    routingReportLine.U_ParentGuid = itemCosting.BillOfMaterial.Guid;
                    routingReportLine.U_ParentBomCode = itemCosting.BillOfMaterial.Code;
                    routingReportLine.Collapsed = true;
                    report.Rows.Add(routingReportLine);
                }

                result.U_RtgCode = routing.U_RtgCode;

                var resourceCostStore = _container.GetInstance<ResourceCostStore>();
                // Operations are ordered by U_OprSequence so the report lists them in production
                // order.
                var oprs = itemCosting.BillOfMaterial.RoutingOperations.Where(p => p.U_RtgCode == routing.U_RtgCode).OrderBy(p => p.U_OprSequence).ToArray();
                // The quantity-to-batch factor is taken from the bill object reached through the
                // routing's first element.
                var bomObject = (routing.First() as BillOfMaterialRouting).BaseUdo as BillOfMaterial;
                // Report rows scale resource times by quantity per batch, with a zero batch
                // treated as 1. Example: quantity 5, batch 10 gives a factor of 0.5, while the
                // returned cost entry always uses factor 1.
                decimal resourceTimeConvertFactor = ((decimal)bomObject.U_Quantity / (bomObject.U_BatchSize == 0 ? 1 : (decimal)bomObject.U_BatchSize));

                List<ICostRolledRow> routingReportRows = new List<ICostRolledRow>();
                foreach (BillOfMaterialRoutingOperations item in oprs)
                {
                    ICostRolledRow operationReportLine = null;
                    // Operation times are recalculated before any resource on the operation is
                    // costed.
                    item.CalculateOperationTimes();
                    if (calculateReport)
                    {
                        operationReportLine = _container.GetInstance<ICostRolledRow>();
                        operationReportLine.U_LineType = ItemCosting.CostedBomLineType.Operation;
                        operationReportLine.U_ItemCode = item.U_OprCode;
                        operationReportLine.ItemName = operationNameStore.Get(item.U_OprCode);
                        operationReportLine.U_OprCode = item.U_OprCode;
                        operationReportLine.U_OprLineNo = item.U_LineNum.ToString();
                        operationReportLine.U_RtgLineNo = routingReportLine.U_RtgLineNo;
                        operationReportLine.U_RtgCode = item.U_RtgCode;
                        operationReportLine.U_SequenceNo = item.U_OprSequence.ToString();
                        operationReportLine.U_RscTimeQty = 0;
                        operationReportLine.U_Guid = Guid.NewGuid().ToString();
                        operationReportLine.U_ParentGuid = routingReportLine.U_Guid;
                        operationReportLine.U_ParentBomGuid = itemCosting.BillOfMaterial.Guid;
                        operationReportLine.U_ParentBomCode = itemCosting.BillOfMaterial.Code;
                        operationReportLine.Collapsed = true;
                        routingReportRows.Add(operationReportLine);

                        report.Rows.Add(operationReportLine);
                    }

                    List<ICostRolledRow> operationRows = new List<ICostRolledRow>();
                    // Only filled, default ("Y") resources of this routing, routing-operation code
                    // and operation code are costed, so alternative resources add nothing.
                    foreach (BillOfMaterialRoutingOperationResources itemRsc in itemCosting.BillOfMaterial.RoutingOperationResources.Where(p => p.IsRowFilled() && p.U_RtgCode == routing.U_RtgCode && p.U_RtgOprCode == item.U_RtgOprCode && p.U_OprCode == item.U_OprCode && p.U_IsDefault == "Y").ToArray())
                    {
                        // A resource row is created even when no report is built, because the
                        // AddResourceCost calls below are made on it in both cases.
                        var resourceReport = this._container.GetInstance<ICostRolledRow>();
                        var itemCost = resourceCostStore.Get(new ResourceCosingKey(itemRsc.U_RscCode, itemCosting.CostingKey.CostCategory));
                        if (itemCost == null)
                        {
                            // Every costed resource must have costing data for the item's cost
                            // category; a missing one stops the whole roll-up.
                            throw new ResourceCostingNotFoundedException($"Resouce Costs for {itemCosting.CostingKey.CostCategory} Cost category for Resource {itemRsc.U_RscCode} not found in store");
                        }

                        IResourceCostingEntry queueTime = itemCost.Costs[ResourceCostType.QueueTime];

                        //reportLine resource
                        if (calculateReport)
                        {
                            resourceReport.U_RscCode = itemRsc.U_RscCode;
                            resourceReport.RscName = resourceNameStore.Get(resourceReport.U_RscCode);
                            resourceReport.U_OprCode = itemRsc.U_OprCode;
                            resourceReport.U_RscTimeQty = 0;
                            resourceReport.U_LineType = ItemCosting.CostedBomLineType.Resource;
                            resourceReport.U_Guid = Guid.NewGuid().ToString();
                            resourceReport.U_ParentGuid = operationReportLine.U_Guid;
                            resourceReport.U_ParentBomGuid = itemCosting.BillOfMaterial.Guid;
                            resourceReport.U_ParentBomCode = itemCosting.BillOfMaterial.Code;
                            resourceReport.Collapsed = true;
                            report.Rows.Add(resourceReport);
                        }

                        // Each time type is added twice: to the report row with the
                        // quantity-per-batch factor, and to the returned cost entry with factor 1.
                        resourceReport.AddResourceCost(queueTime, itemRsc, resourceTimeConvertFactor);
                        result.AddResourceCost(queueTime, itemRsc, decimal.One);

                        // The queue, setup, run and stock rows of this resource all receive this
                        // same Guid.
                        string qtUniqueGuid = Guid.NewGuid().ToString();
                        if (calculateReport)
                        {
                            var tCost = _container.GetInstance<ICostRolledRow>();

                            decimal time = tCost.GetResourceCost(queueTime, itemRsc, resourceTimeConvertFactor);
                            tCost.SetBasePrice(queueTime);

                            tCost.U_RscCode = itemRsc.U_RscCode;
                            tCost.RscName = resourceNameStore.Get(itemRsc.U_RscCode);
                            tCost.U_OprCode = itemRsc.U_OprCode;
                            tCost.U_RtgCode = itemRsc.U_RtgCode;
                            // The shown time comes from GetResourceCost with the report factor;
                            // the same value feeds both the formatted time and the seconds column.
                            tCost.U_RscTime = GetTimeInFormat(time);
                            tCost.U_RscTimeQty = itemRsc.U_QueueTime;
                            tCost.U_LineType = ItemCosting.CostedBomLineType.ResourceQueueTime;
                            tCost.U_Guid = qtUniqueGuid;
                            tCost.U_ParentGuid = resourceReport.U_Guid;
                            tCost.U_ParentBomGuid = itemCosting.BillOfMaterial.Guid;
                            tCost.U_ParentBomCode = itemCosting.BillOfMaterial.Code;
                            tCost.U_BomItemType = "RS";
                            tCost.U_BomLineNo = itemRsc.U_LineNum.ToString();

                            // Time rows are shown in seconds, matching GetSeconds, which converts
                            // the hour value.
                            tCost.U_InventoryUoM = "s";

                            tCost.U_RscTimeInSec = GetSeconds(time);
                            tCost.U_SequenceNo = operationReportLine.U_SequenceNo;
                            tCost.U_OprLineNo = operationReportLine.U_OprLineNo;
                            tCost.U_RtgLineNo = operationReportLine.U_RtgLineNo;
                            tCost.U_RscTimeRate = itemRsc.U_QueueRate.GetAttributeCodeFromEnum();
                            tCost.U_CostingType = "ML";
                            tCost.U_LineLevel = 1;
                            report.Rows.Add(tCost);
                            operationRows.Add(tCost);
                        }

                        // Setup time follows the same steps as queue time, with its own time
                        // quantity and rate.
                        IResourceCostingEntry setupTime = itemCost.Costs[ResourceCostType.SetupTime];
                        result.AddResourceCost(setupTime, itemRsc, decimal.One);
                        resourceReport.AddResourceCost(setupTime, itemRsc, resourceTimeConvertFactor);

                        if (calculateReport)
                        {
                            var setCost = _container.GetInstance<ICostRolledRow>();
                            decimal time = setCost.GetResourceCost(setupTime, itemRsc, resourceTimeConvertFactor);
                            setCost.SetBasePrice(setupTime);

                            setCost.U_RscCode = itemRsc.U_RscCode;
                            setCost.RscName = resourceNameStore.Get(itemRsc.U_RscCode);
                            setCost.U_OprCode = itemRsc.U_OprCode;
                            setCost.U_RtgCode = itemRsc.U_RtgCode;
                            setCost.U_RscTime = GetTimeInFormat(time);
                            setCost.U_LineType = ItemCosting.CostedBomLineType.ResourceSetupTime;
                            setCost.U_RscTimeQty = itemRsc.U_SetupTime;
                            setCost.U_Guid = qtUniqueGuid;
                            setCost.U_ParentGuid = resourceReport.U_Guid;
                            setCost.U_ParentBomGuid = itemCosting.BillOfMaterial.Guid;
                            setCost.U_ParentBomCode = itemCosting.BillOfMaterial.Code;
                            setCost.U_BomItemType = "RS";
                            setCost.U_BomLineNo = itemRsc.U_LineNum.ToString();

                            setCost.U_InventoryUoM = "s";

                            setCost.U_RscTimeInSec = GetSeconds(time);
                            setCost.U_SequenceNo = operationReportLine.U_SequenceNo;
                            setCost.U_OprLineNo = operationReportLine.U_OprLineNo;
                            setCost.U_RtgLineNo = operationReportLine.U_RtgLineNo;
                            setCost.U_RscTimeRate = itemRsc.U_SetupRate.GetAttributeCodeFromEnum();
                            setCost.U_CostingType = "ML";
                            setCost.U_LineLevel = 1;
                            operationRows.Add(setCost);
                            report.Rows.Add(setCost);
                        }

                        // Run time follows the same steps, using the resource's run time and run
                        // rate.
                        IResourceCostingEntry timeTime = itemCost.Costs[ResourceCostType.RunTime];
                        result.AddResourceCost(timeTime, itemRsc, decimal.One);
                        resourceReport.AddResourceCost(timeTime, itemRsc, resourceTimeConvertFactor);

                        if (calculateReport)
                        {
                            var rtimeCost = _container.GetInstance<ICostRolledRow>();
                            decimal time = rtimeCost.GetResourceCost(timeTime, itemRsc, resourceTimeConvertFactor);
                            rtimeCost.SetBasePrice(timeTime);

                            rtimeCost.U_RscCode = itemRsc.U_RscCode;
                            rtimeCost.RscName = resourceNameStore.Get(itemRsc.U_RscCode);
                            rtimeCost.U_OprCode = itemRsc.U_OprCode;
                            rtimeCost.U_RtgCode = itemRsc.U_RtgCode;
                            rtimeCost.U_RscTime = GetTimeInFormat(time);
                            rtimeCost.U_LineType = ItemCosting.CostedBomLineType.ResourceRunTime;
                            rtimeCost.U_RscTimeQty = itemRsc.U_RunTime;
                            rtimeCost.U_Guid = qtUniqueGuid;
                            rtimeCost.U_ParentGuid = resourceReport.U_Guid;
                            rtimeCost.U_ParentBomGuid = itemCosting.BillOfMaterial.Guid;
                            rtimeCost.U_ParentBomCode = itemCosting.BillOfMaterial.Code;
                            rtimeCost.U_BomItemType = "RS";
                            rtimeCost.U_BomLineNo = itemRsc.U_LineNum.ToString();

                            rtimeCost.U_InventoryUoM = "s";

                            rtimeCost.U_RscTimeInSec = GetSeconds(time);
                            rtimeCost.U_SequenceNo = operationReportLine.U_SequenceNo;
                            rtimeCost.U_OprLineNo = operationReportLine.U_OprLineNo;
                            rtimeCost.U_RtgLineNo = operationReportLine.U_RtgLineNo;
                            rtimeCost.U_RscTimeRate = itemRsc.U_RunRate.GetAttributeCodeFromEnum();
                            rtimeCost.U_CostingType = "ML";
                            rtimeCost.U_LineLevel = 1;
                            operationRows.Add(rtimeCost);
                            report.Rows.Add(rtimeCost);
                        }

                        // Stock time is the last of the four, using the resource's stock time and
                        // stock rate.
                        IResourceCostingEntry stockTime = itemCost.Costs[ResourceCostType.StockTime];
                        result.AddResourceCost(stockTime, itemRsc, decimal.One);
                        resourceReport.AddResourceCost(stockTime, itemRsc, resourceTimeConvertFactor);
                        if (calculateReport)
                        {
                            var stimeCost = _container.GetInstance<ICostRolledRow>();
                            decimal time = stimeCost.GetResourceCost(stockTime, itemRsc, resourceTimeConvertFactor);
                            stimeCost.SetBasePrice(stockTime);

                            stimeCost.U_RscCode = itemRsc.U_RscCode;
                            stimeCost.RscName = resourceNameStore.Get(itemRsc.U_RscCode);
                            stimeCost.U_OprCode = itemRsc.U_OprCode;
                            stimeCost.U_RtgCode = itemRsc.U_RtgCode;
                            stimeCost.U_RscTime = GetTimeInFormat(time);
                            stimeCost.U_LineType = ItemCosting.CostedBomLineType.ResourceStockTime;
                            stimeCost.U_RscTimeQty = itemRsc.U_StockTime;
                            stimeCost.U_Guid = qtUniqueGuid;
                            stimeCost.U_ParentGuid = resourceReport.U_Guid;
                            stimeCost.U_ParentBomGuid = itemCosting.BillOfMaterial.Guid;
                            stimeCost.U_ParentBomCode = itemCosting.BillOfMaterial.Code;
                            stimeCost.U_BomItemType = "RS";
                            stimeCost.U_BomLineNo = itemRsc.U_LineNum.ToString();

                            stimeCost.U_InventoryUoM = "s";

                            stimeCost.U_RscTimeInSec = GetSeconds(time);
                            stimeCost.U_SequenceNo = operationReportLine.U_SequenceNo;
                            stimeCost.U_OprLineNo = operationReportLine.U_OprLineNo;
                            stimeCost.U_RtgLineNo = operationReportLine.U_RtgLineNo;
                            stimeCost.U_RscTimeRate = itemRsc.U_StockRate.GetAttributeCodeFromEnum();
                            stimeCost.U_CostingType = "ML";
                            stimeCost.U_LineLevel = 1;
                            operationRows.Add(stimeCost);
                            report.Rows.Add(stimeCost);
                        }
                    }

                    // The operation row's figures are the sums of its resources' time rows. The
                    // resource rows themselves are not in operationRows, so they are not added
                    // twice.
                    if (calculateReport)
                    {
                        operationReportLine.ATLFixOH = operationRows.Sum(p => p.ATLFixOH);
                        operationReportLine.ATLResources = operationRows.Sum(p => p.ATLResources);
                        operationReportLine.ATLVarOH = operationRows.Sum(p => p.ATLVarOH);
                        operationReportLine.ATLTotal = operationRows.Sum(p => p.ATLTotal);

                        operationReportLine.TCFixOH = operationRows.Sum(p => p.TCFixOH);
                        operationReportLine.TCResources = operationRows.Sum(p => p.TCResources);
                        operationReportLine.TCVarOH = operationRows.Sum(p => p.TCVarOH);
                        operationReportLine.TCTotal = operationRows.Sum(p => p.TCTotal);
                    }
                }

                // The routing row's figures are the sums of its operation rows, which already hold
                // their time-row totals.
                if (calculateReport)
                {
                    routingReportLine.ATLFixOH = routingReportRows.Sum(p => p.ATLFixOH);
                    routingReportLine.ATLResources = routingReportRows.Sum(p => p.ATLResources);
                    routingReportLine.ATLVarOH = routingReportRows.Sum(p => p.ATLVarOH);
                    routingReportLine.ATLTotal = routingReportRows.Sum(p => p.ATLTotal);

                    routingReportLine.TCFixOH = routingReportRows.Sum(p => p.TCFixOH);
                    routingReportLine.TCResources = routingReportRows.Sum(p => p.TCResources);
                    routingReportLine.TCVarOH = routingReportRows.Sum(p => p.TCVarOH);
                    routingReportLine.TCTotal = routingReportRows.Sum(p => p.TCTotal);
                }
            }

            return result;
        }

        /// <summary>
        /// Converts hours to seconds text with up to three decimals in invariant culture. Example:
        /// 0.0005 h gives "1.8", and anything below 0.001 s, such as 0.0000001 h, gives an empty
        /// string.
        /// </summary>
        private string GetSeconds(decimal time)
        {
            decimal t = time * 3600;
            if (t < new decimal(0.001))
            {
                return string.Empty;
            }
            else
            {
                return t.ToString("0.###", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Returns the rows of the first cached report for the item at the requested quantity and
        /// the item's own batch size, or null when that list is empty.
        /// </summary>
        private List<ICostRolledRow> GetReportRows(IItemCostingEntry itemCosting, CalculatorSettings settings)
        {
            var res = _rolledReportStore.Get(itemCosting.ItemKey, settings.QuantityToCalculate, (decimal)itemCosting.BatchSize).FirstOrDefault()?.Rows;
            return res;
        }

        /// <summary>
        /// Picks the cost used for the header from itemCosting.Rolled. It takes the first entry
        /// marked for use whose warehouse is the requested one (or the bill's, when none is
        /// requested) or "ALL", and returns null when none matches, which CalculateCosting turns
        /// into an exception.
        /// </summary>
        private IRolledPrice GetCost(IItemCostingEntry itemCosting, CalculatorSettings settings)
        {
            string whs = settings.WhsCode;
            if (string.IsNullOrEmpty(whs))
            {
                whs = itemCosting.BillOfMaterial.U_WhsCode;
            }

            return itemCosting.Rolled.FirstOrDefault(p => p.U_Use && (p.U_WhsCode == whs || p.U_WhsCode == "ALL"));
        }
    }
}
