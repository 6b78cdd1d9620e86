/*
 * Declares a task row of a route template line, bound to CT_PF_MOT7_CODE with IRouteTemplate as
 * its parent.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    [AppEngineUDOChildBeanAttribute(Parent = "IRouteTemplate", ObjectCode = "CT_PF_MOT7_CODE")]
    public interface IRouteTask : IUDOChildBean, IEnumerable<IRouteTask>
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
        /// Get-only master key; IRouteChecklist rows point at it through U_RouteTaskLineNum.
        /// </summary>
        [AppEnginePropertyAttribute(IsMasterKey = true)]
        Int32 U_LineNum { get; }

        /// <summary>
        /// This row sits between two levels: this field points up to the route template's
        /// U_LineNum, while its own U_LineNum is what checklists point at.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 1, ParentKey = "U_LineNum")]
        Int32 U_TemplateLineNo { get; set; }

        Int32 U_Sequence { get; set; }
        String U_TaskCode { get; set; }
        String U_TaskName { get; set; }
        String U_Trade { get; set; }
        TimeSpan U_EstimatedDuration { get; set; }
        Int32 U_PeopleRequired { get; set; }
    }
}
