/*
 * Declares the core scheduling contracts. An assignment evaluator computes resource assignments
 * forward or backward from a date, for either an operation task or a resource task. A container
 * holds the settings along with all entities and manufacturing orders. A time interval has from
 * and to dates, a duration, remarks and a task reference, and can validate itself and test
 * overlap. A collection of intervals reports total duration and the effort before a date, after a
 * date or between two dates. It trims itself to a window and returns the nullable finish or start
 * reached by spending a given effort from a given point.
 */
using CylaLia.ProcessForce.Scheduling.Resources;
using CylaLia.ProcessForce.Scheduling.Resources.Assignments;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling
{
    internal interface IAssignementEvaluator
    {
        List<IAssignment> ComputeForward(DateTime date, IResourcesManager manager, IOperationTask resourceTask, ISchuedulingSettings settings);

        List<IAssignment> ComputeBackward(DateTime date, IResourcesManager manager, IOperationTask resourceTask, ISchuedulingSettings settings);

        List<IAssignment> ComputeForward(DateTime date, IResourcesManager manager, IResourceTask resourceTask, ISchuedulingSettings settings);

        List<IAssignment> ComputeBackward(DateTime date, IResourcesManager manager, IResourceTask resourceTask, ISchuedulingSettings settings);
    }

    internal interface ISchedulingContainer
    {
        ISchuedulingSettings Settings { get; set; }

        List<IBaseEntity> AllEntities { get; }

        List<IManufacturingEntity> ManufacturingOrders { get; }
    }

    internal interface ITimeInterval : IEquatable<ITimeInterval>, ICloneable
    {
        TimeSpan Duration { get; }

        string Remarks { get; set; }

        DateTime FromDate { get; set; }

        DateTime ToDate { get; set; }

        IBaseTask Reference { get; set; }

        void Validate();

        bool IsOverlapped(ITimeInterval timeInterval);
    }

    internal interface ITimeIntervals : IEnumerable<ITimeInterval>
    {
        TimeSpan TotalDuration { get; }

        void Add(ITimeInterval interval);

        void AddRange(IEnumerable<ITimeInterval> collection);

        List<ITimeInterval> GetList();

        TimeSpan GetEffortToSpecificDateTime(DateTime totime);

        TimeSpan GetEffortFromSpecificDateTime(DateTime fromTime);

        DateTime? GetFinish(DateTime fromTime, TimeSpan Effort);

        ITimeIntervals TrimIntervals(DateTime start, DateTime finish);

        DateTime? GetStart(DateTime finish, TimeSpan Effort);

        TimeSpan GetEffortForSpecificTimes(DateTime fromTime, DateTime ToTime);
    }
}
