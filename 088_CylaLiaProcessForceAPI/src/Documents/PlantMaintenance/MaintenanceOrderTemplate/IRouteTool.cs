/*
 * Declares a tool row of a route template line, bound to CT_PF_MOT10_CODE with IRouteTemplate as
 * its parent. Its fields match the direct template tool row, with the U_TemplateLineNo link added.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    [AppEngineUDOChildBeanAttribute(Parent = "IRouteTemplate", ObjectCode = "CT_PF_MOT10_CODE")]
    public interface IRouteTool : IUDOChildBean, IEnumerable<IRouteTool>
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
        /// Holds the parent route template's U_LineNum, so moving a tool to another route line
        /// means changing this value.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 1, ParentKey = "U_LineNum")]
        Int32 U_TemplateLineNo { get; set; }

        String U_ItemCode { get; set; }
        String U_ItemName { get; }
        String U_RevisionCode { get; set; }
        String U_MICode { get; set; }
        String U_MIName { get; }
        String U_SerialNo { get; }
        String U_EquipmentCard { get; }
        /// <summary>
        /// Tools carry a settable description, an order reference and a TimeSpan duration, none of
        /// which route materials have.
        /// </summary>
        String U_Description { get; set; }
        double U_Quantity { get; set; }
        String U_UoM { get; }
        String U_WhsCode { get; set; }
        String U_IssueType { get; set; }
        double U_Hours { get; set; }
        double U_TotalHours { get; set; }
        String U_MO { get; set; }
        TimeSpan U_Duration { get; set; }
        YesNoType U_Safety { get; set; }
    }
}
