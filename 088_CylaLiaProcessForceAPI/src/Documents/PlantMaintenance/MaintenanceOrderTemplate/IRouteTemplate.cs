/*
 * Declares a route template line of a maintenance order template, bound to CT_PF_MOT6_CODE with no
 * parent named. Route tasks, materials and tools reference its U_LineNum.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_MOT6_CODE")]
    public interface IRouteTemplate : IUDOChildBean, IEnumerable<IRouteTemplate>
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
        /// Get-only master key, read by the child rows through their ParentKey link.
        /// </summary>
        [AppEnginePropertyAttribute(IsMasterKey = true)]
        Int32 U_LineNum { get; }

        Int32 U_Sequence { get; set; }
        String U_TemplateCode { get; set; }
        String U_JobScope { get; set; }
        MaintenanceOrderType U_MOType { get; set; }
        String U_MICode { get; set; }
        String U_MIName { get; }
        /// <summary>
        /// The problem code, item class and category, order class and category, description and
        /// advanced relation fields are get-only, while U_TemplateCode is settable.
        /// </summary>
        String U_ProblemCode { get; }
        String U_MIClassCode { get; }
        String U_MICategoryCode { get; }
        String U_MOClassCode { get; }
        String U_MOCategoryCode { get; }
        String U_Description { get; }
        YesNoType U_MIExclude { get; set; }
        YesNoType U_Dependent { get; set; }
        YesNoType U_HasAdvRelation { get; }
        String U_AdvRelationType { get; }
        /// <summary>
        /// Duration values exist as TimeSpan members and as DS_ strings, and no link between the
        /// two forms appears in this interface.
        /// </summary>
        TimeSpan U_Duration { get; set; }
        TimeSpan U_HoursPerDay { get; set; }
        String U_MOPriority { get; set; }
        String U_ParentMO { get; set; }
        String DS_DurationString { get; set; }
        String DS_HoursPerDayString { get; set; }
    }
}
