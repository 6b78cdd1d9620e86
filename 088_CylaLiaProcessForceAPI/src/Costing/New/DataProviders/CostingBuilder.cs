/*
 * Builds one costing entry per item and cost category from stores that were filled beforehand, and
 * writes each entry into an output store. BuildCosing walks every key of the raw cost store. For
 * each key, BuildItemCostStructure joins that item's cost lines, bill of material and
 * co-product/scrap lines, then creates an entry from the container for each configured cost
 * category that has cost lines. When the roll-up parameters carry an item costing document whose
 * costing key matches an entry, that document's values overwrite the entry's co-product, scrap and
 * cost lines before the entry is stored.
 */
using System;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Costing.New.DataProviders
{
    public class CostingBuilder
    {

        private readonly StructureMap.IContainer _container;
        private readonly Stores.CostEntityStore _rawCostStore;
        private readonly Stores.BillOfMaterialStore _bomStore;
        /// <summary>
        /// Receives the finished entries, keyed by the costing key taken from each category's first
        /// cost line.
        /// </summary>
        private readonly Stores.ItemCostingStore _OutputStore;
        private readonly RollUpParameters _rollUpParameters;
        private readonly Stores.CPScrapEntityStore _cpScStore;

        public CostingBuilder(StructureMap.IContainer container,
                              Stores.BillOfMaterialStore billOfMaterialStore,
                              Stores.CostEntityStore costEntityStore,
                              RollUpParameters parameter,
                              Stores.ItemCostingStore outputStore,
                              Stores.CPScrapEntityStore cpscStore)
        {
            _container = container;
            _rawCostStore = costEntityStore;
            _bomStore = billOfMaterialStore;
            _rollUpParameters = parameter;
            _OutputStore = outputStore;
            _cpScStore = cpscStore;
        }

        /// <summary>
        /// Time taken by the last successful BuildCosing run; it is not updated when a run throws
        /// before the stopwatch stops.
        /// </summary>
        public TimeSpan BuildTime { get; private set; }
        public global::CylaLia.Core.Exceptions.Result BuildCosing()
        {
            try
            {
                var sw = System.Diagnostics.Stopwatch.StartNew();

                // Items are processed one after another; each key yields zero or more entries, one
                // for each cost category it has lines in.
                foreach (var costKey in _rawCostStore.GetKeys())
                    BuildItemCostStructure(costKey);

                sw.Stop();
                BuildTime = sw.Elapsed;
                return global::CylaLia.Core.Exceptions.Result.OK;
                
            }
            catch (Exception)
            {
                throw;
            }
        }


        private void BuildItemCostStructure(ItemKey item)
        {
            // bom and cpsc may be null and are checked below, but itemCost is enumerated without a
            // check, so the cost store must return a sequence for every key it lists.
            var itemCost = _rawCostStore.Get(item);
            var bom = _bomStore.Get(item);
            var cpsc = _cpScStore.Get(item); 

            foreach (var costCategory in _rollUpParameters.CostCategories)
            {
                // This is a deferred query, so Any, each FirstOrDefault and the loop below all
                // filter the item's cost lines again.
                var itemCostCategory = itemCost.Where(p => p.CostingCategoryCode == costCategory);
                // A category with no cost lines for this item produces no entry.
                if (!itemCostCategory.Any())
                    continue;

                var itemCosting = _container.GetInstance<IItemCostingEntry>();


                itemCosting.ItemKey = item;
                // Code, recalculation flag and costing key all come from the first matching cost
                // line; Any above guarantees such a line exists.
                itemCosting.Code = itemCostCategory.FirstOrDefault().Code;
                itemCosting.HasToBeCalculated = itemCostCategory.FirstOrDefault().HasToBeUpdated;
                itemCosting.CostingKey = itemCostCategory.FirstOrDefault().CostKey;

                itemCosting.BillOfMaterial = bom;
                if (cpsc != null)
                    itemCosting.Coproducts = cpsc.Where(p => p.CostingCategoryCode == costCategory).ToList();
                if (bom != null)
                    itemCosting.BatchSize = bom.U_BatchSize;

                foreach (var cost in itemCostCategory)
                    itemCosting.Costs.Set(cost.U_WhsCode, cost);
                // The override applies only to the entry whose costing key equals the document's
                // costing key; co-products and scraps are updated first, then the cost lines.
                if ((_rollUpParameters.ItemCostingUdo != null) && (itemCosting.CostingKey.Equals(_rollUpParameters.ItemCostingUdo.GetCostingKey())))
                {
                    UpdateCoproductsAndScrapsFromTempUdo(itemCosting, _rollUpParameters.ItemCostingUdo);
                    UpdateCostsFromTempUdo(itemCosting, _rollUpParameters.ItemCostingUdo);
                }


                _OutputStore.Set(itemCosting.CostingKey, itemCosting);
            }
        }


        /// <summary>
        /// Matches each co-product/scrap line to a document line by U_LineNum. A line typed as
        /// co-product takes its values from the document's co-product with that number. Any other
        /// line, or a co-product with no match there, is looked up among the document's scrap
        /// lines, and a line found in neither keeps its values. For type "PL" with a non-empty
        /// price list, the item cost is read again from that price list instead of copied; with an
        /// empty price list it is left unchanged.
        /// </summary>
        private void UpdateCoproductsAndScrapsFromTempUdo(IItemCostingEntry itemCosting, Documents.Costing.ItemCosting.IItemCosting itemCostingUdo)
        {
            foreach (var item in itemCosting.Coproducts)
            {
                if (item.DataType == CPSCType.Coproduct
                    && itemCostingUdo.Coproducts.Any(p => p.U_LineNum == item.U_LineNum))
                {
                    // First runs after Any succeeded, so a match exists; if several lines share
                    // the number, the first one wins.
                    var tempUdoCp = itemCostingUdo.Coproducts.First(p => p.U_LineNum == item.U_LineNum);

                    item.U_Use = tempUdoCp.U_Use;
                    item.U_WhsCode = tempUdoCp.U_WhsCode;
                    item.U_SequenceNo = tempUdoCp.U_SequenceNo;
                    item.U_ItemCode = tempUdoCp.U_ItemCode;
                    item.U_Type = tempUdoCp.U_Type;
                    item.U_PriceList = tempUdoCp.U_PriceList;
                    item.U_WhenZero = (decimal)tempUdoCp.U_WhenZero;
                    if (item.U_Type == "PL")
                    {
                        if(!String.IsNullOrEmpty(item.U_PriceList)) {
                            item.U_ItemCost = (decimal)CylaLia.Core.DI.Tools.ItemUtils.GetPriceFormPriceList(itemCostingUdo.Token, item.U_ItemCode, item.U_PriceList);
                        }
                    }
                    else
                    {
                        item.U_ItemCost = (decimal)tempUdoCp.U_ItemCost;
                    }
                    item.U_ItemCostPrct = (decimal)tempUdoCp.U_ItemCostPrct;
                    item.U_ItemCostPrctValue = (decimal)tempUdoCp.U_ItemCostPrctValue;
                    item.U_RscCost = (decimal)tempUdoCp.U_RscCost;
                    item.U_RscCostPrct = (decimal)tempUdoCp.U_RscCostPrct;
                    item.U_RscCostPrctValue = (decimal)tempUdoCp.U_RscCostPrctValue;
                    item.U_FixOH = (decimal)tempUdoCp.U_FixOH;
                    item.U_FixOHPrct = (decimal)tempUdoCp.U_FixOHPrct;
                    item.U_FixOHPrctValue = (decimal)tempUdoCp.U_FixOHPrctValue;
                    item.U_VarOH = (decimal)tempUdoCp.U_VarOH;
                    item.U_VarOHPrct = (decimal)tempUdoCp.U_VarOHPrct;
                    item.U_VarOHPrctValue = (decimal)tempUdoCp.U_VarOHPrctValue;
                    item.U_Remarks = tempUdoCp.U_Remarks;
                }
                else if (itemCostingUdo.Scrap.Any(p => p.U_LineNum == item.U_LineNum))
                {
                    // This branch is also reached by co-product lines that had no co-product match
                    // in the document.
                    var tempUdoSc = itemCostingUdo.Scrap.First(p => p.U_LineNum == item.U_LineNum);
                    item.U_Use = tempUdoSc.U_Use;
                    item.U_WhsCode = tempUdoSc.U_WhsCode;
                    item.U_SequenceNo = tempUdoSc.U_SequenceNo;
                    item.U_ItemCode = tempUdoSc.U_ItemCode;
                    item.U_Type = tempUdoSc.U_Type;
                    item.U_PriceList = tempUdoSc.U_PriceList;
                    item.U_WhenZero = (decimal)tempUdoSc.U_WhenZero;
                    if (item.U_Type == "PL")
                    {
                        if (!String.IsNullOrEmpty(item.U_PriceList))
                        {
                            item.U_ItemCost = (decimal)CylaLia.Core.DI.Tools.ItemUtils.GetPriceFormPriceList(itemCostingUdo.Token, item.U_ItemCode, item.U_PriceList);
                        }
                    }
                    else
                    {
                        item.U_ItemCost = (decimal)tempUdoSc.U_ItemCost;
                    }
                    item.U_ItemCostPrct = (decimal)tempUdoSc.U_ItemCostPrct;
                    item.U_ItemCostPrctValue = (decimal)tempUdoSc.U_ItemCostPrctValue;
                    item.U_RscCost = (decimal)tempUdoSc.U_RscCost;
                    item.U_RscCostPrct = (decimal)tempUdoSc.U_RscCostPrct;
                    item.U_RscCostPrctValue = (decimal)tempUdoSc.U_RscCostPrctValue;
                    item.U_FixOH = (decimal)tempUdoSc.U_FixOH;
                    item.U_FixOHPrct = (decimal)tempUdoSc.U_FixOHPrct;
                    item.U_FixOHPrctValue = (decimal)tempUdoSc.U_FixOHPrctValue;
                    item.U_VarOH = (decimal)tempUdoSc.U_VarOH;
                    item.U_VarOHPrct = (decimal)tempUdoSc.U_VarOHPrct;
                    item.U_VarOHPrctValue = (decimal)tempUdoSc.U_VarOHPrctValue;
                    item.U_Remarks = tempUdoSc.U_Remarks;
                }

            }
        }


        /// <summary>
        /// Matches each cost line to a document costing detail by U_LineNum and leaves unmatched
        /// lines as they are. For a matched line it copies type, use, warehouse, price list,
        /// overhead figures and remarks. Item cost and total are copied only when the new type is
        /// neither "AC" nor "AN"; for those two types ReplaceItemCostWithCalcPrice is called
        /// instead. SetAllCosts runs last on every matched line, once all fields are in place.
        /// </summary>
        private void UpdateCostsFromTempUdo(IItemCostingEntry itemCosting, Documents.Costing.ItemCosting.IItemCosting itemCostingUdo)
        {
            foreach (var item in itemCosting.Costs)
            {
                if (itemCostingUdo.CostingDetails.Any(p => p.U_LineNum == item.Value.U_LineNum))
                {
                    var tempUdo = itemCostingUdo.CostingDetails.First(p => p.U_LineNum == item.Value.U_LineNum);
                    bool isItemCostSet = false;
                    // The type is copied before the check below, so the document's type, not the
                    // entry's old type, decides whether item cost and total are copied.
                    item.Value.U_Type = tempUdo.U_Type;
                    if((item.Value.U_Type != "AC") && (item.Value.U_Type != "AN"))
                    {
                        item.Value.U_ItemCost = (decimal)tempUdo.U_ItemCost;
                        item.Value.U_Total = (decimal)tempUdo.U_Total;
                        isItemCostSet = true;
                    }
                    item.Value.U_Use = tempUdo.U_Use;
                    item.Value.U_WhsCode = tempUdo.U_WhsCode;
                    item.Value.U_PriceList = tempUdo.U_PriceList;
                    item.Value.U_WhenZero = (decimal)tempUdo.U_WhenZero;
                    
                    item.Value.U_FixOH = (decimal)tempUdo.U_FixOH;
                    item.Value.U_FixOHPrct = (decimal)tempUdo.U_FixOHPrct;
                    item.Value.U_FixOHPrctCost = (decimal)tempUdo.U_FixOHPrctCost;
                    item.Value.U_FixOHOther = (decimal)tempUdo.U_FixOHOther;
                    item.Value.U_FixOHSubTotal = (decimal)tempUdo.U_FixOHSubTotal;
                    item.Value.U_VarOH = (decimal)tempUdo.U_VarOH;
                    item.Value.U_VarOHPrct = (decimal)tempUdo.U_VarOHPrct;
                    item.Value.U_VarOHPrctCost = (decimal)tempUdo.U_VarOHPrctCost;
                    item.Value.U_VarOHOther = (decimal)tempUdo.U_VarOHOther;
                    item.Value.U_VarOHSubTotal = (decimal)tempUdo.U_VarOHSubTotal;
                    item.Value.U_Remarks = tempUdo.U_Remarks;

                    // Runs only for "AC" and "AN" lines, after the overhead fields have already
                    // been copied.
                    if (!isItemCostSet)
                    {
                        item.Value.ReplaceItemCostWithCalcPrice();
                    }
                    item.Value.SetAllCosts();
                    
                }
            }
        }

    }

}
