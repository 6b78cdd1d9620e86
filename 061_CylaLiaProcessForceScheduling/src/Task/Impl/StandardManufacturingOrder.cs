/*
 * Holds a manufacturing order task: its schedule dates, its operations, and its links to
 * predecessor and successor orders. Clean drops those list references, first cascading into
 * operations and successors when asked.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.Task.Impl
{
    internal partial class StandardManufacturingOrder : IManufacturingOrderTask
    {
        public int DocEntry { get; set; }
        public int DocNumber { get; set; }
        public DateTime Finish { get; set; }
        public List<IOperationTask> Operations { get; set; }
        public IBaseTask Parent { get; set; }
        public List<IManufacturingOrderTask> Predacessor { get; set; }
        public int Priority { get; set; }
        public DateTime Start { get; set; }
        public List<IManufacturingOrderTask> Sucessors { get; set; }
        public TaskState TaskState { get; set; }
        public int Level { get; set; }

        public bool Clean(bool recurrentlyAll = false)
        {
            try
            {
                // With recurrentlyAll, every operation and every successor order is cleaned first,
                // so cleanup spreads down the successor chain. Predecessors are only unlinked,
                // never cleaned.
                if (recurrentlyAll)
                {
                    foreach (IOperationTask op in Operations)
                    {
                        op.Clean(recurrentlyAll);
                    }
                    foreach (IManufacturingOrderTask so in Sucessors)
                    {
                        so.Clean(recurrentlyAll);
                    }
                }
                Operations = null;
                Predacessor = null;
                Sucessors = null;
            }
            catch { return false; }
            return true;
        }
    }
}
