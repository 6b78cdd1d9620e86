/*
 * Builds and records the multi-level structure of manufacturing orders for the wizard.
 * _ComposeTreeFromListOfManufacturingOrders turns the orders into a forest of MOWizardNode trees.
 * It starts at each level-1 order and walks its Predacessor list, which holds the orders it
 * consumes. AddOrdersAndRelations writes each order with positive quantity into an Orders row and
 * attaches its source data and applied recommendations. It then calls AddAllRelations, which
 * splits each child's quantity over the parent's matching item lines, and
 * FixRelationsForZeroParentMors, which rehangs orders whose consumer has zero quantity and
 * therefore has no row. Level shifts for new branches run last, once all relations exist.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    internal partial class ManufacturingOrderWizard : CylaLia.ProcessForce.API.Core.UDOBean, IManufacturingOrderWizard
    {
        #region helper methods
        /// <summary>
        /// Returns one root per level-1 order, with its sub-orders linked below it breadth-first.
        /// When source is given, it supplies Code, LineNum and WarehouseCode for every root.
        /// Otherwise each root takes the Sources row whose Key matches its own, and Sources.First
        /// throws InvalidOperationException if no row matches.
        /// </summary>
        private List<MOWizardNode> _ComposeTreeFromListOfManufacturingOrders(List<IManufacturingOrder> manufacturingOrders, IManufacturingOrderWizardSources source = null)
        {

            List<MOWizardNode> result = new List<MOWizardNode>();
            // Holds every node created so far, across all roots. An order reached from several
            // parents gets one node, which is linked under each of those parents, and its own
            // sub-orders are queued only the first time it is seen.
            Dictionary<string, MOWizardNode> dicKeyTree = new Dictionary<string, MOWizardNode>();

            // Each order is viewed as a task so that its Level and its Predacessor list can be
            // read.
            List<IManufacturingOrderTask> tasks = manufacturingOrders.Select(m => m as IManufacturingOrderTask).ToList();

            //Only first level top MORs
            foreach (var task in tasks.Where(m => m.Level == 1))
            {
                ManufacturingOrder.ManufacturingOrder parentMor = task as ManufacturingOrder.ManufacturingOrder;

                // Each root looks up its own source when none is passed.
                IManufacturingOrderWizardSources rootSource = source;
                if (rootSource == null)
                {
                    rootSource = Sources.First(s => s.Key == parentMor.Key);
                }

                if (parentMor == null)
                {
                    throw new OperationCanceledException("This should never happen");
                }

                // Root nodes take their line and warehouse from the source row. Child nodes below
                // use their own key as Code and take the warehouse from the order's U_Warehouse.
                MOWizardNode treeRoot = new MOWizardNode()
                {
                    Code = rootSource.Code,
                    LineNum = rootSource.U_LineNum,
                    Key = parentMor.Key,
                    MOR = parentMor,
                    Level = task.Level,
                    ItemCode = parentMor.U_ItemCode,
                    RevCode = parentMor.U_Revision,
                    WarehouseCode = rootSource.U_WhsCode,
                    CalculatedQty = parentMor.U_Quantity
                };

                // Dictionary.Add throws ArgumentException if two level-1 orders share a key.
                dicKeyTree.Add(parentMor.Key, treeRoot);

                result.Add(treeRoot);

                // Pairs a node with the orders it consumes. Because processing goes one level at a
                // time, all of a node's children are linked before any of its grandchildren.
                var queue = new Queue<(MOWizardNode, List<IManufacturingOrderTask>)>();

                queue.Enqueue((treeRoot, task.Predacessor));

                while (queue.Count > 0)
                {
                    var node = queue.Dequeue();


                    MOWizardNode currentNode = node.Item1;
                    foreach (var child in node.Item2)
                    {
                        ManufacturingOrder.ManufacturingOrder childHeader = child as ManufacturingOrder.ManufacturingOrder;

                        if (childHeader == null)
                        {
                            throw new OperationCanceledException("This should never happen");
                        }

                        MOWizardNode childNode;
                        // A key that is already known reuses its existing node, which is not
                        // enqueued again. For example, an order consumed by both A and B appears
                        // in A.Children and in B.Children as the same object, and its sub-orders
                        // are expanded once.
                        if (!dicKeyTree.TryGetValue(childHeader.Key, out childNode))
                        {
                            // Create new node
                            childNode = new MOWizardNode()
                            {
                                Code = childHeader.Key,
                                Key = childHeader.Key,
                                MOR = childHeader,
                                ItemCode = childHeader.U_ItemCode,
                                RevCode = childHeader.U_Revision,
                                WarehouseCode = childHeader.U_Warehouse,
                                Level = child.Level,
                                CalculatedQty = childHeader.U_Quantity
                            };

                            dicKeyTree.Add(childHeader.Key, childNode);

                            // Add to queue to continue processing its children
                            if (child.Predacessor.Count > 0)
                            {
                                // Leaf orders with an empty Predacessor list are linked but never
                                // queued.
                                queue.Enqueue((childNode, child.Predacessor));
                            }
                        }

                        // Link parent and child
                        currentNode.Children.Add(childNode);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Mors holds every order of the structure, including those with zero quantity. Only orders
        /// above zero get wizard rows; the zero ones are passed on so the orders they consume can
        /// be rehung. additionalRelationsInfo maps an order key to a base line, an item line and a
        /// target level for a new branch.
        /// </summary>
        private void AddOrdersAndRelations(List<IManufacturingOrder> Mors, Dictionary<string, (int, int, int)> additionalRelationsInfo = null, List<MOWizardNode> appliedRcmResult = null)
        {
            Dictionary<IManufacturingOrder, IManufacturingOrderWizardOrders> dictMorWizOrdersLineNum = new Dictionary<IManufacturingOrder, IManufacturingOrderWizardOrders>();
            // Collects the level-1 rows of new branches, each with the level offset to apply after
            // all relations are in place.
            List<(IManufacturingOrderWizardOrders, int)> topOrdersReqLevelFix = new();
            // Taken once, so every row written in this call shares the same scheduled date and
            // time.
            DateTime scheduledDate = DateTime.Now;
            Mors.Where(m => m.U_Quantity > 0).ToList().ForEach(mor =>
            {
                string morKey = (mor as ManufacturingOrder.ManufacturingOrder).Key;
                // Orders works as a cursor on the current row. A new row is appended only when the
                // current one already holds data, so the first order can reuse an empty row.
                if ((Orders as ManufacturingOrderWizardOrders).IsRowFilled())
                    Orders.Add();
                Orders.U_BOMCode = mor.U_BOMCode;
                Orders.U_Quantity = mor.U_Quantity;
                Orders.U_Priority = mor.U_Priority;
                Orders.U_Classification = mor.U_Classification;
                Orders.U_Series = mor.Series;
                Orders.U_Factor = mor.U_Factor;
                Orders.U_RequiredDate = mor.U_RequiredDate;
                Orders.U_RequiredTime = mor.U_RequiredTime;
                Orders.U_ItemCode = mor.U_ItemCode;
                Orders.U_Revision = mor.U_Revision;
                Orders.U_PlannedStartDate = mor.U_PlannedStartDate;
                Orders.U_PlannedStartTime = mor.U_PlannedStartTime;
                Orders.U_PlannedEndDate = mor.U_PlannedEndDate;
                Orders.U_PlannedEndTime = mor.U_PlannedEndTime;
                Orders.U_RtgCode = mor.U_RtgCode;
                Orders.U_Warehouse = mor.U_Warehouse;
                Orders.U_SchedulingMtd = mor.U_SchedulingMtd;
                Orders.U_ScheduledDate = scheduledDate;
                Orders.U_ScheduledTime = scheduledDate;
                Orders.U_RecommendedStartDate = mor.U_RecommendationStartDate;
                Orders.U_RecommendedStartTime = mor.U_RecommendationStartTime;
                Orders.U_RecommendedEndDate = mor.U_RecommendationEndDate;
                Orders.U_RecommendedEndTime = mor.U_RecommendationEndTime;
                Orders.U_Status = MORWizardOrderStatus.Generated;
                Orders.U_OrderStatus = mor.U_Status;
                Orders.U_Level = (mor as IManufacturingOrderTask).Level;
                Orders.U_Project = mor.U_Project;
                // Item1 is the inventory unit of measure and Item2 is the item group code.
                var itemGroupInfo = _getUomItemGroup(mor.U_ItemCode);
                string invntryUom = itemGroupInfo.Item1;
                int itmsGrpCode = itemGroupInfo.Item2;
                Orders.U_InvntryUom = invntryUom;
                Orders.U_ItmsGrpCode = itmsGrpCode;
                if (appliedRcmResult == null)
                {
                    // Do nothing
                }
                else
                {
                    // Each consumed recommendation of the node with this order's key becomes an
                    // RcmsLinks row whose base line is this order's row. It follows the same
                    // reuse-or-append rule as Orders.
                    appliedRcmResult.Where(n => n.Key == morKey)
                           .SelectMany(ar => ar.InternalConsumedRcm)
                           .ToList()
                           .ForEach(rcm =>
                           {
                               if (RcmsLinks.IsRowFilled())
                                   RcmsLinks.Add();

                               RcmsLinks.U_OrderRcmCode = rcm.Item1;
                               RcmsLinks.U_Qty = rcm.Item2;
                               RcmsLinks.U_BaseLineNum = Orders.U_LineNum;
                           });

                }
                // An order that matches a Sources row is a wizard parent and takes its base
                // document data from that row. Other orders leave U_IsParent as it is.
                var source = Sources.FirstOrDefault(s => s.Key == morKey);
                if (source != null)
                {
                    Orders.U_IsParent = YesNoType.Yes;
                    Orders.U_BaseLineNum = source.U_LineNum;
                    Orders.U_BaseQty = source.U_SelectedInvQty;
                    Orders.U_ParentType = source.U_BaseType;
                    Orders.U_ParentKey = source.U_BaseKey;
                    Orders.U_ParentLineNum = source.U_BaseLineNum;
                }
                // Maps each written order to its row, so the relation helpers can get from an
                // order to its row and back.
                dictMorWizOrdersLineNum.Add(mor, Orders);

                #region additionalmorinfoadd

                // Only level-1 rows that match no source are treated as new branches. The level
                // checked here is the one before any shift is applied.
                if (additionalRelationsInfo != null && Orders.U_Level == 1 && Orders.U_IsParent == YesNoType.No)
                {
                    if (additionalRelationsInfo.TryGetValue(morKey, out (int lineNumOfBaseMor, int expectedLineNum, int postAdditionalLevelLogicalCheckLevel) refInfo))
                    {
                        // Links the new branch row directly to the existing order line it hangs
                        // under, at the item line given by expectedLineNum. The next line copies
                        // that base line's classification.
                        AddRelation(Orders.U_LineNum,
                                    refInfo.lineNumOfBaseMor,
                            Orders.U_ItemCode,
                                    Orders.U_Revision,
                                    Orders.U_Quantity,
                                    refInfo.expectedLineNum,
                                    "HR",
                                    MORWizardRelationType.Direct);
                        Orders.U_Classification = Orders.First(o => o.U_LineNum == refInfo.lineNumOfBaseMor).U_Classification;
                        // because of new branch placing we need to put it on level of line num we came from + 1.
                        topOrdersReqLevelFix.Add((Orders, refInfo.postAdditionalLevelLogicalCheckLevel - Orders.U_Level));
                    }
                    else
                    {
                        // Every new-branch row must have relation info; if it has none, the whole
                        // call stops here.
                        throw new Exception($"Could not find relation for new branch for Item: {Orders.U_ItemCode}, Revision: {Orders.U_Revision}, Qty: {Orders.U_Quantity}");
                    }
                }
                #endregion
            });

            // Must run before FixRelationsForZeroParentMors, which treats any non-parent row with
            // no outgoing relation as an orphan.
            AddAllRelations(dictMorWizOrdersLineNum);

            FixRelationsForZeroParentMors(Mors, dictMorWizOrdersLineNum);

            // Runs after both relation passes because the lookup reads Relations. Example: a new
            // branch written at level 1 with target level 3 gets an offset of 2. It moves to level
            // 3, and every order on the from side of a relation returned for its line also moves
            // up by 2.
            topOrdersReqLevelFix.ForEach(f =>
            {
                f.Item1.U_Level += f.Item2;
                GetAllRelationsForParentOrderLineNum(f.Item1.U_LineNum)
                .Join(Orders,
                      r => r.U_FromLineNum,
                      o => o.U_LineNum,
                      (r, o) => o)
                .ToList()
                .ForEach(o => o.U_Level += f.Item2);
            });
        }

        /// <summary>
        /// Zero-quantity orders get no row, so the orders they consume end up with no outgoing
        /// relation. Each such orphan is attached to the nearest consuming order above it that has
        /// positive quantity. When the chain ends at a zero-quantity top order, the orphan takes
        /// source data instead.
        /// </summary>
        private void FixRelationsForZeroParentMors(List<IManufacturingOrder> mors, Dictionary<IManufacturingOrder, IManufacturingOrderWizardOrders> dictMorWizOrders)
        {
            List<IManufacturingOrder> listOfMorsThatAreZeroed = mors.Where(m => m.U_Quantity == 0).ToList();
            // Reverse map, so each orphan row can find the order it was written from.
            Dictionary<IManufacturingOrderWizardOrders, IManufacturingOrder> dictWizOrderMor = dictMorWizOrders.
                ToDictionary(d => d.Value, d => d.Key);
            Dictionary<IManufacturingOrder, (IManufacturingOrder, int, IManufacturingOrderWizardOrders)> cache = new();
            // Resolves the indirect parent of each zero-quantity order once, before the loop.
            // Example: C (quantity 5) consumes Z (quantity 0), which consumes X (quantity 4). Z's
            // entry holds C, C's row and C's item line for Z's item and revision.
            listOfMorsThatAreZeroed.ForEach(zm =>
            {
                var indMor = GetIndirectParent(zm, mors, out var linenum);
                cache.Add(zm, (indMor, linenum, dictMorWizOrders[indMor]));
            });

            // Orphans are rows that are not source parents and are not the from side of any
            // relation. The list is built before the loop, so relations added inside the loop do
            // not change which rows are handled. Rows are handled in ascending level order.
            Orders
            .Where(o => o.U_IsParent != YesNoType.Yes)
            .Where(o => Relations.All(r => r.U_FromLineNum != o.U_LineNum))
            .OrderBy(o => o.U_Level)
            .ToList()
            .ForEach(order =>
            {
                if (!dictWizOrderMor.TryGetValue(order, out var currentMor))
                    throw new Exception("This is place where we never should land.");

                // The orphan's direct consumer has to be one of the zero-quantity orders; First
                // throws if none is.
                var parentMor = listOfMorsThatAreZeroed
                .First(mor => (mor as IManufacturingOrderTask).Predacessor.Contains(currentMor as IManufacturingOrderTask));

                if (parentMor == null)
                    throw new Exception("Parent mor can't be null.");

                if (!cache.TryGetValue(parentMor, out var relInfo))
                    throw new Exception("This is place where we never should land.");

                // A zero-quantity indirect parent means the chain reached the top. The orphan then
                // becomes an indirect parent itself and takes its base data from the Sources row
                // at the indirect parent row's base line.
                if (relInfo.Item1.U_Quantity == 0)
                {
                    IManufacturingOrderWizardSources wizBaseMor = Sources.First(s => s.U_LineNum == relInfo.Item3.U_BaseLineNum);
                    order.U_IsIndirectParent = YesNoType.Yes;
                    order.U_BaseLineNum = wizBaseMor.U_LineNum;
                    order.U_BaseQty = wizBaseMor.U_SelectedInvQty;
                    order.U_ParentType = wizBaseMor.U_BaseType;
                    order.U_ParentKey = wizBaseMor.U_BaseKey;
                    order.U_ParentLineNum = wizBaseMor.U_BaseLineNum;
                }
                else
                {
                    var currentMorLineNum = order.U_LineNum;
                    var toLineNum = relInfo.Item2;

                    // In the example, X is linked to C's row at C's item line for Z with an
                    // Indirect relation carrying X's full quantity.
                    AddRelation(currentMorLineNum,
                        relInfo.Item3.U_LineNum,
                        order.U_ItemCode,
                        order.U_Revision,
                        order.U_Quantity,
                        toLineNum,
                        "HR",
                        MORWizardRelationType.Indirect);

                    // The orphan takes the classification of the row it is now linked to.
                    order.U_Classification = relInfo.Item3.U_Classification;
                }
            });
        }

        /// <summary>
        /// Walks up the chain of consumers from a zero-quantity order until one with quantity above
        /// zero is found. It returns that order and sets lineNum to the order's item line for the
        /// item and revision of the order it directly consumes. lineNum stays -1 when no such order is found.
        /// </summary>
        private IManufacturingOrder GetIndirectParent(IManufacturingOrder mor, List<IManufacturingOrder> listOfAllMors, out int lineNum)
        {
            Queue<IManufacturingOrder> queue = new Queue<IManufacturingOrder>();
            queue.Enqueue(mor);
            lineNum = -1;
            // The queue never holds more than one order, so each pass moves one consumer further
            // up the chain.
            while (queue.Count > 0)
            {
                var currentMor = queue.Dequeue();

                // FirstOrDefault gives null when no order consumes currentMor, so reaching a top
                // order with no quantity returns that order through the null branch.
                var parMor = listOfAllMors
                .FirstOrDefault(m => (m as IManufacturingOrderTask).Predacessor.Contains(currentMor as IManufacturingOrderTask));
                if (parMor == null)
                {
                    return currentMor;
                }
                else if (parMor != null && parMor.U_Quantity > 0)
                {
                    // First throws if the consumer has no item line for this item and revision.
                    lineNum = parMor.Items.First(itm => itm.U_ItemCode == currentMor.U_ItemCode && itm.U_Revision == currentMor.U_Revision).U_LineNum;
                    return parMor;
                }

                // A consumer with zero quantity is passed over, and its own consumer is checked on
                // the next pass.
                queue.Enqueue(parMor);
            }

            return mor;
        }

        /// <summary>
        /// For each parent order, splits the quantity of every child that has a row over the
        /// parent's item lines for that child's item and revision. Each share becomes a Direct
        /// relation. Parents are handled in ascending level order, so a parent's classification is
        /// already set from above before it is copied down to its children.
        /// </summary>
        private void AddAllRelations(Dictionary<IManufacturingOrder, IManufacturingOrderWizardOrders> dictMorWizOrdersLineNum)
        {
            dictMorWizOrdersLineNum.Keys.OrderBy(o => (o as IManufacturingOrderTask).Level).ToList().ForEach(mor =>
            {
                IManufacturingOrderWizardOrders wizOrder = dictMorWizOrdersLineNum[mor];
                List<IManufacturingOrderTask> tasks = (mor as IManufacturingOrderTask).Predacessor;
                // Tracks how much of each item line earlier children of this parent have already
                // claimed, so two children of the same item share one line's result. It is reset
                // for every parent.
                Dictionary<int, double> usedLines = new();
                foreach (var task in tasks)
                {
                    // Children with zero quantity have no row and are skipped here.
                    if (dictMorWizOrdersLineNum.TryGetValue(task as IManufacturingOrder, out IManufacturingOrderWizardOrders childWizOrder))
                    {
                        double quantity = childWizOrder.U_Quantity;
                        string ItemCode = childWizOrder.U_ItemCode;
                        string Revision = childWizOrder.U_Revision;
                        string Warehouse = childWizOrder.U_Warehouse;
                        var neededQuantity = quantity;
                        // Refreshes U_Result on the parent's item lines before they are read.
                        mor.RecalcFormulasNew();
                        var nextMatches = mor.Items
                            .Where(i => i.U_ItemCode == ItemCode && i.U_Revision == Revision)
                            .ToList();

                        // Last throws if the parent has no line for this item and revision.
                        ManufacturingOrder.IManufacturingOrderItems lastItemsMatch = nextMatches.Last();

                        nextMatches.ForEach(i =>
                        {
                            if (neededQuantity > 0)
                            {
                                var result = i.U_Result;
                                if (usedLines.TryGetValue(i.U_LineNum, out var usedQuantity))
                                    result -= usedQuantity;

                                if (result > 0)
                                {
                                    double qtyToAssign = 0;

                                    // Example: a need of 10 over two lines with results 4 and 5.
                                    // The first line gets 4, and the last line gets the remaining
                                    // 6 even though its result is 5, so any excess lands on the
                                    // last matching line.
                                    if (neededQuantity < result)
                                        qtyToAssign = neededQuantity;
                                    else if (i == lastItemsMatch)
                                        qtyToAssign = neededQuantity;
                                    else
                                        qtyToAssign = result;

                                    AddRelation(childWizOrder.U_LineNum,
                                                wizOrder.U_LineNum,
                                                childWizOrder.U_ItemCode,
                                                childWizOrder.U_Revision,
                                                qtyToAssign,
                                                i.U_LineNum,
                                                "HR",
                                                MORWizardRelationType.Direct);

                                    childWizOrder.U_Classification = wizOrder.U_Classification;
                                    neededQuantity -= qtyToAssign;
                                    if (usedLines.ContainsKey(i.U_LineNum))
                                        usedLines[i.U_LineNum] += qtyToAssign;
                                    else
                                        usedLines.Add(i.U_LineNum, qtyToAssign);
                                }
                            }
                        });

                        // Quantity is left over only when the last matching line had no remaining
                        // result and was skipped.
                        if (neededQuantity > 0)
                        {
                            throw new Exception($"Could not match relation child parent for Item: {ItemCode}, Revision: {Revision}, Warehouse: {Warehouse}. Missing qty: {neededQuantity}");
                        }
                    }
                }
            });
        }


        #endregion helper methods
    }
}
