/*
 * Builds a process-flow model for a manufacturing order. It loads the order and turns its routing
 * operations and resources into Operation and Resource models, linked by predecessor relations.
 * Resources then get actual quantities and statuses from query results, and every operation gets a
 * distance from a chosen zero-point operation. On request it also adds the orders linked to this
 * one through predecessor orders, each with its own operations flow. Data flows from
 * GetProcessFlow through GetOperationsFlowForManufacturingOrder into the model builders and then
 * into the quantity, status and distance passes, in that order.
 */
namespace CylaLia.AppEngine.PPF.Api.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using CylaLia.AppEngine.Base.Infrastructure.Security;
    using CylaLia.AppEngine.Base.Infrastructure.Services;
    using static CylaLia.AppEngine.PPF.Api.Queries.Query;
    using static CylaLia.AppEngine.PPF.Api.Tools.Tools;
    using CylaLia.AppEngine.PPF.Models.ProductionProcessFlow;
    using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
    using CylaLia.ProcessForce.API.Tools;

    using StructureMap;

    /// <summary>
    /// Session and Token, used in the methods below, are members inherited from BaseSecureService.
    /// </summary>
    public class ProductionProcessFlowService : BaseSecureService, IProductionProcessFlowService
    {
        public ProductionProcessFlowService(Session session, IContainer container)
            : base(session, container)
        {
        }

        /// <summary>
        /// Passes a specific resource line, so the zero point for distances is the operation that
        /// owns that resource.
        /// </summary>
        public ManufacturingOrdersFlow GetProcessFlowForMorResourceLineNum(int MORDocEntry, int MORResourceLineNum, bool AllMORs = false)
        {
            return this.GetProcessFlow(MORDocEntry, MORResourceLineNum, AllMORs);
        }

        /// <summary>
        /// Passes no resource line, so the first resource of the order decides the zero-point
        /// operation.
        /// </summary>
        public ManufacturingOrdersFlow GetProcessFlowForMor(int MORDocEntry, bool AllMORs = false)
        {
            return this.GetProcessFlow(MORDocEntry, null, AllMORs);
        }

        /// <summary>
        /// The requested order is always the first entry of the result. Other orders are added only
        /// when AllMORs is true.
        /// </summary>
        public ManufacturingOrdersFlow GetProcessFlow(int MORDocEntry, int? MORResourceLineNum, bool AllMORs = false)
        {
            var OperationsFlow = new OperationsFlow();
            var ManufacturingOrdersFlow = new ManufacturingOrdersFlow();
            var mor = PFTools.GetManufacturingOrder(this.Session, MORDocEntry);
            var currentManufacturingOrder = this.CreateManufacturingOrder(mor);
            // The requested order is added before any related orders, so it is always part of the
            // result even when AllMORs is false.
            ManufacturingOrdersFlow.AddManufacturingOrder(currentManufacturingOrder);
            // With no resource line number, the first resource of the order is used. If nothing
            // matches, MORResource is null and no operation is used as the zero point.
            var MORResource = MORResourceLineNum == null
                                  ? mor.RoutingOperationResources.FirstOrDefault() as CylaLia.ProcessForce.Scheduling.Task.IResourceTask
                                  : mor.RoutingOperationResources.FirstOrDefault(r => r.U_LineNum == MORResourceLineNum) as CylaLia.ProcessForce.Scheduling.Task.IResourceTask;
            // This is null when no resource was found or when the resource's Parent is not an
            // IOperationTask. GetOperationsFlowForManufacturingOrder then picks a root operation
            // itself.
            var OperationToCountDistancesFrom = MORResource?.Parent as CylaLia.ProcessForce.Scheduling.Task.IOperationTask;
            currentManufacturingOrder.OperationsFlow = this.GetOperationsFlowForManufacturingOrder(mor, OperationToCountDistancesFrom);
            // Both PFTools name caches are cleared once the requested order's flow is built. Names
            // looked up for related orders below still go through PFTools.
            PFTools.ClearOprationsNamesCache();
            PFTools.ClearResourcesNamesCache();

            if (AllMORs)
            {
                var MORDocEntryListWithAllRelations = mor.GetListOfMorsWithAllRelationsToCurrentMor();
                // The relation list from the order and the requested DocEntry are handed to
                // SchedulingTools, which returns the order documents to walk.
                var manufacturingOrdersList = CylaLia.ProcessForce.API.Tools.SchedulingTools.GetManufacturingOrderWithReleatedOrders(this.Token, MORDocEntry, MORDocEntryListWithAllRelations);
                foreach (IManufacturingOrder mo in manufacturingOrdersList)
                {
                    var ps = this.CreateManufacturingOrder(mo);
                    // Each loaded order is paired with each of its predecessor orders. An order
                    // whose Predacessor collection is empty only enters the result as another
                    // order's predecessor.
                    foreach (CylaLia.ProcessForce.Scheduling.Task.IManufacturingOrderTask cmo in (mo as CylaLia.ProcessForce.Scheduling.Task.IManufacturingOrderTask).Predacessor)
                    {
                        var psPred = this.CreateManufacturingOrder(cmo as IManufacturingOrder);
                        // The two flags tell which side of the pair needs an operations flow.
                        // Item1 refers to ps and Item2 to psPred, and a flow is only built when
                        // its flag is true.
                        var flag = ManufacturingOrdersFlow.AddManufacturingOrders(ps, psPred);
                        if (flag.Item1)
                        {
                            // The zero-point operation is passed only to the order whose DocEntry
                            // it shares. Every other order falls back to its own root operation.
                            ps.OperationsFlow = this.GetOperationsFlowForManufacturingOrder(mo, mo.DocEntry == OperationToCountDistancesFrom?.DocEntry ? OperationToCountDistancesFrom : null);
                        }

                        if (flag.Item2)
                        {
                            psPred.OperationsFlow = this.GetOperationsFlowForManufacturingOrder(cmo as IManufacturingOrder, cmo.DocEntry == OperationToCountDistancesFrom?.DocEntry ? OperationToCountDistancesFrom : null);
                        }
                    }
                }
            }

            return ManufacturingOrdersFlow;
        }

        private OperationsFlow GetOperationsFlowForManufacturingOrder(CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder Mor, CylaLia.ProcessForce.Scheduling.Task.IOperationTask OperationToCountDistancesFrom = null)
        {
            var OperationsFlow = new OperationsFlow();
            // The first routing operation and its resources are added before the loop. This way an
            // order whose operations have no predecessors still shows at least one operation.
            var firstOperation = Mor.RoutingOperations.FirstOrDefault();
            var processFlowOperation = CreateProcessFlowOperation(firstOperation);
            OperationsFlow.AddOperation(processFlowOperation);
            this.AddResourcesToOperation(processFlowOperation, firstOperation as CylaLia.ProcessForce.Scheduling.Task.IOperationTask);
            // Each pass creates fresh models for the operation and its predecessors. AddOperations
            // returns flags, and resources are attached only on the side whose flag is true, so
            // they are not repeated when a model is reused.
            foreach (var routingOperation in Mor.RoutingOperations)
            {
                var task = routingOperation as CylaLia.ProcessForce.Scheduling.Task.IOperationTask;
                var currentOperation = this.CreateProcessFlowOperation(routingOperation);
                foreach (CylaLia.ProcessForce.Scheduling.Task.IOperationTask predacessor in task.Predacessors)
                {
                    var pfoPredOperation = this.CreateProcessFlowOperation(predacessor as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperations);
                    var addReso = OperationsFlow.AddOperations(currentOperation, pfoPredOperation);
                    if (addReso.Item1)
                    {
                        this.AddResourcesToOperation(currentOperation, task);
                    }

                    if (addReso.Item2)
                    {
                        this.AddResourcesToOperation(pfoPredOperation, predacessor);
                    }
                }
            }

            // Quantities are filled first, then statuses, and both are keyed by (MORDocEntry,
            // MOR16LineNum). Distances come last because they depend only on the relations built
            // above.
            this.AddActualQuantityToResources(ref OperationsFlow);
            this.AddStatusToResources(ref OperationsFlow);

            Operation OperationToCountDistancesFromFlowData = null;
            if (OperationToCountDistancesFrom != null)
            {
                // This is a new model built from the task. SetDistances matches operations by Id,
                // so it does not need to be the same instance as the one in the flow.
                OperationToCountDistancesFromFlowData = this.CreateProcessFlowOperation(OperationToCountDistancesFrom as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperations);
            }
            else
            {
                // Without a given operation, the root is the first operation whose Id never
                // appears as the ToId of any relation.
                OperationToCountDistancesFromFlowData = OperationsFlow.Operations.FirstOrDefault(op => !OperationsFlow.Relations.Select(r => r.ToId).ToList().Contains(op.Id));
            }

            this.SetDistances(ref OperationsFlow, OperationToCountDistancesFromFlowData);

            return OperationsFlow;
        }

        /// <summary>
        /// This walks predecessors depth-first. Each predecessor is linked to BaseOperation, the
        /// same flags as above decide which side gets resources, and then the walk recurses with
        /// the predecessor's model as the new base. On the first call BaseOperation is built from
        /// opr.
        /// </summary>
        public void FillOperationsFlow(ref OperationsFlow operationsFlow, CylaLia.ProcessForce.Scheduling.Task.IOperationTask opr, Operation BaseOperation = null)
        {
            if (BaseOperation == null)
            {
                BaseOperation = CreateProcessFlowOperation(opr as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperations);
            }

            foreach (CylaLia.ProcessForce.Scheduling.Task.IOperationTask predacessor in opr.Predacessors)
            {
                var processFlowPredacessor = CreateProcessFlowOperation(predacessor as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperations);
                var addReso = operationsFlow.AddOperations(BaseOperation, processFlowPredacessor);
                if (addReso.Item2)
                {
                    this.AddResourcesToOperation(processFlowPredacessor, predacessor);
                }

                if (addReso.Item1)
                {
                    this.AddResourcesToOperation(BaseOperation, opr);
                }

                this.FillOperationsFlow(ref operationsFlow, predacessor, processFlowPredacessor);
            }
        }

        private void AddResourcesToOperation(Operation operation, CylaLia.ProcessForce.Scheduling.Task.IOperationTask operationTask)
        {
            // Every child of the operation task is treated as a resource task. Each resulting
            // Resource copies its operation line, codes and DocEntry from the owning operation.
            foreach (CylaLia.ProcessForce.Scheduling.Task.IResourceTask resourceTask in operationTask.Childs)
            {
                var processFlowResource = this.CreateProcessFlowResource(resourceTask as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResources, (operationTask as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperations));

                operation.AddResource(processFlowResource);
            }
        }

        private Operation CreateProcessFlowOperation(CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperations MOROperation)
        {
            // This maps the routing-operation fields one to one. Status and relation type are
            // stored as strings, and the overlay quantity is cast to decimal. The name comes from
            // PFTools.GetOperationName, which runs once per created model.
            return new Operation
                       {
                           MOR12LineNum = MOROperation.U_LineNum,
                           MORDocEntry = MOROperation.DocEntry,
                           U_OprCode = MOROperation.U_OprCode,
                           U_OprSequence = MOROperation.U_OprSequence,
                           U_OprStatus = MOROperation.U_Status.ToString(),
                           U_RtgCode = MOROperation.U_RtgCode,
                           U_RtgOprCode = MOROperation.U_RtgOprCode,
                           U_OperStartDate = MOROperation.U_OperStartDate,
                           U_OperStartTime = MOROperation.U_OperStartTime,
                           U_OperEndDate = MOROperation.U_OperEndDate,
                           U_OperEndTime = MOROperation.U_OperEndTime,
                           RelationType = MOROperation.U_RelationType.ToString(),
                           U_OprOverlayQty = (decimal)MOROperation.U_OprOverlayQty,
                           OperationName = PFTools.GetOperationName(this.Token, MOROperation.U_OprCode)
                       };
        }

        private Resource CreateProcessFlowResource(CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResources MORResource, CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperations MOROperation)
        {
            // MOR12LineNum holds the operation line and MOR16LineNum holds the resource line. The
            // pair (MORDocEntry, MOR16LineNum) is the key that the quantity and status passes use
            // to find this resource.
            return new Resource
                       {
                           MOR12LineNum = MOROperation.U_LineNum,
                           MOR16LineNum = MORResource.U_LineNum,
                           MORDocEntry = MOROperation.DocEntry,
                           U_OprCode = MOROperation.U_OprCode,
                           U_RtgCode = MOROperation.U_RtgCode,
                           U_RtgOprCode = MOROperation.U_RtgOprCode,
                           U_RtgOprRscCode = MORResource.U_RtgOprRscCode,
                           U_RscCode = MORResource.U_RscCode,
                           U_QueueStartDate = MORResource.U_QueueStartDate,
                           U_QueueStartTime = MORResource.U_QueueStartTime,
                           U_QueueEndDate = MORResource.U_QueueEndDate,
                           U_QueueEndTime = MORResource.U_QueueEndTime,
                           U_SetupStartDate = MORResource.U_SetupStartDate,
                           U_SetupStartTime = MORResource.U_SetupStartTime,
                           U_SetupEndDate = MORResource.U_SetupEndDate,
                           U_SetupEndTime = MORResource.U_SetupEndTime,
                           U_RunStartDate = MORResource.U_RunStartDate,
                           U_RunStartTime = MORResource.U_RunStartTime,
                           U_RunEndDate = MORResource.U_RunEndDate,
                           U_RunEndTime = MORResource.U_RunEndTime,
                           U_StockStartDate = MORResource.U_StockStartDate,
                           U_StockStartTime = MORResource.U_StockStartTime,
                           U_StockEndDate = MORResource.U_StockEndDate,
                           U_StockEndTime = MORResource.U_StockEndTime,
                           ResourceQuantity = (decimal)MORResource.U_Qty,
                           ResourceName = PFTools.GetResourceName(this.Token, MORResource.U_RscCode)
                       };
        }

        /// <summary>
        /// Only header data is copied here. OperationsFlow is set separately by the caller.
        /// </summary>
        private ManufacturingOrder CreateManufacturingOrder(CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder mor)
        {
            return new ManufacturingOrder
                       {
                           DocEntry = mor.DocEntry,
                           DocNumber = mor.DocNum,
                           RequiredDate = mor.U_RequiredDate,
                           StartDate = mor.U_PlannedStartDate,
                           EndDate = mor.U_PlannedEndDate
                       };
        }

        private void AddActualQuantityToResources(ref OperationsFlow operationsFlow)
        {
            if (operationsFlow.Operations.Count > 0)
            {
                // All DocEntries in the flow are collected without duplicates, so each query runs
                // once per flow and not once per operation.
                var MORDocEntryList = operationsFlow.Operations.Select(o => o.MORDocEntry).Distinct().ToList();
                var ResourcesQuantityList = new Dictionary<(int MORDocEntry, int LineNum), decimal>();
                using (var rs = Queries.GetMORPDCQuantities(this.Token, MORDocEntryList))
                {
                    if (rs.RecordCount > 0)
                    {
                        while (!rs.EoF)
                        {
#pragma warning disable S2971 // "IQueryable" LINQs should be simplified
#pragma warning disable S2259 // Null pointers should not be dereferenced
                            int MORDEntry = rs.Fields.Item("U_BaseEntry").Value;
                            int BaseLine = rs.Fields.Item("U_BaseLine").Value;
                            var Quantity = (decimal)rs.Fields.Item("U_Quantity").Value;

                            if (!ResourcesQuantityList.ContainsKey((MORDEntry, BaseLine)))
                            {
                                ResourcesQuantityList.Add((MORDEntry, BaseLine), Quantity);
                            }
                            else
                            {
                                ResourcesQuantityList[(MORDEntry, BaseLine)] += Quantity;
                            }
#pragma warning restore S2971 // "IQueryable" LINQs should be simplified
#pragma warning restore S2259 // Null pointers should not be dereferenced

                            rs.MoveNext();
                        }

                        foreach (var operation in operationsFlow.Operations)
                        {
                            foreach (var resource in operation.Resources)
                            {
                                // Resources that have no matching row are left as they were. When
                                // the query returns no rows at all, nothing is assigned.
                                if (ResourcesQuantityList.TryGetValue((resource.MORDocEntry, resource.MOR16LineNum), out var ResourceActualQuantity))
                                {
                                    resource.ResourceActualQuantity = ResourceActualQuantity;
                                }
                            }
                        }

                        return;
                    }
                }
            }
        }

        private void AddStatusToResources(ref OperationsFlow operationsFlow)
        {
            if (operationsFlow.Operations.Count > 0)
            {
                var MORDocEntryList = operationsFlow.Operations.Select(o => o.MORDocEntry).Distinct().ToList();
                var PDCDownTimesList = new Dictionary<(int MORDocEntry, int LineNum), bool>();
                // The downtime query only marks which (U_MorDE, U_RscLine) pairs have any row.
                // Duplicate rows for the same pair are ignored.
                using (var rs = Queries.GetMORPDCDownTimes(this.Token, MORDocEntryList))
                {
                    if (rs.RecordCount > 0)
                    {
                        while (!rs.EoF)
                        {
#pragma warning disable S2971 // "IQueryable" LINQs should be simplified
#pragma warning disable S2259 // Null pointers should not be dereferenced
                            int MORDEntry = rs.Fields.Item("U_MorDE").Value;
                            int ResLine = rs.Fields.Item("U_RscLine").Value;

                            if (!PDCDownTimesList.ContainsKey((MORDEntry, ResLine)))
                            {
                                PDCDownTimesList.Add((MORDEntry, ResLine), true);
                            }
#pragma warning restore S2971 // "IQueryable" LINQs should be simplified
#pragma warning restore S2259 // Null pointers should not be dereferenced

                            rs.MoveNext();
                        }
                    }
                }

                var PDCTasksList = new Dictionary<(int MORDocEntry, int LineNum), List<string>>();
                // Every WIPType value is kept per (U_BaseEntry, U_RscLine), in the order the query
                // returns the rows.
                using (var rs = Queries.GetMORPDCTasks(this.Token, MORDocEntryList))
                {
                    if (rs.RecordCount > 0)
                    {
                        while (!rs.EoF)
                        {
#pragma warning disable S2971 // "IQueryable" LINQs should be simplified
#pragma warning disable S2259 // Null pointers should not be dereferenced
                            int MORDEntry = rs.Fields.Item("U_BaseEntry").Value;
                            int ResLine = rs.Fields.Item("U_RscLine").Value;
                            string wiptype = rs.Fields.Item("WIPType").Value;

                            if (!PDCTasksList.ContainsKey((MORDEntry, ResLine)))
                            {
                                PDCTasksList.Add((MORDEntry, ResLine), new List<string>());
                            }

                            PDCTasksList[(MORDEntry, ResLine)].Add(wiptype);

#pragma warning restore S2971 // "IQueryable" LINQs should be simplified
#pragma warning restore S2259 // Null pointers should not be dereferenced

                            rs.MoveNext();
                        }
                    }
                }

                foreach (var operation in operationsFlow.Operations)
                {
                    foreach (var resource in operation.Resources)
                    {
                        // The status is chosen by priority. Downtime comes first, then task rows,
                        // then the completion ratio, so a resource with both downtime and task
                        // rows shows DownTime.
                        if (PDCDownTimesList.TryGetValue((resource.MORDocEntry, resource.MOR16LineNum), out _))
                        {
                            resource.ResourceStatus = ResourceTaskStatusEnum.DownTime;
                        }
                        else if (PDCTasksList.TryGetValue((resource.MORDocEntry, resource.MOR16LineNum), out List<string> value))
                        {
                            // The first non-empty WIPType decides the status. For example, rows
                            // "", "R" give Pause. When all values are empty, wiptype is null and
                            // the status falls to Run.
                            var wiptype = value.FirstOrDefault(tt => !string.IsNullOrEmpty(tt));
                            if (wiptype == "S")
                            {
                                resource.ResourceStatus = ResourceTaskStatusEnum.Stop;
                            }
                            else if (wiptype == "R")
                            {
                                resource.ResourceStatus = ResourceTaskStatusEnum.Pause;
                            }
                            else
                            {
                                resource.ResourceStatus = ResourceTaskStatusEnum.Run;
                            }
                        }
                        else
                        {
                            // Resources with no downtime and no task rows are marked Finished when
                            // ResourceCompletionRatio is at least 1, and Pending otherwise.
                            if (resource.ResourceCompletionRatio >= 1)
                            {
                                resource.ResourceStatus = ResourceTaskStatusEnum.Finished;
                            }
                            else
                            {
                                resource.ResourceStatus = ResourceTaskStatusEnum.Pending;
                            }
                        }
                    }
                }
            }
        }

        private void SetDistances(ref OperationsFlow operationsFlow, Operation LevelZeroOperation)
        {
            // Relations reachable from the zero operation are numbered first. Then each operation
            // takes the smallest distance among its relations. For example, an operation whose
            // relations carry 2 and 3 gets 2.
            this.SetDistancesForRelations(ref operationsFlow, LevelZeroOperation.Id, 0);

            foreach (Operation operation in operationsFlow.Operations)
            {
                // The match is by Id, so the zero operation inside the list gets 0 even when
                // LevelZeroOperation is a separate instance.
                if (operation.Id == LevelZeroOperation.Id)
                {
                    operation.Distance = 0;
                }
                else
                {
                    operation.Distance = operationsFlow.GetRelationsForOperationId(operation.Id).Min(r => r.Distance);
                }
            }

            // This also sets the passed instance, which may not be in Operations when it was built
            // from a task.
            LevelZeroOperation.Distance = 0;
        }

        private void SetDistancesForRelations(ref OperationsFlow operationsFlow, string operationId, int Distance, string CommingFromOperationId = null)
        {
            List<Relation> PossibleRelations = new List<Relation>();
            // A Distance of 0 marks a relation as not yet numbered, and relations touching the
            // operation we came from are skipped. Because of this, each relation is numbered once,
            // by the first depth-first path that reaches it, and that path is not necessarily the
            // shortest one.
            PossibleRelations = operationsFlow.GetRelationsForOperationId(operationId).Where(r => r.Distance == 0 && r.FromId != CommingFromOperationId && r.ToId != CommingFromOperationId).ToList();
            if (PossibleRelations.Count > 0)
            {
                var NextDistance = Distance + 1;
                foreach (var PossibleRelation in PossibleRelations)
                {
                    // Example: from zero operation A, relation A-B gets 1. The walk then continues
                    // from both ends, and from B, relation B-C gets 2.
                    PossibleRelation.Distance = NextDistance;
                    this.SetDistancesForRelations(ref operationsFlow, PossibleRelation.ToId, NextDistance, operationId);
                    this.SetDistancesForRelations(ref operationsFlow, PossibleRelation.FromId, NextDistance, operationId);
                }
            }
        }
    }
}
