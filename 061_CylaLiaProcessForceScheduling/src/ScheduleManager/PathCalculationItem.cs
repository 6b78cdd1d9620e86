/*
 * Pairs an operation to calculate with the calculation items gathered for it, plus a HasLocked
 * flag.
 */
using CylaLia.ProcessForce.Scheduling.Task;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.ScheduleManager
{
    internal class PathCalculationItem : IPathCalculationItem
    {
        public bool HasLocked { get; set; }
        public IOperationEntity OperatioToCalculate
        {
            get; set;
        }

        public List<ICalculationItem> CalculationResults
        {
            get; set;
        }

        public PathCalculationItem(IOperationEntity operation)
        {
            OperatioToCalculate = operation;
            // The constructor creates an empty list, so callers can add results without first
            // checking for null.
            CalculationResults = new List<ICalculationItem>();
        }
    }
}
