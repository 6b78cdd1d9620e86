/*
 * Declares the route template line held by ISchedule.RouteTemplates, enumerable as a sequence of
 * its own type. Flags are YesNoType, durations are TimeSpan, and the template, MI and parent order
 * references are plain strings.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    [AppEngineUDOChildBeanAttribute()]
    public interface IRouteTemplate : IUDOChildBean, IEnumerable<IRouteTemplate>
    {

        [AppEnginePropertyIgnore()]
        string Code { get; }
        [AppEnginePropertyIgnore()]
        int LineId { get; }
        [AppEnginePropertyIgnore()]
        string Object { get; }
        [AppEnginePropertyIgnore()]
        int LogInst { get; }
        int U_Sequence { get; set; }
        string U_TemplateCode { get; set; }
        string U_JobScope { get; set; }
        string U_MICode { get; set; }
        string U_Description { get; set; }

        YesNoType U_MIExclude { get; set; }

        YesNoType U_Dependent { get; set; }

        /// <summary>
        /// U_HasAdvRelation and U_AdvRelationType are separate settable members, and the interface
        /// does not tie the flag to the type string.
        /// </summary>
        YesNoType U_HasAdvRelation { get; set; }

        string U_AdvRelationType { get; set; }

        TimeSpan U_Duration { get; set; }
        /// <summary>
        /// U_HoursPerDay is a TimeSpan like U_Duration, so eight hours is held as 08:00:00.
        /// </summary>
        TimeSpan U_HoursPerDay { get; set; }

        string U_MOPriority { get; set; }

        string U_ParentMO { get; set; }

    }
}
