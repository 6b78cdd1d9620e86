/*
 * Declares the resource side of scheduling. A resource has a code, name, calendar, settings and
 * internal sub-resources that point back to it as their parent. A resource manager ties one
 * resource to its assignments and change-over data. A resources manager holds those managers and
 * returns a time interval for placing a resource task. A multi-resource manager links a base
 * resource to several resources and their task entities, and gives the resource task for a given
 * resource. An assignment pairs a resource with a set of time intervals.
 */
using CylaLia.ProcessForce.Scheduling.Callendars;
using CylaLia.ProcessForce.Scheduling.ChangeOver;
using CylaLia.ProcessForce.Scheduling.Resources.Assignments;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.Resources
{
    internal interface IInternalBaseResoruce
    {
        IResourceBase Parent { get; }

        string InternalCode { get; set; }
    }

    internal interface IMultiResourceManger
    {
        IResourceBase BaseResource { get; set; }

        List<IResourceBase> Resources { get; set; }

        List<ITaskEntity> Tasks { get; }

        IResourceTask GetTask(IResourceBase resource);
    }

    internal interface IResourceBase
    {
        string Code { get; }

        string Name { get; }

        IBaseCallendar ResourceCallendar { get; set; }

        List<IInternalBaseResoruce> InteralResources { get; }

        IResourceBaseSettings Settings { get; }
    }

    internal interface IResourceManager
    {
        IResourceBase Resource { get; set; }

        IAssignments Assignments { get; set; }

        List<IChangeOverAssignment> ChangeOverData { get; }
    }

    internal interface IResourcesManager
    {
        List<IResourceManager> Resources { get; set; }

        ITimeInterval FindNextPlace(IResourceTask taks);
    }
}

namespace CylaLia.ProcessForce.Scheduling.Resources.Assignments
{
    internal interface IAssignment
    {
        ITimeIntervals Intervals { get; set; }

        IResourceBase Resoruce { get; }
    }
}
