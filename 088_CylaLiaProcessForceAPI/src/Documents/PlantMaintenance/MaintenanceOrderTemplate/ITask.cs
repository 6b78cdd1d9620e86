/*
 * Declares a direct task row of a maintenance order template, bound to CT_PF_MOT1_CODE with no
 * parent named.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_MOT1_CODE")]
    public interface ITask : IUDOChildBean, IEnumerable<ITask>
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
        /// Get-only master key, so line numbers are not assigned through this interface.
        /// </summary>
        [AppEnginePropertyAttribute(IsMasterKey = true)]
        Int32 U_LineNum { get; }

        Int32 U_Sequence { get; set; }
        String U_TaskCode { get; set; }
        String U_TaskName { get; set; }
        String U_Trade { get; set; }
        /// <summary>
        /// The estimated duration exists as a TimeSpan and as a DS_ string, both settable;
        /// IRouteTask lacks the string form.
        /// </summary>
        TimeSpan U_EstimatedDuration { get; set; }
        String DS_EstimatedDurationString { get; set; }
        Int32 U_PeopleRequired { get; set; }
    }
}
