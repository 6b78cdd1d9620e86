/*
 * Declares the task line held by ISchedule.Tasks, enumerable as a sequence of its own type. It is
 * a separate type from the Task document's ITask header, which lives in another namespace and has
 * Code as master key.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    [AppEngineUDOChildBeanAttribute()]
    public interface ITask : IUDOChildBean, IEnumerable<ITask>
    {

        [AppEnginePropertyIgnore()]
        string Code { get; }
        [AppEnginePropertyIgnore()]
        int LineId { get; }
        [AppEnginePropertyIgnore()]
        string Object { get; }
        [AppEnginePropertyIgnore()]
        int LogInst { get; }

        string U_TaskCode { get; set; }

        string U_TaskName { get; set; }
        string U_Trade { get; set; }
        TimeSpan U_EstimatedDuration { get; set; }
        int U_PeopleRequired { get; set; }



    }
}
