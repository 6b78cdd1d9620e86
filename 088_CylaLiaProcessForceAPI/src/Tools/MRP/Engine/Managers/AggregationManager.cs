/*
 * Builds a per-period stock projection for each item revision held by the MRP manager's item
 * managers. Aggregate groups each item manager's paths by item code and revision. For every
 * period, it collects the source entities dated inside that period into an MRPAggregation and
 * totals their inbound and outbound quantities. RecalculateQuantities then chains the periods so
 * that each period's opening stock equals the previous period's closing stock. The ordered lists
 * are stored in Result, keyed by ItemRev.
 */
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers
{
    public class AggregationManager
    {
        /// <summary>
        /// Totals for one item revision over one period; Aggregate fills Supply and Demand, and
        /// RecalculateQuantities fills the two stock quantities.
        /// </summary>
        [DebuggerDisplay("{Period.From} {Period.To} {Entities.Count} {InStockQty} {OutStockQty} {Supply} {Demand}")]
        public class MRPAggregation
        {
            public MRPAggregation()
            {
                Drafts = new List<IDoc>();
                Entities = new List<IMRPEntity>();
                this.Documents = new List<IDocLine>();
                this.Recomendations = new List<IMRPOrderRecomendations>();
            }

            public CylaLia.ProcessForce.API.Tools.MRP.Obj.IItemSettings Item { get; set; }

            public List<IDoc> Drafts { get; set; }

            public MRPPeriod Period { get; set; }

            public List<IDocLine> Documents { get; set; }

            public List<IMRPOrderRecomendations> Recomendations { get; private set; }

            public List<IMRPEntity> Entities { get; set; }

            public decimal Demand { get; internal set; }

            public decimal Supply { get; internal set; }

            /// <summary>
            /// InStockQty is the stock at the start of the period and OutStockQty is the stock at
            /// its end, both set only after all periods of the list exist.
            /// </summary>
            public decimal InStockQty { get; set; }
            public decimal OutStockQty { get; set; }

            public decimal InAvailbleQuantity
            {
                get;
                set;
            }

            public decimal OutAvailbleQuantity
            {
                get;
                set;
            }
        }

        public AggregationManager()
        {
            // Aggregate replaces this dictionary with a new one, so earlier references keep the
            // previous run's data.
            Result = new Dictionary<ItemRev, LinkedList<MRPAggregation>>();
        }

        private MRPManager MrpManager { get; set; }

        public Dictionary<ItemRev, LinkedList<MRPAggregation>> Result { get; set; }

        [Log]
        public void BuildRecomendations(IScenario scenario, MRPAggregation aggregation)
        {
        }

        [Log]
        public void RecalculateQuantities(decimal startedQty, LinkedList<MRPAggregation> lst)
        {
            // Periods must already be in date order, because each node reads the previous node's
            // closing stock; e.g. startedQty 10, supply 5, demand 8 gives 10 in and 7 out, so the
            // next period opens at 7.
            for (var node = lst.First; node != null; node = node.Next)
            {
                node.Value.InStockQty = node.Previous == null ? startedQty : node.Previous.Value.OutStockQty;
                node.Value.OutStockQty = node.Value.InStockQty + node.Value.Supply - node.Value.Demand;
            }
        }

        [Log(AttributePriority = 300)]
        public void Aggregate(MRPManager mRPManager, List<MRPPeriod> periods)
        {
            this.MrpManager = mRPManager;
            this.Result = new Dictionary<ItemRev, LinkedList<MRPAggregation>>();
            var config = mRPManager.Configuration;

            foreach (var itemManager in MrpManager.ItemManagers.Values)
            {
                // Paths for different warehouses with the same code and revision fall into one
                // group and are merged below.
                var itemGroup = itemManager.Paths.GroupBy(p => new ItemRevisionKey<string, string>(p.ItemCode, p.Revision));
                foreach (var itemrev in itemGroup)
                {
                    var itemRev = new ItemRev(itemrev.Key.ItemCode, itemrev.Key.Revision);

                    // One node per period, in the order the periods list gives.
                    var aggregationList = new LinkedList<MRPAggregation>();
                    // ITERATE PERIODS
                    foreach (var period in periods)
                    {
                        var aggregation = new MRPAggregation();

                        // The group key came from these paths, so First always finds a match; the
                        // settings come from the first matching path only.
                        var item = itemManager.Paths.First(p => p.ItemCode == itemrev.Key.ItemCode && p.Revision == itemrev.Key.Revision).Item;
                        aggregation.Item = item;
                        aggregation.Period = period;

                        var lists = new List<LinkedList<IMRPEntity>>();

                        foreach (var path in itemrev)
                        {
                            // Both period ends are included in the date test.
                            lists.Add(path.Queue.BuildSubList(p => p.Date.InclusiveBetween(period.From, period.To)));
                        }

                        lists.Where(p => p.Any()).Select(p => p.First).Sum(k => k.Value.In_StockQuantity);

                        foreach (var periodDocList in lists)
                        {
                            // Only source entities count; each one also contributes its document
                            // line and, when the header is a draft, that header.
                            foreach (var item1 in periodDocList.Where(p => p.SourceEntity))
                            {
                                aggregation.Entities.Add(item1);
                                var header = item1.Reference.Header;
                                aggregation.Documents.Add(item1.Reference);

                                // A draft header is added once per qualifying line, so a draft
                                // with several lines appears several times.
                                if (header.Draft)
                                {
                                    aggregation.Drafts.Add(header);
                                }
                            }
                        }

                        // Entities with a direction other than In or Out are counted in neither
                        // total.
                        aggregation.Supply = aggregation.Entities.Where(p => p.Direction == Direction.In && p.SourceEntity).Sum(p => p.Quantity);

                        aggregation.Demand = aggregation.Entities.Where(p => p.Direction == Direction.Out && p.SourceEntity).Sum(p => p.Quantity);

                        aggregationList.AddLast(aggregation);
                    }

                    // The opening stock is the on-hand quantity summed over the paths of this
                    // revision only, one path for each warehouse.
                    RecalculateQuantities(itemrev.Sum(p => p.Item.OnHand), aggregationList);

                    // A revision that appears under two item managers would make Add throw on the
                    // duplicate key.
                    Result.Add(itemRev, aggregationList);
                }
            }
        }
    }
}
