/*
 * Turns a supply aggregation's links into stock-transfer recommendations that move stock from each
 * link's source warehouse into the aggregation path's warehouse. Links without a source warehouse
 * are ignored. The remaining links are bucketed by source warehouse and due date. A due date
 * earlier than the scenario execution date is raised to that date. Each bucket yields one
 * recommendation holding the bucket's summed quantity, with dates then passed through the internal
 * lead-time rule resolved from the container. Neither post-creation hook changes the prepared
 * data.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using CylaLia.ProcessForce.API.Tools.MRP.Utils;
using PostSharp.Patterns.Diagnostics;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy
{
    public class StockTransferCreationStrategy : RecomendationGeneratorStrategy<StockTransferRecomendationArg>
    {
        private IContainer _container;
        private IScenario _scenario;

        /// <summary>
        /// Every recommendation built here gets this same fixed type string.
        /// </summary>
        private string GetOuptputType()
        {
            string DocType = "1250000001";
            return DocType;

        }

        public StockTransferCreationStrategy(IContainer container, IScenario scenario)
        {
            _container = container;
            _scenario = scenario;
        }

        /// <summary>
        /// Returns the link's demand date unless it lies before the execution date. For example, a
        /// demand two days before execution is moved to the execution date, so no transfer is due
        /// in the past.
        /// </summary>
        private DateTime GetDueDueDateFromLink(SupplyAggregation item, ILink link)
        {
            var executionDate = item.Path.Manager.ScenarioData.ExecutionDateTime.Date;
            if (link.OriginalDemandDate < executionDate.Date)
                return executionDate.Date;
            return link.OriginalDemandDate;
        }

        public override RecomendationWorkingData<StockTransferRecomendationArg> CreateInitialRecomendationWorkingData(SupplyAggregation item, List<SupplyAggregation> Whole_rundata)
        {
            var initialWD = new RecomendationWorkingData<StockTransferRecomendationArg>();

            // With null or no links the returned working data has an empty prepared list.
            if (item.Links == null || item.Links.Count() == 0)
                return initialWD;
            var leadTimeRule = _container.GetInstance<IInternalLeadTimeRule<StockTransferRecomendationArg>>();

            var itemSettings = item.Path.Item as IItemSettings;
            var itemManager = item.Path.ItemManager;
            var linkSelector = new LinkSelector(item.Links.Where(p => !string.IsNullOrEmpty(p.FromWhs)));

            string location = item.Path.WhsCode;

            var averageLinks = new Dictionary<LinkAggrElem, List<ILink>>();

            #region tralala agregacja linków

            // Grouping compares source warehouse codes case-sensitively, but the bucket lookup
            // below ignores case. So two codes differing only in case share a bucket whose key
            // keeps the casing seen first.
            foreach (var linksGroup in item.Links?.Where(p => !string.IsNullOrEmpty(p.FromWhs)).GroupBy(p => p.FromWhs))
            {
                foreach (var singleLink in item.Links.Where(p => p.FromWhs == linksGroup.Key))
                {
                    var dueDate = GetDueDueDateFromLink(item, singleLink);
                    // The bucket is found by scanning entries because the key class has no value
                    // equality. A new key object would never match an existing key through the
                    // dictionary itself.
                    if (averageLinks.Any(p => p.Key.Date == dueDate && p.Key.WhsCode.Equals(linksGroup.Key, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        var linkCollection = averageLinks.First(p => p.Key.Date == dueDate && p.Key.WhsCode.Equals(linksGroup.Key, StringComparison.InvariantCultureIgnoreCase));
                        linkCollection.Value.Add(singleLink);
                    }
                    else
                        averageLinks.Add(new LinkAggrElem() { Date = dueDate, WhsCode = linksGroup.Key }, new List<ILink>()
                        { singleLink
                        });
                }
            }

            foreach (var elem in averageLinks)
            {
                var avarageArg = _container.GetInstance<StockTransferRecomendationArg>();
                avarageArg.StartDate = elem.Key.Date;
                avarageArg.DueDate = elem.Key.Date;
                avarageArg.Revision = itemSettings.Revision;
                avarageArg.ItemCode = itemSettings.ItemCode;
                avarageArg.Links = elem.Value;
                // Start and due dates are both set to the bucket date first. Quantity is the total
                // of all demand links merged into the bucket.
                avarageArg.Quantity = elem.Value.Sum(p => p.Quantity);
                avarageArg.WhsCode = elem.Key.WhsCode;
                avarageArg.ToWhsCode = location;
                avarageArg.RecomendationType = GetOuptputType();
                // The lead-time rule runs last, so it can adjust the dates set above for this item
                // path.
                leadTimeRule.CalculateRecommendationDates(item.Path, avarageArg);                
                initialWD.PreparedDecomendationData.Add(avarageArg);
            }

            #endregion      
            return initialWD;
        }

        /// <summary>
        /// Leaves the full set of prepared recommendations unchanged.
        /// </summary>
        public override void PostCreateAlll(List<RecomendationWorkingData<StockTransferRecomendationArg>> preparedRecomendationSchema)
        {
        }

        /// <summary>
        /// Leaves each single prepared recommendation unchanged.
        /// </summary>
        public override void PostCreation(RecomendationWorkingData<StockTransferRecomendationArg> prepared)
        {
            
        }
    }
}
