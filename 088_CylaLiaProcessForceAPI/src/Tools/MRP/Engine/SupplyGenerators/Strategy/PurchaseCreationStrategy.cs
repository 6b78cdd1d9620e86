/*
 * Turns one aggregated shortage into purchase recommendations. It picks a vendor code and splits
 * the missing quantity into order lines using the item's minimum, maximum and order multiple. It
 * then picks a warehouse and, for each line, fills a PurchaseRecomendationArg taken from the
 * StructureMap container before the lead-time rule sets its dates. The scenario decides the
 * recommendation type and whether the item's default warehouse is used; the two post-creation
 * hooks do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using CylaLia.ProcessForce.API.Tools.MRP.Utils;
using StructureMap;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy
{
    public class PurchaseCreationStrategy : RecomendationGeneratorStrategy<PurchaseRecomendationArg>
    {
        private IContainer _container;
        private IScenario _scenario;
        /// <summary>
        /// The result depends only on the scenario's U_RcmPO flag: "22" when it is Yes,
        /// "1470000113" for any other value.
        /// </summary>
        private string GetOuptputType()
        {
            if (_scenario.U_RcmPO != YesNoType.Yes)
                return "1470000113";
            return "22";

        }
        public PurchaseCreationStrategy(IContainer container, IScenario scenario)
        {
            _container = container;
            _scenario = scenario;
        }
        /// <summary>
        /// Takes the earliest OriginalDemandDate over all links; Enumerable.Min throws
        /// InvalidOperationException when Links is empty.
        /// </summary>
        private DateTime GetDueDueDateFromLinks(SupplyAggregation item)
        {
            return item.Links.Min(k => k.OriginalDemandDate);
        }
        public override RecomendationWorkingData<PurchaseRecomendationArg> CreateInitialRecomendationWorkingData(SupplyAggregation item, List<SupplyAggregation> Whole_rundata)
        {
            try
            {
                var path = item;
                var ruleLeadTime = _container.GetInstance<IInternalLeadTimeRule<PurchaseRecomendationArg>>();
                var supplyGenerator = _container.GetInstance<SupplyGenerator>();
                var itemMD = path.Path.Item;
                var itemManager = path.Path.ItemManager;
                var cardCode = itemMD.CardCode;
                // Vendor lookup order: the item's own CardCode, then the first preferred-vendor
                // row that has a vendor code and is marked default, then the supplier with the
                // lowest key.
                if (string.IsNullOrEmpty(cardCode) && itemManager.PrefferedVendor != null)
                {
                    if (itemManager.PrefferedVendor.Rows.Any(p => !string.IsNullOrEmpty(p.U_VendorCode) && p.U_IsDefault == YesNoType.Yes))
                        cardCode = itemManager.PrefferedVendor?.Rows.FirstOrDefault(p => !string.IsNullOrEmpty(p.U_VendorCode) && p.U_IsDefault == YesNoType.Yes)?.U_VendorCode;

                }
                if (string.IsNullOrEmpty(cardCode))
                {
                    if (supplyGenerator.Supplyers != null && supplyGenerator.Supplyers.Any())
                    {
                        // Ordering by key makes the fallback supplier the same on every run,
                        // whatever the dictionary's enumeration order.
                        var firstSupplyer = supplyGenerator.Supplyers.OrderBy(p => p.Key).First();
                        cardCode = firstSupplyer.Value.CardCode;
                    }
                    else
                        cardCode = itemMD.CardCode;
                }

                // The item's limits are converted to decimal so the quantity arithmetic and the %
                // checks run in decimal.
                var calculatedQuantities = this.CalculateQuantityToOrder(item.AggrSupply, (decimal)itemMD.Minimum,
                    (decimal)itemMD.Maximum,
                    (decimal)itemMD.OrderMultiple);
                RecomendationWorkingData<PurchaseRecomendationArg> recomendation = new RecomendationWorkingData<PurchaseRecomendationArg>();
                // Only links with no source warehouse are handed out to the order lines; the due
                // date below still looks at every link.
                LinkSelector linkSelector = new LinkSelector(item.Links.Where(p => string.IsNullOrEmpty(p.FromWhs)));
                var dueDate = this.GetDueDueDateFromLinks(item);
                string whsCode = string.Empty;
                // The item's default warehouse is used only when the scenario flag is Yes, the
                // item has one, and the scenario lists that warehouse with U_Supply set to Yes;
                // otherwise the path's warehouse is used.
                if (_scenario.U_RcmDefWhse == YesNoType.Yes && !string.IsNullOrEmpty(item.Path.Item.DfltWhsCode) && _scenario.Warehouses.Any(p => p.U_WhsCode == item.Path.Item.DfltWhsCode && p.U_Supply == YesNoType.Yes)) {
                    whsCode = item.Path.Item.DfltWhsCode;
                }
                    else
                {
                    whsCode = item.Path.WhsCode;
                }
                // CalculateQuantityToOrder returns null when nothing is missing, so the working
                // data is returned with no prepared entries.
                if(calculatedQuantities != null)
                foreach (var qty in calculatedQuantities)
                {
                    var prepared = _container.GetInstance<PurchaseRecomendationArg>();
                    prepared.CardCode = cardCode;
                    prepared.DueDate = dueDate;
                    prepared.Revision = itemMD.Revision;
                    prepared.ItemCode = itemMD.ItemCode;
                    prepared.Links = linkSelector.GetLinks(qty).ToList();
                    prepared.Quantity = qty;
                    prepared.WhsCode = whsCode;
                    prepared.RecomendationType = this.GetOuptputType();
                    // Runs after every field is set because the rule receives the filled argument
                    // together with the item's path.
                    ruleLeadTime.CalculateRecommendationDates(item.Path, prepared);
                    recomendation.PreparedDecomendationData.Add(prepared);
                }
                return recomendation;

            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void PostCreateAlll(List<RecomendationWorkingData<PurchaseRecomendationArg>> preparedRecomendationSchema)
        {
        }

        public override void PostCreation(RecomendationWorkingData<PurchaseRecomendationArg> prepared)
        {
        }

        /// <summary>
        /// Examples: missing 4 with min 10 and multiple 4 gives 10 % 4 = 2, so 10 + 4 - 2 = [12].
        /// Missing 7 with max 0 and multiple 5 gives [10]. Missing 25 with max 10, min 3 and
        /// multiple 4 gives [10, 10, 8]: 5 is left over and rounded up to 8.
        /// </summary>
        public IEnumerable<decimal> CalculateQuantityToOrder(decimal missingQty, decimal minOrderQty, decimal maxOrderQty, decimal orderMultiple)
        {
            try
            {
                if (missingQty <= decimal.Zero)
                    return null;

                if (missingQty <= minOrderQty)
                {
                    if (orderMultiple == decimal.Zero)
                        return new decimal[] { minOrderQty };
                    else
                    {
                        if (minOrderQty % orderMultiple > decimal.Zero)
                            return new decimal[] { minOrderQty + orderMultiple - (minOrderQty % orderMultiple) };
                        else
                            return new decimal[] { minOrderQty };
                    }
                }

                if (maxOrderQty == decimal.Zero && orderMultiple == decimal.Zero)
                    return new decimal[] { missingQty };
                else if (maxOrderQty == decimal.Zero)
                {
                    // The multiple is non-zero here because the case where both max and multiple
                    // are zero returned just above.
                    if (missingQty % orderMultiple > decimal.Zero)
                        missingQty = missingQty + (orderMultiple - (missingQty % orderMultiple));

                    return new decimal[] { missingQty };
                }


                decimal qtyToOrder = missingQty;
                List<decimal> list = new List<decimal>();

                // Splits off whole orders of the maximum size; it is reached only when max is
                // non-zero, since a zero max returned earlier.
                while (qtyToOrder >= maxOrderQty)
                {
                    list.Add(maxOrderQty);
                    qtyToOrder -= maxOrderQty;
                }

                // A shortage that is an exact multiple of the maximum returns only full-size
                // lines, with no remainder line.
                if (qtyToOrder == decimal.Zero)
                    return list;
                // The remainder is raised to the minimum and then rounded up to the multiple, so
                // the last line can exceed what is actually missing.
                if (qtyToOrder < minOrderQty)
                    qtyToOrder = minOrderQty;
                if (orderMultiple != decimal.Zero && qtyToOrder % orderMultiple > decimal.Zero)
                    qtyToOrder += orderMultiple - (qtyToOrder % orderMultiple);

                list.Add(qtyToOrder);
                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
