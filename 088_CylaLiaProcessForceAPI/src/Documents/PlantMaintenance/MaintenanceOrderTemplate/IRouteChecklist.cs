/*
 * Declares a checklist row nested under a route task of a maintenance order template. It is bound
 * to child object code CT_PF_MOT8_CODE with IRouteTask named as its parent. Each row links upward
 * through U_RouteTaskLineNum and carries check, meter and follow-up fields, plus DS_ members.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    [AppEngineUDOChildBeanAttribute(Parent = "IRouteTask", ObjectCode = "CT_PF_MOT8_CODE")]
    public interface IRouteChecklist : IUDOChildBean, IEnumerable<IRouteChecklist>
    {
        [AppEnginePropertyIgnoreAttribute]
        String Code { get; }

        [AppEnginePropertyIgnoreAttribute]
        Int32 LineId { get; }

        [AppEnginePropertyIgnoreAttribute]
        String Object { get; }

        [AppEnginePropertyIgnoreAttribute]
        Int32 LogInst { get; }

        /// <summary>
        /// ParentKey names U_LineNum, the master key of IRouteTask, so a checklist belonging to the
        /// route task whose U_LineNum is 3 holds 3 here.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 1, ParentKey = "U_LineNum")]
        Int32 U_RouteTaskLineNum { get; set; }

        Int32 U_Sequence { get; set; }
        String U_CheckCode { get; set; }
        String U_CheckScope { get; set; }
        /// <summary>
        /// The type, the done flag and the aspect and point type descriptions are get-only. Their
        /// codes can be set, but the descriptions cannot be written through this interface.
        /// </summary>
        CheckpointType U_Type { get; }
        YesNoType U_RequiredEntry { get; set; }
        YesNoType U_Done { get; }
        String U_MeterType { get; set; }
        String U_Aspect { get; set; }
        String U_AspectDescription { get; }
        String U_PointType { get; set; }
        String U_PointTypeDescription { get; }
        String U_Findings { get; set; }
        String U_MICode { get; set; }
        YesNoType U_FollowUp { get; set; }
        FollowUpSource U_SourceFollowUp { get; set; }
        String U_MemoFollowUp { get; set; }
        String U_Remarks { get; set; }
        String U_TemplateMO { get; set; }
        MaintenanceOrderStatus U_MainOrderStatus { get; set; }
        String U_MainOrderPriority { get; set; }
        /// <summary>
        /// DS_EntryType uses the MeterReading EntryType enum, whose stored codes are N, R and D.
        /// </summary>
        EntryType DS_EntryType { get; set; }
        String DS_PhysicalMICode { get; set; }
        String DS_MeterUnit { get; set; }
        String DS_UoM { get; set; }
    }
}
