/*
 * Recalculates the quantities of a manufacturing order wizard's sub-orders and recommendation
 * trees when a source quantity changes, and pushes scheduling values from a parent order down to
 * its sub-orders. For a recalculation, the source's BOM is expanded into order trees twice, once
 * at the source's selected inventory quantity and once at the new quantity. The differences per
 * item, revision and warehouse are then spread over the matching recommendation nodes.
 * _ApplyRecalculatedQtyToNodes does this spreading for both the recalculation path and the
 * recommendation path, and it can also record which source nodes each node consumes. Min/max order
 * quantities must be loaded onto the nodes before that step, because reductions read MinOrderQty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Inventory;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.Scheduling.Task;
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;
using System.Linq.Expressions;
using static CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    internal partial class ManufacturingOrderWizard : UDOBean, IManufacturingOrderWizard
    {
        /// <summary>
        /// Returns either the whole recalculated recommendation tree as a single root, or every
        /// node of that tree when flat is true.
        /// </summary>
        public List<RecalculatedQuantities> GetRecalculatedSubOrdersQuantities(string token, int sourceLineNum, double quantity, bool flat)
        {
            // First throws when no source has this line number.
            var src = Sources.First(s => s.U_LineNum == sourceLineNum);
            // A fresh key is assigned so that the generated orders carry it through
            // WizardItem.Key. This overwrites any key the source already had.
            src.Key = Guid.NewGuid().ToString();

            // Two trees are built from the same source: one at the stored selected quantity and
            // one at the requested quantity. Their per-item differences drive the recalculation.
            var orgQtyMORs = _GetMoRsTreeForRecalculation(token, src).First();
            var recQtyMORs = _GetMoRsTreeForRecalculation(token, src, quantity).First();

            var moWizardNode = _GetRecalculatedQuantities(token, orgQtyMORs, recQtyMORs, src);

            if (flat)
            {
                return moWizardNode.GetFlatNodes().Select(n => (RecalculatedQuantities)n).ToList();
            }
            else
            {
                return new List<RecalculatedQuantities> { moWizardNode };
            }
        }

        private IManufacturingOrderWizardSources GetSourceForRecommendationCode(string recommendationCode)
        {
            return this.Sources.FirstOrDefault(s => s.U_BaseKey == recommendationCode && s.U_BaseType == RECOMMENDATION_TYPE);
        }

        /// <summary>
        /// Builds a single backward-scheduled wizard item from the source and expands it into an
        /// order tree. It uses the override quantity when one is given, and otherwise the source's
        /// selected inventory quantity.
        /// </summary>
        private List<MOWizardNode> _GetMoRsTreeForRecalculation(string token, IManufacturingOrderWizardSources source, double? quantity = null)
        {
            var items = new List<WizardItem>();
            var bomCode = this.GetBomCode(this.Token, source.U_ItemCode, source.U_Revision);

            if (!string.IsNullOrEmpty(bomCode))
            {
                items.Add(new WizardItem
                {
                    BOMCode = bomCode,
                    BaseDocIdentifier = source.U_BaseDocIdentifier,
                    BaseType = source.U_BaseType,
                    BaseKey = source.U_BaseKey,
                    BaseLineNum = source.U_BaseLineNum,
                    CardCode = source.U_CardCode,
                    ItemCode = source.U_ItemCode,
                    ItemName = source.U_ItemName,
                    Revision = source.U_Revision,
                    Project = source.U_Project,
                    Quantity = quantity ?? source.U_SelectedInvQty,
                    DueDate = source.U_DueDate,
                    DueTime = source.U_DueTime,
                    WhsCode = source.U_WhsCode,
                    SchedulingMethod = PF_MORSchedulingMthd.Backward,
                    Classification = source.U_Classification,
                    Priority = this.GetDefaultPriorityForBp(this.Token, source.U_CardCode),
                    Key = source.Key,
                });
            }

            // A source with no BOM code produces no item, so null is returned instead of a tree.
            if (items.Count == 0)
            {
                return null;
            }

            var mors = this._GenerateMORs(token, items, true);
            return this._ComposeTreeFromListOfManufacturingOrders(mors, source);
        }

        /// <summary>
        /// Walks the recommendation tree below the source's root and, for each
        /// item/revision/warehouse group, sets two values. QuantityFromTechnology moves by the
        /// difference between the two generated trees. RecalculatedQuantity moves by the difference
        /// between the new-quantity tree and the recommended original quantities.
        /// </summary>
        private MOWizardNode _GetRecalculatedQuantities(string token, MOWizardNode orgQtyMORs, MOWizardNode recQtyMORs, IManufacturingOrderWizardSources source)
        {
            var vrTreeNode = this._GetChildRecommendationsTree(token, source.U_BaseKey);
            var flatTreeNodes = vrTreeNode.GetFlatNodes();
            var flatOrgQtyMorNodes = orgQtyMORs.GetFlatNodes();
            var flatRecQtyMorNodes = recQtyMORs.GetFlatNodes();
            // The root is set directly from the new-quantity tree, and the loop below starts at
            // its children. Because of that, the root is never regrouped.
            vrTreeNode.RecalculatedQuantity = recQtyMORs.CalculatedQty;
            vrTreeNode.QuantityFromTechnology = recQtyMORs.CalculatedQty;


            this._AddMinMaxIntoToTree(token, ref flatTreeNodes);

            // Breadth-first order. Children are enqueued only for nodes that are not yet visited.
            var nodesToVisit = new Queue<MOWizardNode>(vrTreeNode.Children);

            while (nodesToVisit.Count > 0)
            {
                var node = nodesToVisit.Dequeue();
                if (!node.Visited)
                {
                    node.Children.ForEach(c => nodesToVisit.Enqueue(c));

                    // Nodes that share item, revision and warehouse anywhere in a tree are treated
                    // as one group, so a repeated component is summed rather than handled per
                    // branch.
                    var similarNodes = flatTreeNodes.Where(fn => fn.ItemCode == node.ItemCode && fn.RevCode == node.RevCode && fn.WarehouseCode == node.WarehouseCode).ToList();

                    var similarOrgQtyNodes = flatOrgQtyMorNodes.Where(m => m.ItemCode == node.ItemCode && m.RevCode == node.RevCode && m.WarehouseCode == node.WarehouseCode).ToList();
                    var similarRecQtyNodes = flatRecQtyMorNodes.Where(m => m.ItemCode == node.ItemCode && m.RevCode == node.RevCode && m.WarehouseCode == node.WarehouseCode).ToList();

                    var orgQtys = similarNodes.Sum(m => m.OriginalQuantity);
                    var orgRecQtys = similarRecQtyNodes.Sum(m => m.CalculatedQty);

                    var temp = similarOrgQtyNodes.Sum(m => m.CalculatedQty);
                    // Example: the group's recommendations total 50, the original-quantity tree
                    // has 50 and the new-quantity tree has 80. Then difference and impact are both
                    // 30, and the earliest-due node gets +30 on each value.
                    var difference = orgRecQtys - temp;
                    var impact = orgRecQtys - orgQtys;

                    // Both values are reset to OriginalQuantity before the deltas are applied, and
                    // the whole group is marked visited so that later occurrences in the queue are
                    // skipped.
                    similarNodes.ForEach(n =>
                    {
                        n.Visited = true;
                        n.RecalculatedQuantity = n.OriginalQuantity;
                        n.QuantityFromTechnology = n.OriginalQuantity;
                    });

                    this._ApplyRecalculatedQtyToNodes(difference, similarNodes, false);
                    this._ApplyRecalculatedQtyToNodes(impact, similarNodes, true);
                }
            }

            return vrTreeNode;
        }

        /// <summary>
        /// Distributes a signed quantity change over a group of nodes. setRecalculatedQty selects
        /// whether RecalculatedQuantity or QuantityFromTechnology is changed. When source nodes are
        /// given, each node's resulting quantity is then allocated against those sources in
        /// due-date order.
        /// </summary>
        private void _ApplyRecalculatedQtyToNodes(double difference, List<MOWizardNode> similarNodes, bool setRecalculatedQty = true, List<MOWizardNode> similarSourceNodes = null)
        {
            IEnumerable<MOWizardNode> orderedNodes = null;
            IEnumerable<MOWizardNode> orderedSourceNodes = null;

            if (difference > 0)
            {
                // An increase goes entirely to one node: the earliest due date, with the larger
                // current quantity winning a tie. First throws on an empty group.
                orderedNodes = similarNodes.OrderBy(sn => sn.DueDate).ThenByDescending(sn => setRecalculatedQty ? sn.RecalculatedQuantity : sn.QuantityFromTechnology);
                var newNode = orderedNodes.First();

                if (setRecalculatedQty)
                {
                    newNode.RecalculatedQuantity += difference;
                }
                else
                {
                    newNode.QuantityFromTechnology += difference;
                }
                if (similarSourceNodes != null)
                {
                    orderedSourceNodes = similarSourceNodes.OrderBy(sn => sn.DueDate);
                }
            }
            else if (difference < 0)
            {
                var absoluteDifference = -difference;
                // A decrease is taken from the latest due date first, and from the smaller
                // quantity first on a tie.
                orderedNodes = similarNodes.OrderByDescending(sn => sn.DueDate).ThenBy(sn => setRecalculatedQty ? sn.RecalculatedQuantity : sn.QuantityFromTechnology);

                foreach (var node in orderedNodes)
                {
                    if (absoluteDifference <= 0d)
                    {
                        break;
                    }

                    var qty = setRecalculatedQty ? node.RecalculatedQuantity : node.QuantityFromTechnology;
                    var qtyAfterDifference = qty - absoluteDifference;

                    // A node that cannot absorb the rest drops to zero and passes the remainder
                    // on. For example, nodes of 10 (later) and 40 (earlier) with a change of -25
                    // end at 0 and 25.
                    if (qtyAfterDifference < 0)
                    {
                        absoluteDifference -= qty;
                        qty = 0;
                    }
                    else if (qtyAfterDifference < node.MinOrderQty)
                    {
                        qty = node.MinOrderQty;
                        absoluteDifference = 0;
                    }
                    else
                    {
                        qty = qty - absoluteDifference;
                        absoluteDifference = 0;
                    }

                    if (setRecalculatedQty)
                    {
                        node.RecalculatedQuantity = qty;
                    }
                    else
                    {
                        node.QuantityFromTechnology = qty;
                    }
                }

                if (similarSourceNodes != null)
                {
                    orderedSourceNodes = similarSourceNodes.OrderBy(sn => sn.DueDate);
                }
            }
            else
            {
                // With no change, only the due-date ordering is needed for the allocation below.
                orderedNodes = similarNodes.OrderBy(sn => sn.DueDate);
                if (similarSourceNodes != null)
                {
                    orderedSourceNodes = similarSourceNodes.OrderBy(sn => sn.DueDate);
                }
            }

            // Allocation: each node's quantity is drawn from sources in due-date order, taking
            // from the first source that still has open quantity.
            if (similarSourceNodes != null && orderedNodes != null)
            {
                foreach (var node in orderedNodes)
                {
                    var qty = setRecalculatedQty ? node.RecalculatedQuantity : node.QuantityFromTechnology;
                    while (qty > 0)
                    {
                        // The ordered source sequence is deferred, so each lookup re-evaluates
                        // against the ConsumedQty values updated in this loop. When every source
                        // is exhausted, the last one is used.
                        var sourceNode = orderedSourceNodes.FirstOrDefault(os => os.RecalculatedQuantity - os.ConsumedQty > 0) ?? orderedSourceNodes.LastOrDefault();

                        if (sourceNode == null)
                        {
                            // Reached only when no source nodes were passed.
                            throw new Exception("No open sources found. Cannot apply recalculated qty to nodes.");
                        }

                        var openQty = sourceNode.RecalculatedQuantity - sourceNode.ConsumedQty;

                        var qtyToConsume = qty > openQty ? openQty : qty;
                        // The last source absorbs the whole remainder even beyond its open
                        // quantity. This ensures the while loop always ends.
                        if (sourceNode == orderedSourceNodes.Last())
                        {
                            qtyToConsume = qty;
                        }

                        // The consumption pair records the source key and the amount, and both
                        // sides' ConsumedQty grow by that amount.
                        node.InternalConsumedRcm.Add((sourceNode.Key, qtyToConsume));
                        node.ConsumedQty += qtyToConsume;
                        sourceNode.ConsumedQty += qtyToConsume;
                        qty -= qtyToConsume;
                    }
                }
            }
        }

        private void _AddMinMaxIntoToTree(string token, ref List<MOWizardNode> nodes)
        {
            // Min/max values are loaded once for the distinct item/revision pairs, then looked up
            // per node.
            this._InitializeMinMaxDictionary(token, nodes.Select(n => (n.ItemCode, n.RevCode)).Distinct().ToList());

            foreach (var node in nodes)
            {
                var (min, max) = this._GetMinMaxOrderQuantities(token, node.ItemCode, node.RevCode);
                node.MinOrderQty = min;
                node.MaxOrderQty = max;
            }
        }

        /// <summary>
        /// Takes the top-level orders (Level 1) whose source, matched on Key, is a recommendation.
        /// It builds one tree from them and reconciles each tree root with that source's
        /// recommendation tree.
        /// </summary>
        private List<MOWizardNode> _ApplyOrderRecommendations(string Token, List<IManufacturingOrder> mors)
        {
            var allMors = mors
                .Select(m => m as IManufacturingOrderTask)
                .Where(m => m.Level == 1)
                .Select(m => (m, Sources.FirstOrDefault(s => s.Key == (m as ManufacturingOrder.ManufacturingOrder).Key)))
                .Where(ms => ms.Item2?.U_BaseType == RECOMMENDATION_TYPE);

            // allMors is a deferred query, so it runs once here and again in the loop below.
            var mt = this._ComposeTreeFromListOfManufacturingOrders(allMors.Select(ms => ms.Item1 as IManufacturingOrder).ToList());
            foreach (var ms in allMors)
            {
                var key = (ms.Item1 as ManufacturingOrder.ManufacturingOrder).Key;
                // First throws when the composed tree has no node with this order's key.
                var parent = mt.First(m => m.Key == key);

                this._ApplySourceRecommendations(Token, parent, ms.Item2);
            }

            return mt;
        }

        /// <summary>
        /// Adjusts the order tree's quantities to match the recalculated recommendations for each
        /// item, revision and warehouse group. It records which recommendation nodes each order
        /// node consumes and writes the result into the order's U_Quantity.
        /// </summary>
        private void _ApplySourceRecommendations(string token, MOWizardNode parentMor, IManufacturingOrderWizardSources source)
        {
            if (source.U_BaseType != RECOMMENDATION_TYPE)
            {
                throw new Exception("Source is not a recommendation");
            }

            var vrTreeNode = this._GetChildRecommendationsTree(token, source.U_BaseKey);
            var flatTreeNodes = vrTreeNode.GetFlatNodes();
            var flatMorNodes = parentMor.GetFlatNodes();

            this._AddMinMaxIntoToTree(token, ref flatMorNodes);

            var nodesToVisit = new Queue<MOWizardNode>();
            // Unlike the recalculation walk, this walk starts at the parent order itself, so the
            // top order is reconciled too.
            nodesToVisit.Enqueue(parentMor);
            while (nodesToVisit.Count > 0)
            {
                var node = nodesToVisit.Dequeue();
                if (!node.Visited)
                {
                    node.Children.ForEach(c => nodesToVisit.Enqueue(c));

                    var similarNodes = flatTreeNodes.Where(fn => fn.ItemCode == node.ItemCode && fn.RevCode == node.RevCode && fn.WarehouseCode == node.WarehouseCode).ToList();

                    // A group with no matching recommendation is left unchanged and is not marked
                    // visited. Its children are already queued and are still checked.
                    if (similarNodes.Count == 0)
                    {
                        continue;
                    }

                    var similarMorNodes = flatMorNodes.Where(fn => fn.ItemCode == node.ItemCode && fn.RevCode == node.RevCode && fn.WarehouseCode == node.WarehouseCode).ToList();

                    similarMorNodes.ForEach(s =>
                    {
                        s.Visited = true;
                        s.RecalculatedQuantity = s.CalculatedQty;
                    });

                    var tempQty = similarMorNodes.Sum(n => n.CalculatedQty);
                    // Example: recommendations of 70 (earlier) and 50 against an order node
                    // calculated at 100 give +20. The node becomes 120, consuming 70 from the
                    // first recommendation and 50 from the second.
                    var difference = similarNodes.Sum(n => n.RecalculatedQuantity) - tempQty;

                    this._ApplyRecalculatedQtyToNodes(difference, similarMorNodes, true, similarNodes);
                    similarMorNodes.ForEach(morNode =>
                    {
                        // Changes are written back to the manufacturing order only after the
                        // allocation, so U_Quantity reflects the final RecalculatedQuantity.
                        morNode.MOR.U_Quantity = morNode.RecalculatedQuantity;
                    });
                }
            }
        }

        /// <summary>
        /// Copies the parent's scheduling method to every order related to it as a sub-order, then
        /// recurses so that the whole subtree follows.
        /// </summary>
        private void UpdateOrdersToParentValues(IManufacturingOrderWizardOrders parent)
        {
            // A relation's ToLineNum is the parent line and its FromLineNum is the sub-order line.
            var SubWizardOrdersRelations = this.Relations.Where(r => r.U_ToLineNum == parent.U_LineNum).Select(r => r.U_FromLineNum).Distinct();

            var subOrders = this.Orders.Where(o => SubWizardOrdersRelations.Contains(o.U_LineNum)).ToList();
            var schedulingtMethod = parent.U_SchedulingMtd;

            foreach (var subOrder in subOrders)
            {
                subOrder.U_SchedulingMtd = schedulingtMethod;
                // Forward scheduling copies only the start date and time. Any other method copies
                // only the end date and time, and the other pair is left as it was.
                if (schedulingtMethod == PF_MORSchedulingMthd.Forward)
                {
                    subOrder.U_RecommendedStartDate = parent.U_RecommendedStartDate;
                    subOrder.U_RecommendedStartTime = parent.U_RecommendedStartTime;
                }
                else
                {
                    subOrder.U_RecommendedEndDate = parent.U_RecommendedEndDate;
                    subOrder.U_RecommendedEndTime = parent.U_RecommendedEndTime;
                }
                this.UpdateOrdersToParentValues(subOrder);
            }
        }
    }
}
