/*
 * Declares the task line held by ISchedule.RouteTasks, enumerable as a sequence of its own type.
 * Its fields are those of the schedule ITask plus U_TemplateLineNo.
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
    public interface IRouteTask : IUDOChildBean, IEnumerable<IRouteTask>
    {

        [AppEnginePropertyIgnore()]
        string Code { get; }
        [AppEnginePropertyIgnore()]
        int LineId { get; }
        [AppEnginePropertyIgnore()]
        string Object { get; }
        [AppEnginePropertyIgnore()]
        int LogInst { get; }


        int U_TemplateLineNo { get; set; }
       
        string U_TaskCode { get; set; }
        string U_TaskName { get; set; }
         string U_Trade { get; set; }
        /// <summary>
        /// The duration is a TimeSpan, so one and a half hours is held as 01:30:00 rather than as a
        /// number of hours.
        /// </summary>
        TimeSpan U_EstimatedDuration { get; set; }
        int U_PeopleRequired { get; set; }



    }
}
