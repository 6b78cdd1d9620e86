/*
 * Works out calculation orders and sets of affected operations over the operation graphs of
 * manufacturing orders, and groups and levels the orders themselves. Most methods wrap an order in
 * a new ManufacturingOrderEntity, whose operation entities are joined by predecessor and successor
 * edges, then walk those edges depth first. The walks use Visited flags on entities, and on edges
 * in one cycle check, to mark what has been taken, so a fresh entity or ClearVisited is needed
 * before each walk. On request, walks stop at or report operations whose CanMove returns false,
 * through out parameters. The fields cycleOrder, forwardOrder and levelPath carry state through
 * the recursive calls and are shared by every call on the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.Scheduling.Task.Entities;

namespace CylaLia.ProcessForce.Scheduling.ScheduleManager
{
    /// <summary>
    /// Class for calculating paths - identify predecessors and successors
    /// </summary>
    internal partial class PathRetriver : IPathRetriver
    {
        /// <summary>
        /// Text of operations in the order a walk reaches them. Each public walk replaces it with a
        /// new list before filling it, and the forward and backward retrievers append to it.
        /// </summary>
        private List<string> cycleOrder = new List<string>();

        /// <summary>
        /// Starts one walk from each operation that has no predecessors, each with a new cycleOrder
        /// list, and keeps that list only when the walk reports a loop. An order whose operations
        /// all have predecessors has no starting point and gives an empty result.
        /// </summary>
        List<List<string>> IPathRetriver.FindCyclesInMOR(IManufacturingOrderTask mor)
        {
            // A new entity with its own container gives edges whose Visited flags are unset for
            // this call.
            var entity = new ManufacturingOrderEntity(mor, new SchedulingContainer(true), true);

            var resList = new List<List<string>>();

            foreach (var item in entity.Operations.Where(p => !p.Predacessors.Any()))
            {
                cycleOrder = new List<string>();

                if (this.FindCyclesInMOR(item))
                    resList.Add(this.cycleOrder);
            }
            return resList;
        }

        /// <summary>
        /// Edge flags are set only along the current path and cleared on backtrack, so a set flag
        /// on one of this operation's own outgoing edges means the path has come back to it. Text
        /// is added before that check and never removed, so the list also holds dead-end branches,
        /// and the repeated operation appears twice. For A-&gt;B-&gt;C-&gt;B the list becomes A, B,
        /// C, B. Operations without successors return false and add nothing.
        /// </summary>
        private bool FindCyclesInMOR(IOperationEntity operation)
        {
            if (operation.Sucessors.Any())
            {
                cycleOrder.Add(operation.Data.TextInfo);

                if (operation.Sucessors.Any(p => p.Visited))
                    return true;

                foreach (var item in operation.Sucessors)
                {
                    item.Visited = true;

                    if (this.FindCyclesInMOR(item.ToEntity as IOperationEntity))
                        return true;

                    item.Visited = false;
                }

                // Clears every outgoing edge flag of this operation once none of its branches
                // found a loop. After a true result the flags along the path stay set.
                operation.Sucessors.ResetVisided();
            }

            return false;
        }

        /// <summary>
        /// Get the predecessors of the given operation within its work order.
        /// </summary>
        /// <param name="operTask">Base task from which the predecessors are identified</param>
        /// <param name="schedulingContainer">Scheduling container</param>
        /// <returns>List of predecessor operations</returns>
        public List<IOperationTask> GetPredacessorsForTasks(IOperationTask operTask, SchedulingContainer schedulingContainer)
        {
            // Only direct predecessors are returned, taken from the incoming edges of the entity
            // whose Data is operTask. An operation that is not among its parent's operations makes
            // FirstOrDefault return null, and the next member access throws a
            // NullReferenceException.
            var res = new ManufacturingOrderEntity(operTask.Parent as IManufacturingOrderTask, schedulingContainer, true).Operations.FirstOrDefault(p => p.Data == operTask).Predacessors.Select(a => a.FromEntity.BaseData as IOperationTask).ToList();
            return res;
        }

        /// <summary>
        /// Method is calculating path considering other scenarios. 
        /// Including other mors 
        /// </summary>
        /// <param name="orderedList">Operations in calculation order</param>
        /// <param name="mors">Manufacturing orders</param>
        /// <returns>Calculation items per operation</returns>
        public List<PathCalculationItem> Calculation(List<IOperationTask> orderedList, List<IManufacturingOrderTask> mors)
        {
            var morEntitys = new List<IManufacturingEntity>();
            // All orders are wrapped once, up front, so the same entities and their Visited flags
            // are shared by every path computed below.
            mors.ForEach(a => morEntitys.Add(new ManufacturingOrderEntity(a, new SchedulingContainer(true), true)));

            var lockedList = new List<IOperationTask>();

            // Maps each ordered operation's entity to its affected path. Only the first path per
            // entity is kept.
            var dict = new Dictionary<IOperationEntity, List<IOperationEntity>>();

            foreach (var item in orderedList)
            {
                IOperationEntity itemEntity = null;

                foreach (var ent in morEntitys)
                {
                    // The loop keeps the last matching order, while the call below passes the
                    // first. These agree when each operation belongs to one order. An operation
                    // found in no order leaves itemEntity null, and the calls below then throw.
                    if (ent.Operations.Any(a => a.Data == item))
                        itemEntity = ent.Operations.FirstOrDefault(s => s.Data == item);

                }

                bool HadLocked = false;

                // ommitLocked is true here, so paths stop at operations that cannot move, and
                // HadLocked reports whether one was met.
                var pathToItem = GetPathToCalculate(morEntitys.FirstOrDefault(a => a.Operations.Any(b => b.Data == item)), itemEntity, true, out HadLocked);

                if (HadLocked)
                    lockedList.Add(item);

                if (!dict.ContainsKey(itemEntity))
                    dict.Add(itemEntity, pathToItem);
            }

            // The path walks left flags set. Clearing them lets InternalResourceCalculations use
            // the flags to mark operations that have already been assigned to an item.
            morEntitys.ForEach(a => a.ClearVisited());

            var r = new List<PathCalculationItem>();

            foreach (var operation in dict.Keys)
            {
                // Each key gives one item. A path operation that is not itself a key goes only to
                // the first key processed that reaches it.
                r.AddRange(InternalResourceCalculations(dict, operation));
            }

            var res = Normalize(r, orderedList, lockedList);

            return res;
        }

        /// <summary>
        /// Gives one item per entry of the calculation order, in that order, merging the results of
        /// every item whose operation has that task as Data. A task with no item makes First throw
        /// InvalidOperationException.
        /// </summary>
        private List<PathCalculationItem> Normalize(List<PathCalculationItem> inlist, List<IOperationTask> inorder, List<IOperationTask> lockedList)
        {
            var outlim = new List<PathCalculationItem>();
            foreach (var item in inorder)
            {
                var res = inlist.Where(p => p.OperatioToCalculate.Data == item);
                var o = new PathCalculationItem(res.First().OperatioToCalculate);
                o.CalculationResults.AddRange(res.SelectMany(p => p.CalculationResults));
                o.HasLocked = lockedList.Contains(item);
                outlim.Add(o);
            }

            return outlim;
        }

        /// <summary>
        /// Builds the item for one operation from its path. Entries that are keys of info are
        /// skipped unless they are the operation itself, so each ordered operation is listed only
        /// under its own item. With keys X then Y, X's path [X,P,Y] and Y's path [Y,P,Q], X gets X
        /// and P, and Y gets Y and Q, because P is already marked.
        /// </summary>
        private List<PathCalculationItem> InternalResourceCalculations(Dictionary<IOperationEntity, List<IOperationEntity>> info, IOperationEntity currentOperation)
        {
            if (currentOperation.Visited)
                return new List<PathCalculationItem>();

            var o = info[currentOperation];

            var operItem = new PathCalculationItem(currentOperation);
            var res = new List<PathCalculationItem>();

            res.Add(operItem);

            foreach (var item in o)
            {
                if (!item.Visited)
                    if (!info.ContainsKey(item) || item == currentOperation)
                    {
                        item.Visited = true;
                        operItem.CalculationResults.Add(new CalculationItem(item));

                    }
            }

            return res;
        }

        /// <summary>
        /// Walks predecessor links on the tasks themselves. The visited list only grows, so any
        /// predecessor reached a second time gives true, whether by a loop or by a second route to
        /// it.
        /// </summary>
        private bool FindCyclesInMOR(IOperationTask operation, List<IOperationTask> visited)
        {
            if (operation.Predacessors == null || !operation.Predacessors.Any())
                return false;

            foreach (var item in operation.Predacessors)
            {
                if (visited.Contains(item))
                    return true;
                else
                {
                    visited.Add(item);

                    if (this.FindCyclesInMOR(item, visited))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Retreive list of operations which must be calculated 
        /// </summary>
        /// <param name="mor">Manufacturing order</param>
        /// <param name="changinogperation">Changing operation</param>
        /// <param name="ommitLocked">flag to check if skip locked steps</param>
        /// <param name="schedulingContainer">Scheduling container</param>
        /// <param name="HadLocked">out parameter to notify if found any locked operations which cannot be moved</param>
        /// <returns>List of operations to calculate</returns>
        public List<IOperationTask> GetPathToCalculate(IManufacturingOrderTask mor, IOperationTask changinogperation, bool ommitLocked, SchedulingContainer schedulingContainer, out bool HadLocked)
        {
            var operation = changinogperation;
            // The entity is built with the caller's container, and the changing operation is found
            // by reference to its task.
            var entity = new ManufacturingOrderEntity(mor, schedulingContainer, true);
            var op = entity.Operations.FirstOrDefault(p => p.Data == operation);
            var res = new List<IOperationEntity>();

            entity.ClearVisited();
            // Collects the changing operation and the movable operations upstream of it, in order
            // from the roots down.
            res.AddRange(this.GetDirectPredacessorInWorkOrder(op, out HadLocked, ommitLocked));

            // Replaces forwardOrder with an empty list as a side effect of this call.
            this.forwardOrder = new List<IOperationTask>();

            // Flags are cleared again, so marks from the predecessor walk do not decide which
            // successors are skipped or checked for locks.
            entity.ClearVisited();
            bool foundlocked = false;
            res.AddRange(this.GetDirectSuccessorsInWorkOrder(op, out foundlocked, ommitLocked));
            if (foundlocked)
                HadLocked = true;

            var result = res.Select(p => p.Data).ToList();

            return result;
        }

        /// <summary>
        /// For each predecessor order, adds its operations through BaseData, then recurses into
        /// that order's own predecessors. An order reached by two routes contributes twice, and a
        /// loop of order links recurses without end.
        /// </summary>
        private List<IOperationEntity> GetAllPredecessorOperationsFromDifferentMors(IManufacturingOrderTask mor)
        {
            List<IOperationEntity> res = new List<IOperationEntity>();
            if (mor.Predacessor != null)
            {
                foreach (var item in mor.Predacessor)
                {
                    res.AddRange(item.Operations.Select(a => (a as IOperationEntity).BaseData as IOperationEntity).ToList());
                    res.AddRange(GetAllPredecessorOperationsFromDifferentMors(item));
                }
            }

            return res;
        }

        /// <summary>
        /// Retreive list of operations which must be calculated 
        /// </summary>
        /// <param name="entity">Manufacturing order entity</param>
        /// <param name="changinogperation">Changing operation</param>
        /// <param name="ommitLocked">flag to check if skip locked steps</param>
        /// <param name="HadLocked">out parameter to notify if found any locked operations which cannot be moved</param>
        /// <returns>List of operations to calculate</returns>
        public List<IOperationEntity> GetPathToCalculate(IManufacturingEntity entity, IOperationEntity changinogperation, bool ommitLocked, out bool HadLocked)
        {
            var operation = changinogperation;
            entity.ClearVisited();
            // Found by reference, so an entity from another order gives null.
            var res = entity.Operations.FirstOrDefault(p => p == operation);

            // Gives the upstream roots, the operations between them and the operation itself, each
            // marked visited.
            var predacessors = GetDirectPredacessorInWorkOrder(res, out HadLocked, ommitLocked);

            var pr = new List<IOperationEntity>();
            pr.AddRange(predacessors);

            if (predacessors.Any())
            {
                // The predecessor walk marked these. Unmarking them lets the successor walks reach
                // them again and apply the lock check when all their own predecessors are marked.
                predacessors.ForEach(p => p.Visited = false);

                // The flags persist across these walks, so the result covers everything downstream
                // of any collected predecessor. For A->C, B->C and A->D with C changing, the
                // predecessors are A, B and C, and D is added as a successor of A.
                foreach (var pd in predacessors)
                {
                    pd.Visited = true;

                    bool foundLocked = false;
                    var succResult = this.GetDirectSuccessorsInWorkOrder(pd, out foundLocked, ommitLocked);
                    pr.AddRange(succResult);
                    if (foundLocked)
                        HadLocked = true;
                }

                // Operations appear both as predecessors and as successors, so duplicates are
                // removed here.
                pr = pr.Distinct().ToList();
            }
            else
            {
                bool foundLocked = false;
                pr.AddRange(this.GetDirectSuccessorsInWorkOrder(res, out foundLocked, ommitLocked));
                if (foundLocked)
                    HadLocked = true;
            }

            return pr;
        }

        /// <summary>
        /// Each unvisited successor is marked before it is examined, so an operation is reported
        /// once per walk. Direct successors come first, then the deeper results: op-&gt;S1-&gt;T1
        /// plus op-&gt;S2 gives S1, S2, T1.
        /// </summary>
        internal List<IOperationEntity> GetDirectSuccessorsInWorkOrder(IOperationEntity operation, out bool foundLocked, bool ommitLocked = false)
        {
            foundLocked = false;
            var allResults = new List<IOperationEntity>();
            var morResults = new List<IOperationEntity>();

            foreach (var item in operation.Sucessors.Where(p => !p.ToEntity.Visited))
            {
                var op = item.ToEntity as IOperationEntity;
                op.Visited = true;

                // The CanMove check applies only when every predecessor of the successor is
                // already marked. Otherwise the successor is added and walked without the check.
                if (!op.Predacessors.Any(p => !p.FromEntity.Visited))
                {
                    if (ommitLocked && !op.Data.CanMove())
                    {
                        foundLocked = true;
                        // Returns only the direct successors gathered so far at this level. Deeper
                        // results already in morResults are not returned.
                        return allResults;
                    }
                    else
                    {
                        allResults.Add(op);
                        var foundLock = false;
                        morResults.AddRange(this.GetDirectSuccessorsInWorkOrder(op, out foundLock, ommitLocked));
                        if (foundLock)
                            foundLocked = true;
                    }
                }
                else
                {
                    allResults.Add(op);
                    var foundLock = false;
                    morResults.AddRange(this.GetDirectSuccessorsInWorkOrder(op, out foundLock, ommitLocked));
                    if (foundLock)
                        foundLocked = true;
                }
            }

            allResults.AddRange(morResults);
            return allResults;
        }

        internal List<IOperationTask> GetDirectSuccessorsInWorkOrder(IOperationTask operation, out bool foundLocked, bool ommitLocked = false)
        {
            // A new entity is built from the task's parent order, and First throws
            // InvalidOperationException if the task is not among its operations.
            var mor = new ManufacturingOrderEntity(operation.Parent as IManufacturingOrderTask, new SchedulingContainer(true), true);
            var result = this.GetDirectSuccessorsInWorkOrder(mor.Operations.First(p => p.Data == operation), out foundLocked, ommitLocked).Select(p => p.Data).ToList();
            return result;
        }

        /// <summary>
        /// Recursive walk upstream that returns operations after their predecessors: A-&gt;B-&gt;C
        /// started at C gives A, B, C. The Visited flag keeps an operation shared by several
        /// branches from being added twice.
        /// </summary>
        internal List<IOperationEntity> GetDirectPredacessorInWorkOrder(IOperationEntity operation, out bool foundLocked, bool ommitLocked = false)
        {
            List<IOperationEntity> result = new List<IOperationEntity>();
            foundLocked = false;

            if (operation.Predacessors == null || !operation.Predacessors.Any())
            {
                // With ommitLocked, a root that is already visited or cannot move is left out, and
                // either case sets foundLocked.
                if (ommitLocked)
                {
                    if (!operation.Visited && operation.Data.CanMove())
                    {
                        operation.Visited = true;
                        return new List<IOperationEntity> { operation };
                    }
                    else
                    {
                        foundLocked = true;
                        return new List<IOperationEntity>();
                    }
                }
                else
                {
                    if (!operation.Visited)
                    {
                        operation.Visited = true;
                        return new List<IOperationEntity> { operation };
                    }
                    else
                        return new List<IOperationEntity>();
                }
            }

            result = new List<IOperationEntity>();
            // Without ommitLocked, every predecessor is followed and CanMove is never consulted.
            if (!ommitLocked)
            {
                foreach (var pred in operation.Predacessors)
                {
                    var foundLock = false;
                    result.AddRange(GetDirectPredacessorInWorkOrder(pred.FromEntity as IOperationEntity, out foundLock, ommitLocked));
                    if (foundLock)
                        foundLocked = foundLock;
                }

                if (!operation.Visited)
                {
                    result.Add(operation);
                    operation.Visited = true;
                }
            }
            else
            {
                // Only predecessors that can move are followed. A locked predecessor and every
                // operation above it are left out of the result.
                foreach (var pred in operation.Predacessors.Where(p => (p.FromEntity as IOperationEntity).Data.CanMove()))
                {
                    var foundLock = false;
                    result.AddRange(GetDirectPredacessorInWorkOrder(pred.FromEntity as IOperationEntity, out foundLock, ommitLocked));
                    if (foundLock)
                        foundLocked = foundLock;
                }

                // A locked direct predecessor is added to the result of the loop above.
                foundLocked = foundLocked || operation.Predacessors.Any(p => !(p.FromEntity as IOperationEntity).Data.CanMove());

                // A locked operation is never added, and it sets foundLocked even when it is
                // already visited.
                if (!operation.Visited & operation.Data.CanMove())
                {
                    result.Add(operation);
                    operation.Visited = true;
                }
                else if (!operation.Data.CanMove())
                {
                    foundLocked = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps each other operation of the order whose transitive predecessors, followed through
        /// task links, do not include baseTask. Making any kept operation a predecessor of baseTask
        /// therefore closes no loop through predecessor links. Operations without predecessors are
        /// always kept.
        /// </summary>
        private List<IOperationTask> GetPredacessors(IManufacturingOrderTask mor, IOperationTask baseTask)
        {
            List<IOperationTask> res = new List<IOperationTask>();

            foreach (var item in mor.Operations.Where(p => p != baseTask))
            {
                if (item.Predacessors.Any())
                {
                    var cycle = new List<IOperationTask>();
                    this.CollectPredacessors(item, ref cycle);
                    if (!cycle.Contains(baseTask))
                        res.Add(item);
                }
                else
                {
                    res.Add(item);
                }
            }
            return res;
        }

        /// <summary>
        /// Appends every transitive predecessor depth first, with no visited check. A task reached
        /// by two routes is added twice, and a loop of predecessor links recurses without end.
        /// </summary>
        internal void CollectPredacessors(IOperationTask task, ref List<IOperationTask> list)
        {
            if (task != null && task.Predacessors.Any())
            {
                foreach (var item in task.Predacessors)
                {
                    list.Add(item);
                    CollectPredacessors(item, ref list);
                }
            }
        }

        List<IOperationTask> IPathRetriver.GetPossiblePredacessors(IManufacturingOrderTask mor, IOperationTask baseTask)
        {
            return GetPredacessors(mor, baseTask);
        }

        /// <summary>
        /// Tasks in calculation order, appended by the forward and backward retrievers and returned
        /// by the external path methods. Each of those calls assigns a new list first.
        /// </summary>
        List<IOperationTask> forwardOrder;

        /// <summary>
        /// Retreive path for given MOR with root at the end 
        /// </summary>
        /// <param name="mor">Manufaturing order</param>
        /// <returns>List of operations to calculate in forward direction</returns>
        public List<IPathCalculationItem> GetForwardCalculationPath(IManufacturingOrderTask mor)
        {
            var morEntity = new ManufacturingOrderEntity(mor, new SchedulingContainer(true), true);

            var res = new List<IPathCalculationItem>();
            cycleOrder = new List<string>();
            this.forwardOrder = new List<IOperationTask>();

            // Each pass starts from the first root not yet visited, until every operation without
            // predecessors has been taken. Operations whose region has no such root are never
            // reached.
            while (true)
            {
                var opEnt = morEntity.Operations.FirstOrDefault(p => !p.Predacessors.Any() && !p.Visited);

                if (opEnt == null)
                    break;

                this.ForwardPathRetriver(opEnt);
            }

            return res;
        }

        /// <summary>
        /// An operation is recorded only once all its predecessors are visited. If one is not, the
        /// walk moves up to it and returns, and the operation is recorded later, when it is reached
        /// from that predecessor. For A-&gt;C, B-&gt;C and C-&gt;D started at A, the order is A, B,
        /// C, D.
        /// </summary>
        private List<IOperationEntity> ForwardPathRetriver(IOperationEntity operation)
        {
            var res = new List<IOperationEntity>();

            if (!operation.Visited)
            {
                var predec = operation.Predacessors.FirstOrDefault(p => !p.FromEntity.Visited);

                if (predec != null)
                {
                    res.AddRange(this.ForwardPathRetriver(predec.FromEntity as IOperationEntity));
                    return res;
                }
                else
                {
                    operation.Visited = true;
                    cycleOrder.Add(operation.Data.TextInfo);
                    this.forwardOrder.Add(operation.Data);
                    res.Add(operation);
                }
            }

            // The next successor is searched again after each recursive call, because that call
            // may already have marked the others.
            while (true)
            {
                var succ = operation.Sucessors.FirstOrDefault(p => !p.ToEntity.Visited);

                if (succ == null)
                    break;

                res.AddRange(this.ForwardPathRetriver(succ.ToEntity as IOperationEntity));
            }

            return res;
        }

        /// <summary>
        /// Mirror of the forward walk: an operation is recorded only after all its successors, and
        /// the walk then moves to its predecessors. This gives dependent operations before the ones
        /// they depend on, in forwardOrder.
        /// </summary>
        private void BackwardPathRetriver(IOperationEntity operation)
        {
            if (!operation.Visited)
            {
                var succ = operation.Sucessors.FirstOrDefault(p => !p.ToEntity.Visited);

                if (succ != null)
                {
                    this.BackwardPathRetriver(succ.ToEntity as IOperationEntity);
                    return;
                }
                else
                {
                    operation.Visited = true;
                    cycleOrder.Add(operation.Data.TextInfo);
                    this.forwardOrder.Add(operation.Data);
                }
            }

            while (true)
            {
                var predec = operation.Predacessors.FirstOrDefault(p => !p.FromEntity.Visited);

                if (predec == null)
                    break;

                this.BackwardPathRetriver(predec.FromEntity as IOperationEntity);
            }
        }

        /// <summary>
        /// Backward calculation path for given MOR; not supported, always returns null
        /// </summary>
        /// <param name="mor">Manufaturing order</param>
        /// <returns>Always null</returns>
        public List<IPathCalculationItem> GetBackwardCalculationPath(IManufacturingOrderTask mor)
        {
            List<IPathCalculationItem> res = null;
            return res;
        }

        /// <summary>
        /// Get operation to recalculate, changed and all affected operations
        /// </summary>
        /// <param name="mor">Manufacturing order</param>
        /// <param name="schedulingContainer">Scheduling container</param>
        /// <param name="buildPredacessorsAndSucessors">flag to build predecessors and successors of operations</param>
        /// <returns>List of operations in forward calculation order</returns>
        public List<IOperationTask> GetForwardCalculationPathExternal(IManufacturingOrderTask mor, SchedulingContainer schedulingContainer, bool buildPredacessorsAndSucessors = true)
        {
            var morEntity = new ManufacturingOrderEntity(mor, schedulingContainer, buildPredacessorsAndSucessors);

            this.forwardOrder = new List<IOperationTask>();
            cycleOrder = new List<string>();

            while (true)
            {
                var opEnt = morEntity.Operations.FirstOrDefault(p => !p.Predacessors.Any() && !p.Visited);

                if (opEnt == null)
                    break;

                // Results come through the shared forwardOrder field, so the returned list is the
                // one this call filled.
                this.ForwardPathRetriver(opEnt);
            }

            return this.forwardOrder;
        }

        public List<IOperationTask> GetBackwardCalculationPathExternal(IManufacturingOrderTask mor, SchedulingContainer schedulingContainer, bool buildPredacessorsAndSucessors = true)
        {
            var morEntity = new ManufacturingOrderEntity(mor, schedulingContainer, buildPredacessorsAndSucessors);

            this.forwardOrder = new List<IOperationTask>();
            cycleOrder = new List<string>();

            while (true)
            {
                // Starts from operations without successors, so the returned list runs from the
                // last operations back to the first.
                var opEnt = morEntity.Operations.FirstOrDefault(p => !p.Sucessors.Any() && !p.Visited);

                if (opEnt == null)
                    break;

                this.BackwardPathRetriver(opEnt);
            }

            return this.forwardOrder;
        }

        /// <summary>
        /// Links orders by DocEntry pairs, then splits them into connected groups and sets levels.
        /// Grouping removes every grouped order from the caller's list, so afterwards the list
        /// holds only orders that no group took.
        /// </summary>
        public List<List<IManufacturingOrderTask>> GetListOfMorsConsideringAdvancedRelations(List<IManufacturingOrderTask> initialListOfMors, List<Tuple<int, int>> relations)
        {
            foreach (var item in initialListOfMors)
            {
                if (item.Predacessor == null)
                    item.Predacessor = new List<IManufacturingOrderTask>();
                if (item.Sucessors == null)
                    item.Sucessors = new List<IManufacturingOrderTask>();
            }

            foreach (var relation in relations)
            {
                // Item1 names the order that gains a successor and Item2 the one that gains a
                // predecessor. Pairs naming an order not in the list are ignored, and the Contains
                // checks keep a repeated pair from linking twice.
                if (initialListOfMors.Any(p => p.DocEntry == relation.Item1) && initialListOfMors.Any(r => r.DocEntry == relation.Item2))
                {
                    var parent = initialListOfMors.Where(r => r.DocEntry == relation.Item1).First();
                    var child = initialListOfMors.Where(r => r.DocEntry == relation.Item2).First();

                    if (!parent.Sucessors.Contains(child))
                        parent.Sucessors.Add(child);
                    if (!child.Predacessor.Contains(parent))
                        child.Predacessor.Add(parent);
                }
            }

            var groupsWithMors = GroupOfMors(initialListOfMors);

            SetLevels(groupsWithMors);

            return groupsWithMors;
        }

        /// <summary>
        /// Orders with no successors get level 1, and each step through predecessors adds one. The
        /// highest level reached wins, so an order reached by routes of length 2 and 3 keeps the
        /// level of the longer route.
        /// </summary>
        private void SetLevels(List<List<IManufacturingOrderTask>> groupsOfMors)
        {
            foreach (var group in groupsOfMors)
            {
                // Tracked per group, so a level set while walking one group does not stop the walk
                // of another group.
                List<IManufacturingOrderTask> alreadySetMors = new List<IManufacturingOrderTask>();
                foreach (var item in group.Where(a => a.Sucessors.Count == 0).ToList())
                {
                    SetCurrentLevelToCurrentMorRecursive(1, item, ref alreadySetMors);
                }
            }
        }

        private void SetCurrentLevelToCurrentMorRecursive(int level, IManufacturingOrderTask mor, ref List<IManufacturingOrderTask> alreadySetMors)
        {
            // The walk goes on through an order only when its level rises; an order already on the
            // current walk is not entered again, so looped predecessor links end.
            if (alreadySetMors.Contains(mor) && (mor.Level >= level || levelPath.Contains(mor)))
                return;

            if (!alreadySetMors.Contains(mor))
                alreadySetMors.Add(mor);
            mor.Level = level;

            // levelPath holds the orders on the current recursion chain. Each is added before
            // descending and removed after, so the list is empty again once a walk ends.
            levelPath.Add(mor);
            foreach (var predacesor in mor.Predacessor)
            {
                SetCurrentLevelToCurrentMorRecursive(level + 1, predacesor, ref alreadySetMors);
            }
            levelPath.Remove(mor);
        }

        private readonly List<IManufacturingOrderTask> levelPath = new List<IManufacturingOrderTask>();

        /// <summary>
        /// Starts from orders without successors, lowest Priority first. Each start moves its whole
        /// connected set of orders into a group, so later starts already taken are skipped. Any
        /// exception ends the work and returns the groups built so far.
        /// </summary>
        internal List<List<IManufacturingOrderTask>> GroupOfMors(List<IManufacturingOrderTask> initialListOfMors)
        {
            var groupOfMors = new List<List<IManufacturingOrderTask>>();

            try
            {
                // ToList takes a snapshot, because the orders are removed from initialListOfMors
                // during the loop.
                foreach (var item in initialListOfMors.Where(p => p.Sucessors.Count == 0).OrderBy(p => p.Priority).ToList())
                {
                    if (initialListOfMors.Any(a => a == item))
                        MoveMorsOfOneGroupFromListToGroup(item, ref initialListOfMors, ref groupOfMors);
                }
            }
            catch
            {
                return groupOfMors;
            }

            return groupOfMors;
        }

        /// <summary>
        /// Places an order in each existing group that holds a related order, then removes it from
        /// the list and moves on to its successors and predecessors still in the list.
        /// </summary>
        internal void MoveMorsOfOneGroupFromListToGroup(IManufacturingOrderTask mor, ref List<IManufacturingOrderTask> initialListOfMors, ref List<List<IManufacturingOrderTask>> groupsWithMors)
        {
            var morToMove = mor;
            bool isMorAlreadyInGroup = false;
            foreach (var group in groupsWithMors)
            {
                if (group.Any(p => p.Predacessor.Contains(morToMove)))
                {
                    // Goes before the first member that depends on it. Starting from sink S, its
                    // predecessor P makes the group [P, S].
                    group.Insert(group.IndexOf(group.Where(p => p.Predacessor.Contains(morToMove)).FirstOrDefault()), morToMove);
                    isMorAlreadyInGroup = true;
                }
                else if (group.Any(p => p.Sucessors.Contains(morToMove)))
                {
                    var index = group.IndexOf(group.Where(p => p.Sucessors.Contains(morToMove)).FirstOrDefault());
                    // Goes after the first member that has it as a successor. If that member is
                    // last, it goes at that member's index, before it. With group [X, Y], an order
                    // that is X's successor gives [X, M, Y], while group [X] gives [M, X].
                    group.Insert(index + 1 < group.Count ? index + 1 : index, morToMove);
                    isMorAlreadyInGroup = true;
                }
            }

            if (!isMorAlreadyInGroup)
            {
                var list = new List<IManufacturingOrderTask>();
                list.Add(morToMove);
                groupsWithMors.Add(list);
            }

            initialListOfMors.Remove(morToMove);

            foreach (var parent in morToMove.Sucessors)
            {
                if (initialListOfMors.Any(a => a == parent))
                    MoveMorsOfOneGroupFromListToGroup(parent, ref initialListOfMors, ref groupsWithMors);
            }

            foreach (var child in morToMove.Predacessor)
            {
                if (initialListOfMors.Any(a => a == child))
                    MoveMorsOfOneGroupFromListToGroup(child, ref initialListOfMors, ref groupsWithMors);
            }
        }

        /// <summary>
        /// Gives the operation's entity plus every operation connected to it through predecessor or
        /// successor links in either direction, that is, its whole connected set.
        /// </summary>
        internal IEnumerable<IBaseEntity> GetAllRelatedTaskItems(IBaseTask operationInThatMor, SchedulingContainer schedulingContainer)
        {
            var op = schedulingContainer.GetEntity(operationInThatMor) as IOperationEntity;

            List<IBaseEntity> allRelatedTasks = new List<IBaseEntity>();
            GetAllRelatedTasksRecursively(op, ref allRelatedTasks);

            return allRelatedTasks.Distinct();
        }

        /// <summary>
        /// Collects the entity and all of its directly and indirectly related predecessors and successors
        /// </summary>
        /// <param name="entity">Operation entity</param>
        /// <param name="allRelatedTasks">List of collected related entities</param>
        /// <returns>List of collected related entities</returns>
        private IEnumerable<IBaseEntity> GetAllRelatedTasksRecursively(IOperationEntity entity, ref List<IBaseEntity> allRelatedTasks)
        {
            // Only the first call needs this check. Recursive calls add the entity before entering
            // it.
            if (!allRelatedTasks.Contains(entity))
                allRelatedTasks.Add(entity);

            GetAllPredacessorRecursively(entity, ref allRelatedTasks);

            GetAllSuccessorRecursively(entity, ref allRelatedTasks);

            return allRelatedTasks;
        }

        private void GetAllSuccessorRecursively(IOperationEntity entity, ref List<IBaseEntity> allRelatedTasks)
        {
            foreach (var item in entity.Sucessors)
            {
                // Each neighbour is added before recursing into it, so the Contains check enters
                // every entity once and loops end.
                if (!allRelatedTasks.Contains(item.ToEntity))
                {
                    allRelatedTasks.Add(item.ToEntity);
                    this.GetAllRelatedTasksRecursively(item.ToEntity as IOperationEntity, ref allRelatedTasks);
                }
            }
        }

        private void GetAllPredacessorRecursively(IOperationEntity entity, ref List<IBaseEntity> allRelatedTasks)
        {
            foreach (var item in entity.Predacessors)
            {
                // Same rule as for successors: entities already in the list are not entered again.
                if (!allRelatedTasks.Contains(item.FromEntity))
                {
                    allRelatedTasks.Add(item.FromEntity);
                    this.GetAllRelatedTasksRecursively(item.FromEntity as IOperationEntity, ref allRelatedTasks);
                }
            }
        }
    }
}
