/*
 * Declares the checklist line held by ISchedule.Checklists. The interface also extends IEnumerable
 * of itself, so one IChecklist value serves both as a single line and as the sequence of lines
 * that callers walk with foreach.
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
    public interface IChecklist : IUDOChildBean, IEnumerable<IChecklist>
    {

        /// <summary>
        /// The four identity members Code, LineId, Object and LogInst are get-only and marked
        /// AppEnginePropertyIgnore, so callers can read them but cannot assign them through this
        /// interface.
        /// </summary>
        [AppEnginePropertyIgnore()]
        string Code { get; }
        [AppEnginePropertyIgnore()]
        int LineId { get; }
        [AppEnginePropertyIgnore()]
        string Object { get; }
        [AppEnginePropertyIgnore()]
        int LogInst { get; }

        /// <summary>
        /// IRouteChecklist differs from this line: it has U_RouteTaskLineNum instead of
        /// U_TaskLineNum, and it has no U_Sequence.
        /// </summary>
        int U_TaskLineNum { get; set; }

        int U_Sequence { get; set; }

        string U_CheckCode{ get; set; }
        string U_CheckScope { get; set; }

        CheckpointType U_Type { get; set; }

        YesNoType U_RequiredEntry { get; set; }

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
