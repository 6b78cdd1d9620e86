using System.Collections.Generic;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.Scheduling.Task.Impl;

namespace CylaLia.ProcessForce.Scheduling.Tests
{
    /// <summary>
    /// Builds manufacturing orders from the engine's own Standard* task classes.
    /// </summary>
    internal static class Orders
    {
        public static StandardManufacturingOrder Order(int docEntry)
        {
            // DocNumber mirrors DocEntry. The lists start empty so that Operation can append to
            // them.
            return new StandardManufacturingOrder
            {
                DocEntry = docEntry,
                DocNumber = docEntry,
                Operations = new List<IOperationTask>(),
                Predacessor = new List<IManufacturingOrderTask>(),
                Sucessors = new List<IManufacturingOrderTask>(),
            };
        }

        /// <summary>Adds an operation that follows the given ones inside the order.</summary>
        public static StandardOperationTask Operation(StandardManufacturingOrder order, int docEntry, params IOperationTask[] after)
        {
            var op = new StandardOperationTask
            {
                DocEntry = docEntry,
                DocNumber = docEntry,
                TextInfo = "OP" + docEntry,
                ManufacturingOrder = order,
                Parent = order,
                RelationType = Task.Realtions.RelationType.Standard,
            };
            // Only operations given by the caller become predecessors. Passing none makes the
            // operation a start of the order.
            op.Predacessors.AddRange(after);
            order.Operations.Add(op);
            return op;
        }

        public static StandardResourceTask ResourceTask(StandardOperationTask op, double quantity)
        {
            // Run time uses a per-piece rate, while setup and queue use fixed minutes, so by their
            // rate types only the run part depends on quantity.
            var task = new StandardResourceTask
            {
                Parent = op,
                Quantity = quantity,
                NrOfResources = 1,
                RunTime = 60,
                RunRate = RateType.SecondsPerPiece,
                SetupTime = 15,
                SetupRate = RateType.FixedMinutes,
                QueueTime = 5,
                QueueRate = RateType.FixedMinutes,
                Status = TaskStatus.Opened,
            };
            // Parent is set above and the task is added to the operation's children here, so both
            // directions of the link exist.
            op.Childs.Add(task);
            return task;
        }
    }
}
