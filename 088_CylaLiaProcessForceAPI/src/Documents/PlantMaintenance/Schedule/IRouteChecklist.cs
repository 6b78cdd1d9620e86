/*
 * Declares the checklist line held by ISchedule.RouteChecklists, enumerable as a sequence of its
 * own type. Its fields match the schedule IChecklist, except that U_RouteTaskLineNum replaces
 * U_TaskLineNum and there is no U_Sequence.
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
    public interface IRouteChecklist : IUDOChildBean, IEnumerable<IRouteChecklist>
    {

        [AppEnginePropertyIgnore()]
        string Code { get; }
        [AppEnginePropertyIgnore()]
        int LineId { get; }
        [AppEnginePropertyIgnore()]
        string Object { get; }
        [AppEnginePropertyIgnore()]
        int LogInst { get; }

        int U_RouteTaskLineNum { get; set; }

        string U_CheckCode { get; set; }
        string U_CheckScope { get; set; }

        CheckpointType U_Type { get; set; }

        YesNoType U_RequiredEntry { get; set; }


        /// <summary>
        /// U_Done is settable here. On the Task checklist line, U_Done, U_Type, U_MeterType and
        /// U_Findings are get-only.
        /// </summary>
        YesNoType U_Done { get; set; } //Y/N


        string U_MeterType { get; set; }

        string U_Findings { get; set; }
        string U_MICode { get; set; }

        YesNoType U_FollowUp { get; set; }


        FollowUpSource U_SourceFollowUp { get; set; }

        string U_MemoFollowUp { get; set; }


        string U_Remarks { get; set; }


    }
}
