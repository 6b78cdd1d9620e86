/*
 * Builds a linked list of per-period aggregations for each item code and revision found in the MRP
 * manager's item paths, then carries stock forward through that list. Aggregate groups each item
 * manager's paths by code and revision. For each period it cuts each path's queue down to the
 * entities dated inside that period, collects the source entities with their document lines and
 * draft headers, and sums supply and demand. RecalculateQuantities then links each period's
 * opening stock to the previous period's closing stock, so it runs only after every period of a
 * list is filled. Each Aggregate call replaces Result.
 */
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.MRP;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    public class AggregationManager
    {
        public AggregationManager()
        {
            // Result starts empty so callers can read it before the first Aggregate call.
            Result = new Dictionary<ItemRev, LinkedList<MRPAggregation>>();
        }
        private MRPManager MrpManager { get; set; }
        /// <summary>
        /// Holds one period's figures for one item revision: Supply and Demand come from Aggregate,
        /// and InStockQty and OutStockQty come from RecalculateQuantities.
        /// </summary>
        [DebuggerDisplay("{Period.From} {Period.To} {Entities.Count} {InStockQty} {OutStockQty} {Supply} {Demand}")]
        public class MRPAggregation
        {
            public MRPAggregation()
            {
                Drafts = new List<IDoc>();
                Entities = new List<IMRPEntity>();
                Documents=new List<IDocLine>();
                Recomendations=new List<IMRPOrderRecomendations>();
            }
            public IItemSettings Item { get; set; }
            public List<IDoc> Drafts { get; set; }
            public MRPPeriod Period { get; set; }
            public List<IDocLine> Documents { get; set; }
            public List<IMRPOrderRecomendations> Recomendations { get; private set; }
            public List<IMRPEntity> Entities { get; set; }
            public decimal Demand { get; internal set; }
            public decimal Supply { get; internal set; }
            public decimal InStockQty { get; set; }
            public decimal OutStockQty { get; set; }
            public decimal InAvailbleQuantity { get; set; }
            public decimal OutAvailbleQuantity { get; set; }
            
        }
        public Dictionary<ItemRev,LinkedList<MRPAggregation>> Result { get; set; }
        public void BuildRecomendations(IScenario scenario, MRPAggregation aggregation)
        {
            
        }
        /// <summary>
        /// Walks the list front to back: the first node opens with startedQty and each later node
        /// opens with its predecessor's closing stock, where closing is opening plus Supply minus
        /// Demand. For example, with startedQty 10, supply 5 and demand 8 give 10 to 7, then supply
        /// 0 and demand 4 give 7 to 3. Negative results are kept as they are, and an empty list
        /// changes nothing.
        /// </summary>
        public void RecalculateQuantities(decimal startedQty,LinkedList<MRPAggregation> lst)
        {
            try
            {
                var n = lst.First;
                while (n != null)
                {
                    n.Value.InStockQty = n.Previous == null ? startedQty : n.Previous.Value.OutStockQty;
                    n.Value.OutStockQty = n.Value.InStockQty + n.Value.Supply - n.Value.Demand;
                    n = n.Next;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        public void Aggregate(MRPManager mRPManager,List<MRPPeriod> periods)
        {
            try
            {
                MrpManager = mRPManager;
                
                 Result = new Dictionary<ItemRev, LinkedList<MRPAggregation>>();
                var configuration = mRPManager.Configuration;
                
                foreach (var item in MrpManager.ItemManagers.Values)
                {
                    // The anonymous-type key compares ItemCode and Revision by value, so all paths
                    // sharing a code and revision feed one list.
                    var grouped = item.Paths.GroupBy(p => new { p.ItemCode, p.Revision });
                    foreach (var itemrev in grouped)
                    {
                        // Result.Add throws if two item managers produce the same code and
                        // revision, because a Dictionary rejects duplicate keys.
                        var key = new ItemRev(itemrev.Key.ItemCode, itemrev.Key.Revision);
                        var linkedlist = new LinkedList<MRPAggregation>();
                        
                        foreach (var period in periods)
                        {
                            var entry = new MRPAggregation();
                            // The group is never empty, so First always finds a path, and its item
                            // settings represent the whole group.
                            entry.Item = item.Paths.First(p => p.ItemCode == itemrev.Key.ItemCode && p.Revision == itemrev.Key.Revision).Item;
                            
                            entry.Period = period;

                            var lists = new List<LinkedList<IMRPEntity>>();
                            foreach (var path in itemrev)
                            {
                                // Each path contributes its own sublist, holding only the queue
                                // entities whose Date lies within the period bounds.
                                lists.Add(path.Queue.BuildSubList(p => p.Date.InclusiveBetween(period.From,period.To)));
                            }
                            var beginningLevel = lists.Where(p => p.Any()).Select(p => p.First).Sum(k => k.Value.InStockQuantity);
                            
                            foreach (var list in lists)
                            {
                                // Only source entities are counted, so other queue entries affect
                                // neither the totals nor the collected documents.
                                foreach (var e in list.Where(p=>p.SourceEntity))
                                {
                                    entry.Entities.Add(e);
                                    foreach (var doc in e.References)
                                    {
                                        var header = doc.Header;
                                        entry.Documents.Add(doc);
                                        // A header is added once for each referencing line, so the
                                        // same draft can appear several times in Drafts.
                                        if (header.Draft)
                                        {
                                            entry.Drafts.Add(header);
                                        }
                                    }
                                }
                            }
                            // Supply sums inbound and Demand sums outbound stock quantities, and
                            // each period's totals use only that period's entities.
                            entry.Supply = entry.Entities.Where(p => p.Direction == Direction.In && p.SourceEntity).Sum(p => p.StockQuantity);
                            entry.Demand = entry.Entities.Where(p => p.Direction == Direction.Out&& p.SourceEntity).Sum(p => p.StockQuantity);
                            linkedlist.AddLast(entry);
                        }
                        // Opening stock is OnHand summed over the paths of this revision group
                        // only, one path for each warehouse.
                        RecalculateQuantities(itemrev.Sum(p => p.Item.OnHand), linkedlist);
                        Result.Add(key, linkedlist);
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }
            
        }
    }
}
