/*
 * Turns aggregated MRP shortages into production recommendations.
 * CreateInitialRecomendationWorkingData splits the aggregated supply quantity into order
 * quantities with CalculateQuantityToOrder and picks a warehouse from scenario and item settings.
 * It then builds one recommendation argument per quantity, each carrying its share of demand
 * links, rule-calculated dates and the earliest demand date as due date. PostCreation later
 * recalculates lead time and dates for prepared recommendations whose supply line belongs to a
 * different item. Arguments, the lead time rule and the MRP manager are all resolved from the
 * injected container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using CylaLia.ProcessForce.API.Tools.MRP.Utils;
using StructureMap;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Stategy
{
    public class ProductionCreationStrategy : RecomendationGeneratorStrategy<ProductionRecomendationArg>
    {
        /// <summary>
        /// Resolves the lead time rule, each recommendation argument and the MRP manager.
        /// </summary>
        private IContainer _container;
        /// <summary>
        /// Supplies the flag that decides whether an item's default warehouse is used.
        /// </summary>
        private IScenario _scenario;

        /// <summary>
        /// Stamped as RecomendationType on every recommendation this strategy creates.
        /// </summary>
        public const string OutputType = "CT_PF_ManufacOrd";

        public ProductionCreationStrategy(IContainer container, IScenario scenario)
        {
            _container = container;
            _scenario = scenario;
        }

        /// <summary>
        /// Returns null when nothing is missing, otherwise the order quantities to create; zero for
        /// max or multiple means no limit. Example: missing 250, min 20, max 100, multiple 30 gives
        /// 100, 100 and a remainder of 50 rounded up to 60.
        /// </summary>
        [Log()]
        public IEnumerable<decimal> CalculateQuantityToOrder(decimal missingQty, decimal minOrderQty, decimal maxOrderQty, decimal orderMultiple)
        {
            if (missingQty <= decimal.Zero)
                return null;

            // Small shortages order the minimum, rounded up to the multiple: min 20, multiple 15
            // gives 20 + 15 - 5 = 30.
            if (missingQty <= minOrderQty)
            {
                if (orderMultiple == decimal.Zero)
                    return new List<decimal>() { minOrderQty };
                else
                {
                    if (minOrderQty % orderMultiple > decimal.Zero)
                        return new List<decimal>() { minOrderQty + orderMultiple - (minOrderQty % orderMultiple) };
                    else
                        return new List<decimal>() { minOrderQty };
                }
            }

            // With no maximum and no multiple the shortage is ordered as is.
            if (maxOrderQty == decimal.Zero && orderMultiple == decimal.Zero)
                return new List<decimal>() { missingQty };

            // No maximum: one order, rounded up to the multiple, e.g. 43 with multiple 10 becomes
            // 50.
            if (maxOrderQty == decimal.Zero)
            {
                if (missingQty % orderMultiple > decimal.Zero)
                    missingQty += orderMultiple - (missingQty % orderMultiple);

                return new List<decimal>() { missingQty };
            }

            decimal qty = missingQty;
            var qties = new List<decimal>();
            // Peels off full maximum-sized orders until less than one maximum remains.
            for (; qty >= maxOrderQty; qty -= maxOrderQty)
            {
                qties.Add(maxOrderQty);
            }

            // An exact multiple of the maximum needs no remainder order.
            if (qty == decimal.Zero)
                return qties;

            // The remainder is raised to the minimum and then rounded up, so it can end above the
            // maximum.
            if (qty < minOrderQty)
                qty = minOrderQty;

            if (orderMultiple != decimal.Zero && qty % orderMultiple > decimal.Zero)
                qty += orderMultiple - (qty % orderMultiple);


            qties.Add(qty);

            return qties;
        }

        /// <summary>
        /// Earliest original demand date among the links; Enumerable.Min throws when Links is
        /// empty.
        /// </summary>
        private DateTime GetDueDueDateFromLinks(SupplyAggregation item)
        {           
            return item.Links.Min(k => k.OriginalDemandDate);
        }
        
        [LogAttribute()]
        public override RecomendationWorkingData<ProductionRecomendationArg> CreateInitialRecomendationWorkingData(SupplyAggregation item, List<SupplyAggregation> Whole_rundata)
        {
            SupplyAggregation curennt = item;

            var rule = _container.GetInstance<IInternalLeadTimeRule<ProductionRecomendationArg>>();

            IItemSettings itemSetting = curennt.Path.Item;
            var itemManager = curennt.Path.ItemManager;

            var quantities = CalculateQuantityToOrder(curennt.AggrSupply, (decimal)itemSetting.Minimum, (decimal)itemSetting.Maximum, (decimal)itemSetting.OrderMultiple);

            RecomendationWorkingData<ProductionRecomendationArg> data = new RecomendationWorkingData<ProductionRecomendationArg>();

            data = new RecomendationWorkingData<ProductionRecomendationArg>();
            data.InputDta = curennt;
            // Only links without a FromWhs are shared out among the recommendations.
            var lnkManager = new LinkSelector(curennt.Links.Where(p => string.IsNullOrEmpty(p.FromWhs)));

            var dueDate = GetDueDueDateFromLinks(curennt);
            string whs = string.Empty;
            // Buy items use their default warehouse, falling back to the path warehouse, only when
            // the scenario flag is Yes.
            if(_scenario.U_RcmDefWhse== YesNoType.Yes && curennt.Path.Item.Type==MRPType.Buy)
            {
                whs = string.IsNullOrEmpty(curennt.Path.Item.DfltWhsCode) ? curennt.Path.WhsCode : curennt.Path.Item.DfltWhsCode;
            }
            else
            {
                whs = curennt.Path.WhsCode;
            }
            // When there is no shortage, PreparedDecomendationData is left unset.
            if (quantities != null)
            {
                data.PreparedDecomendationData = quantities.Select(qty =>
                {
                    var prodRecomendation = _container.GetInstance<ProductionRecomendationArg>();                    
                    prodRecomendation.ItemCode = itemSetting.ItemCode;
                    prodRecomendation.Revision = itemSetting.Revision;
                    prodRecomendation.Links = lnkManager.GetLinks(qty).ToList();
                    prodRecomendation.Quantity = qty;
                    prodRecomendation.WhsCode = whs;
                    prodRecomendation.RecomendationType = OutputType;
                    rule.CalculateRecommendationDates(curennt.Path,prodRecomendation);
                    // Set after the rule runs, so whatever the rule put in DueDate is replaced by
                    // the earliest demand date.
                    prodRecomendation.DueDate = dueDate;
                    return prodRecomendation;
                }).ToList();
            }

            return data;
        }
        /// <summary>
        /// No post-processing is done across all prepared data.
        /// </summary>
        [LogAttribute()]
        public override void PostCreateAlll(List<RecomendationWorkingData<ProductionRecomendationArg>> preparedRecomendationSchema)
        {

        }
        [LogAttribute()]
        public override void PostCreation(RecomendationWorkingData<ProductionRecomendationArg> prepared)
        {
            var lis = prepared;
            lis.PreparedDecomendationData.ForEach(p =>
            {
                // Recommendations whose supply line is the same item keep the dates set at
                // creation.
                if (p.ItemCode != p.SupplyLine.ItemCode)
                {
                    var manager = _container.GetInstance<MRPManager>().GetItemManager(p.SupplyLine.ItemCode);
                    // Without an item manager the existing lead time is kept, but dates are still
                    // recalculated.
                    if(manager!=null)
                    {
                        p.LeadTime=manager.GetLeadTimeBasedOnRevisionOrItem(p.SupplyLine);
                    }

                    p.CalculateDates(lis.InputDta.Path, false);
                    // The callback is optional and is skipped when unset.
                    p.UpdateDatesInRecomendation?.Invoke(p);
                }
            });
        }
    } 
}
