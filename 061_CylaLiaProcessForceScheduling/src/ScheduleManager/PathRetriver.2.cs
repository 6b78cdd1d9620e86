using CylaLia.ProcessForce.Scheduling.Exceptions;
using CylaLia.ProcessForce.Scheduling.Resources;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.Scheduling.Task.Realtions;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics.Custom;
using CylaLia.ProcessForce.Scheduling.Informations;

namespace CylaLia.ProcessForce.Scheduling.ScheduleManager
{
    internal class PathRetriver : IPathRetriver
    {
        private LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(ScheduleManager.PathRetriver));
        /// <summary>
        /// Operations on the current DFS stack; each method removes its entry before returning, so
        /// the set is empty between top-level calls.
        /// </summary>
        private HashSet<IOperationTask> _visited = new HashSet<IOperationTask>();

        /// <param name="settings">Settings</param>
        public PathRetriver(ISchuedulingSettings settings)
        {
            this._settings = settings;

        }

        public ISchuedulingSettings Settings => _settings;

        public List<IOperationTask> GetPossiblePredacessors(IManufacturingOrderTask mor, IOperationTask baseTask)
        {
            // Keys are fresh GUIDs and values are DocNumbers, or Start text when DocNumber is 0;
            // the values form the current path in insertion order.
            IDictionary<string, string> voncovered = new Dictionary<string, string>();
            return DFSPredacessors(mor, baseTask, ref voncovered);
        }


        public List<List<string>> FindCyclesInMOR(IManufacturingOrderTask mor)
        {
            IDictionary<string, string> voncovered = new Dictionary<string, string>();
            // Starts from the first operation only, so an order with no operations throws.
            return FindCyclesInGraph(0, mor.Operations[0],voncovered);
        }
        
        public List<IPathCalculationItem> GetForwardCalculationPath(IManufacturingOrderTask mor)
        {
            IDictionary<string, string> voncovered = new Dictionary<string, string>();
            IDictionary<string, string> privouslyCalculated = new Dictionary<string, string>();
            List<IPathCalculationItem> pathCalculationItem = new List<IPathCalculationItem>();
            forwardDFS(mor.Operations[0], voncovered, pathCalculationItem,ref privouslyCalculated);
            return pathCalculationItem;
        }
       
        public List<IPathCalculationItem> GetBackwardCalculationPath(IManufacturingOrderTask mor)
        {
            IDictionary<string, string> voncovered = new Dictionary<string, string>();
            IDictionary<string, string> privouslyCalculated = new Dictionary<string, string>();
            List<IPathCalculationItem> pathCalculationItem = new List<IPathCalculationItem>();
            backwardDFS(mor.Operations[0], voncovered, pathCalculationItem,ref privouslyCalculated);
            return pathCalculationItem;
        }

        public List<IOperationTask> GetForwardCalculationPathExternal(IManufacturingOrderTask mor, SchedulingContainer schedulingContainer, bool buildPredacessorsAndSucessors = true)
        {
            List<IOperationTask> pathList = new List<IOperationTask>();
            try
            {
                QueryExecutor qe = ((QueryExecutor)schedulingContainer.QueryExecutor);
                // A result of 0 means no order was found, and only the order's own operations are
                // appended.
                int firstDocEntry = qe.GetFirstMORBasedOnDates(true);
                if (firstDocEntry != 0)
                    DFSPath(mor, schedulingContainer, firstDocEntry, pathList, false);

                foreach (IOperationTask o in mor.Operations)
                {
                    // The comparer also treats any item in Plan or Unknown state as a match, so an
                    // operation is skipped once the list holds any Plan or Unknown entry.
                    if (!pathList.Contains(o, (a, b) => { return a.DocNumber == b.DocNumber || (a.TaskState == TaskState.Plan || a.TaskState == TaskState.Unknown); }))
                        pathList.Add(o);
                }
            }
            catch (ScheduleCyclesException) { }
            catch (Exception exc) {
                extreemeSource.LogError(exc);
                System.Diagnostics.Debug.WriteLine(exc.Message);
                throw; }
            return pathList;
        }

        public List<IOperationTask> GetBackwardCalculationPathExternal(IManufacturingOrderTask mor, SchedulingContainer schedulingContainer,bool buildPredacessorsAndSucessors=true)
        {
            List<IOperationTask> pathList = new List<IOperationTask>();
            try
            {
                QueryExecutor qe = ((QueryExecutor)schedulingContainer.QueryExecutor);
                int firstDocEntry = qe.GetFirstMORBasedOnDates(false);
                if (firstDocEntry != 0)
                    DFSPath(mor, schedulingContainer,firstDocEntry, pathList, true);

                foreach (IOperationTask o in mor.Operations)
                {
                    if (!pathList.Contains(o, (a, b) => { return a.DocNumber == b.DocNumber || (a.TaskState == TaskState.Plan || a.TaskState == TaskState.Unknown); }))
                        pathList.Add(o);
                }
            }
            catch (ScheduleCyclesException) { }
            catch (Exception e) {
                extreemeSource.LogError(e);
                throw; }

            return pathList;
        }
        
        #region private
       
    
        /// <summary>
        /// Returns the cycles reachable backwards from operationTask as lists of DocNumber text, or
        /// null when none is found.
        /// </summary>
        private List<List<string>> FindCyclesInGraph(int v, IOperationTask operationTask, IDictionary<string, string> voncovered)
        {
            if (_visited.Contains(operationTask))
                return null;

            List<List<string>> ret = null;
            _visited.Add(operationTask);
            int prevSize = voncovered.Count;
            string sKey = Guid.NewGuid().ToString();

            voncovered.Add(sKey, operationTask.DocNumber == 0 ? operationTask.Start.ToString() : operationTask.DocNumber.ToString());
            // Stops with no cycle when there are no predecessors or the operation's state differs
            // from its order's state.
            if (operationTask.Predacessors.Count == 0 || operationTask.ManufacturingOrder.TaskState!= operationTask.TaskState)
            {
                _visited.Remove(operationTask);
                return null;
            }

            foreach (IOperationTask o in operationTask.Predacessors)
            {
                // Closed predecessors, and those whose state differs from their order, do not take
                // part in cycles.
                if ((o.TaskState == TaskState.Closed) || o.ManufacturingOrder.TaskState != o.TaskState)
                    continue;

                if (voncovered.Values.Contains(o.DocNumber.ToString()))
                {
                    // The current node is removed from the path before the cycle is read, so the
                    // returned cycle does not include it.
                    voncovered.Remove(sKey);
                    _visited.Remove(operationTask);
                    // Cycle length is counted from the first path entry equal to o. Example: path
                    // 10,20,30 with o=20 gives 3-1=2 entries, so the cycle is 20,30.
                    int currentCycleSize = voncovered.Values.Count - voncovered.Values.TakeWhile(p => p != o.DocNumber.ToString()).Count();

                    List<string> cycleItem = voncovered.Values.Skip(voncovered.Values.Count-currentCycleSize).ToList();

                    if (ret == null)
                        ret = new List<List<string>>();

                    ret.Add(cycleItem);

                    return ret;
                }

                List<List<string>> retCalculated = FindCyclesInGraph(v + 1, o, voncovered);

                if (retCalculated != null)
                {
                    _visited.Remove(operationTask);
                    if (ret == null)
                        ret = new List<List<string>>();

                    ret = ret.Union(retCalculated).ToList();
                    retCalculated.Clear();
                }

                // Trims the path back to its size on entry after each branch; removing the same
                // key again does nothing, so this only ends if one removal restores the size.
                while (voncovered.Count != prevSize)
                    voncovered.Remove(sKey);
            }
           
            _visited.Remove(operationTask);
            return ret;

        }

        /// <summary>
        /// With a DocEntry, walks the order path from the query; without one, takes every container
        /// operation that has no predecessors or is Closed.
        /// </summary>
        private void DFSPath(IManufacturingOrderTask mor, SchedulingContainer schedulingContainer, int docEntry, List<IOperationTask> pathList, bool buildPredacessorsAndSucessors= true)
        {
            try
            {
                if (mor.DocEntry != 0)
                {
                    IEnumerable<IManufacturingOrderTask> morsWithoutOperations;
                    List<IManufacturingOrderTask> footerpath;
                    List<IManufacturingOrderTask> headerpath = ((QueryExecutor)schedulingContainer.QueryExecutor).BuildMORPath(mor, docEntry, buildPredacessorsAndSucessors, out morsWithoutOperations);
                    IEnumerable<IManufacturingOrderTask> calcualtedPath = headerpath;
                    if (buildPredacessorsAndSucessors)
                    {
                        footerpath = ((QueryExecutor)schedulingContainer.QueryExecutor).BuildMORPath(mor, docEntry, false);
                        calcualtedPath = headerpath.Union(footerpath);
                    }
                    else
                    {
                        calcualtedPath = headerpath.Union(morsWithoutOperations);
                    }

                    foreach (IManufacturingOrderTask o in calcualtedPath)
                    {
                        System.Diagnostics.Debug.WriteLine($"Calculating MO {o.DocNumber}");

                        ((Root)schedulingContainer.AllEntities[0]).BaseData = o;

                        ((Root)schedulingContainer.AllEntities[0]).ClearVisited();
                        foreach (IOperationTask op in schedulingContainer.OperationTasks.Where(v=>v.ManufacturingOrder.DocEntry==o.DocEntry))
                        {
                            
                            if (op.Predacessors.Count == 0 || op.TaskState == TaskState.Closed)
                                pathList.Add(op);
                        }
                        DFSPath(calcualtedPath, pathList);
                        System.Diagnostics.Debug.WriteLine($"Calculated MO {o.DocNumber}");
                    }

                    // Operations of the given order not reached by the walk go at the end.
                    List<IOperationTask> lastOps = mor.Operations.Where(v => !pathList.Contains(v)).ToList();
                    foreach (IOperationTask o in lastOps)
                    {
                        pathList.Add(o);
                    }
                }
                else
                {
                    foreach (IOperationTask o in schedulingContainer.OperationTasks)
                    {
                        if (o.Predacessors.Count == 0 || o.TaskState == TaskState.Closed)
                            pathList.Add(o);
                    }
                }
            }
            catch (Exception exc)
            {
                extreemeSource.LogError(exc);
                throw;
            }
        }


        #region very old 

        /// <summary>
        /// Walks predecessors back to operations without predecessors, adds them, then continues
        /// with the other operations of the same order.
        /// </summary>
        private IOperationTask DFSPath(IOperationTask operationTask, IDictionary<string, string> voncovered, List<IOperationTask> operations)
        {
            if (_visited.Contains(operationTask) || (operations.Count>0 && operations.Contains(operationTask)))
                return null;

            _visited.Add(operationTask);
            int prevSize = voncovered.Count;
            string sKey = Guid.NewGuid().ToString();

            voncovered.Add(sKey, operationTask.DocNumber == 0 ? operationTask.Start.ToString() : operationTask.DocNumber.ToString());


            if (operationTask.Predacessors.Count == 0)
            {
              
                if(!operations.Contains(operationTask))
                    operations.Add(operationTask);

                foreach (IOperationTask o in operationTask.ManufacturingOrder.Operations)
                {
                 
                    // Skips itself, operations whose state differs from their order's, and
                    // operations already added.
                    if (o.DocEntry == operationTask.DocEntry || o.ManufacturingOrder.TaskState != o.TaskState || operations.Contains(o))
                        continue;

                 
                    DFSPath(o, voncovered, operations);
                }

                _visited.Remove(operationTask);
                return operationTask;
            }

            foreach (IOperationTask o in operationTask.Predacessors)
            {
             

                DFSPath(o, voncovered, operations);
               
                while (voncovered.Count != prevSize)
                    voncovered.Remove(sKey);
            }

            _visited.Remove(operationTask);
            return null;


        }
        #endregion

        private void DFSPath(IEnumerable<IManufacturingOrderTask> calcualtedPath, List<IOperationTask> pathList)
        {
            foreach (IManufacturingOrderTask mor in calcualtedPath)
            {
                foreach (IOperationTask operationTask in mor.Operations)
                {
                    DFSPath(operationTask, new Dictionary<string, string>(), pathList);
                }
                // The last order in the sequence is walked a second time.
                if (calcualtedPath.Last() == mor)
                    foreach (IOperationTask o in mor.Operations)
                    {
                        DFSPath(o, new Dictionary<string, string>(), pathList);
                    }

            }

            foreach (IManufacturingOrderTask mor in calcualtedPath)
            {
                foreach (IOperationTask o in mor.Operations)
                {
                    if (!pathList.Contains(o, (a, b) => { return a.DocNumber == b.DocNumber || (a.TaskState == TaskState.Plan || a.TaskState == TaskState.Unknown); }))
                        pathList.Add(o);
                }

            }

        }



        /// <summary>
        /// Collects the operations of mor that are not on the current path and do not list op as a
        /// predecessor.
        /// </summary>
        private List<IOperationTask> DFSPredacessors(IManufacturingOrderTask mor, IOperationTask op, ref IDictionary<string,string> voncovered)
        {
            List<IOperationTask> ret = new List<IOperationTask>();
            if (_visited.Contains(op))
                return ret;

            _visited.Add(op);
            int prevSize = voncovered.Count;
            string sKey = Guid.NewGuid().ToString();
            voncovered.Add(sKey, op.DocNumber == 0 ? op.Start.ToString() : op.DocNumber.ToString()); ;


            foreach (IOperationTask o in op.Predacessors)
            {
                List<IOperationTask> retCalculated = DFSPredacessors(o.ManufacturingOrder, o, ref voncovered);
                if (retCalculated != null)
                {

                    _visited.Remove(op);
                    ret.AddRange(retCalculated);
                    retCalculated.Clear();
                }

                while (voncovered.Count != prevSize)
                    voncovered.Remove(sKey);
            }

            // Fixed to CLOSE, so only the CLOSE branch below has any effect.
            RelationType relationType = RelationType.CLOSE;
                
                   

            foreach(IOperationTask o in mor.Operations)
            {
                if (voncovered.Values.Contains(o.DocNumber.ToString()))
                    continue;

                switch (relationType)
                {
                    case RelationType.CLOSE:
                        if (o.Predacessors.Count(p => p.DocNumber == op.DocNumber) == 0)
                        {
                            if (!ret.Contains(o))
                                ret.Add(o);
                        }
                        break;
                    case RelationType.PALRA:
                        break;
                    case RelationType.PLRA:
                        break;
                    default:
                        break;
                }

            }



            return ret;

        }

        /// <summary>
        /// Depth-first over successors in the same order; each new item inherits the results of
        /// every item already on the path, and visited nodes add no item but are still traversed.
        /// </summary>
        private void forwardDFS(IOperationTask operation, IDictionary<string,string> voncovered, List<IPathCalculationItem> totalpath, ref IDictionary<string,string> privouslyCalculated)
        {
            PathCalculationItem ret = _visited.Contains(operation) ? null : new PathCalculationItem(operation);

            if (ret != null)
            {
                for (int i = totalpath.Count - 1; i >= 0; i--)
                {
                    ret.CalculationResults.AddRange(totalpath[i].CalculationResults);
                }
                totalpath.Add(ret);
            }
            _visited.Add(operation);
            int prevSize = voncovered.Count;
            string sKey = Guid.NewGuid().ToString();
            voncovered.Add(sKey, operation.DocNumber == 0 ? operation.Start.ToString() : operation.DocNumber.ToString());
            foreach (IOperationTask o in operation.ManufacturingOrder.Operations)
            {
                // o is followed only if it lists this operation as a predecessor in a matching
                // state and is not already on the path.
                if (    o.Predacessors.Count(
                            p => p.DocNumber == operation.DocNumber &&
                                 p.ManufacturingOrder.TaskState == p.TaskState) == 0 ||
                        voncovered.Values.Contains(o.DocNumber.ToString()))
                    continue;

                // With relations off, only operations in orders listed as successors of this order
                // are followed.
                if (!Settings.TakeIntoAccountRelations)
                {
                    if (operation.ManufacturingOrder.Sucessors.Count(v=>v.DocEntry == o.ManufacturingOrder.DocEntry)==0)
                        continue;
                }

                forwardDFS(o, voncovered,totalpath, ref privouslyCalculated);
               
                while (voncovered.Count != prevSize)
                    voncovered.Remove(sKey);
            }


            // A second visit to the same DocNumber marks the item as previously calculated instead
            // of recording it again.
            if (privouslyCalculated.Keys.Contains(operation.DocNumber.ToString()))
            {
                if (ret != null)
                    ret.PreviouslyCalculated = true;
            }
            else
                privouslyCalculated.Add(operation.DocNumber.ToString(), operation.DocNumber.ToString());

            if (ret != null)
                ret.HasLocked = ret.CalculationResults.Count(v=>v.Entity.Locked) > 0;

            _visited.Remove(operation);


        }
        /// <summary>
        /// Mirror of forwardDFS that follows predecessors; an operation is marked visited before
        /// its item is added.
        /// </summary>
        private void backwardDFS(IOperationTask operation, IDictionary<string, string> voncovered, List<IPathCalculationItem> path, ref IDictionary<string, string> privouslyCalculated)
        {

            PathCalculationItem ret = _visited.Contains(operation) ? null : new PathCalculationItem(operation);
            _visited.Add(operation);

            if (ret != null)
            {
                for (int i = path.Count - 1; i >= 0; i--)
                {
                    ret.CalculationResults.AddRange(path[i].CalculationResults);
                }
                path.Add(ret);
            }

            int prevSize = voncovered.Count;
            string sKey = Guid.NewGuid().ToString();
            voncovered.Add(sKey, operation.DocNumber == 0 ? operation.Start.ToString() : operation.DocNumber.ToString());
            

            foreach (IOperationTask o in operation.Predacessors)
            {
                if (voncovered.Values.Contains(o.DocNumber.ToString()))
                    continue;


                backwardDFS(o, voncovered, path,ref privouslyCalculated);

               

                while (voncovered.Count != prevSize)
                    voncovered.Remove(sKey);


            }



            if (privouslyCalculated.Keys.Contains(operation.DocNumber.ToString()))
            {
                if (ret != null)
                    ret.PreviouslyCalculated = true;
            }
            else
                privouslyCalculated.Add(operation.DocNumber.ToString(), operation.DocNumber.ToString());

            if(ret!=null)
              ret.HasLocked = ret.CalculationResults.Count(v => v.Entity.Locked) > 0;

            _visited.Remove(operation);
        }


        private ISchuedulingSettings _settings = null;   

        #endregion

    }
}
