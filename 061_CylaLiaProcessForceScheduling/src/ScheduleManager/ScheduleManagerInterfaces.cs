/*
 * Declares the calculation contracts of the schedule manager. An effort calculator derives base
 * times from the global, task and resource settings. A path retriever orders a manufacturing
 * order's operations for forward or backward calculation, either as path items or as operation
 * tasks within a scheduling container. It also lists the possible predecessors of an operation and
 * reports cycles as lists of strings. Each path item pairs an operation entity with its
 * calculation results and a locked flag.
 */
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.ScheduleManager
{
    internal interface IEffortCalculator
    {
        ITimesBase CalculateTimes(ISchuedulingSettings globalSettings, ITaskSettings taskSettings, IResourceBaseSettings resourceSettings);
    }

    internal interface IPathCalculationItem
    {
        bool HasLocked { get; }

        IOperationEntity OperatioToCalculate { get; }

        List<ICalculationItem> CalculationResults { get; set; }
    }

    internal interface IPathRetriver
    {
        List<IOperationTask> GetPossiblePredacessors(IManufacturingOrderTask mor, IOperationTask baseTask);

        List<List<string>> FindCyclesInMOR(IManufacturingOrderTask mor);

        ISchuedulingSettings Settings { get; }

        List<IPathCalculationItem> GetForwardCalculationPath(IManufacturingOrderTask mor);

        List<IPathCalculationItem> GetBackwardCalculationPath(IManufacturingOrderTask mor);

        List<IOperationTask> GetForwardCalculationPathExternal(IManufacturingOrderTask mor, SchedulingContainer schedulingContainer, bool buildPredacessorsAndSucessors = true);

        List<IOperationTask> GetBackwardCalculationPathExternal(IManufacturingOrderTask mor, SchedulingContainer schedulingContainer, bool buildPredacessorsAndSucessors = true);
    }
}
