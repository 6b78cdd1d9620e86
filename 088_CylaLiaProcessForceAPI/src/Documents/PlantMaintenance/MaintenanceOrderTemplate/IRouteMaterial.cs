/*
 * Declares a material row of a route template line, bound to CT_PF_MOT9_CODE with IRouteTemplate
 * as its parent. Apart from the link field and the material list code, description and class, it
 * repeats the fields of the direct template material row.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    [AppEngineUDOChildBeanAttribute(Parent = "IRouteTemplate", ObjectCode = "CT_PF_MOT9_CODE")]
    public interface IRouteMaterial : IUDOChildBean, IEnumerable<IRouteMaterial>
    {
        [AppEnginePropertyIgnoreAttribute]
        String Code { get; }

        [AppEnginePropertyIgnoreAttribute]
        Int32 LineId { get; }

        [AppEnginePropertyIgnoreAttribute]
        String Object { get; }

        [AppEnginePropertyIgnoreAttribute]
        Int32 LogInst { get; }

        [AppEnginePropertyAttribute(Priority = 1, ParentKey = "U_LineNum")]
        Int32 U_TemplateLineNo { get; set; }

        String U_MaterialListCode { get; set; }
        String U_MaterialListDesc { get; set; }
        String U_MaterialListClass { get; set; }
        String U_ItemCode { get; set; }
        String U_ItemName { get; }
        String U_RevisionCode { get; set; }
        String U_MICode { get; set; }
        String U_MIName { get; }
        String U_SerialNo { get; }
        /// <summary>
        /// Unlike the direct material row, the equipment card is settable here.
        /// </summary>
        String U_EquipmentCard { get; set; }
        double U_Quantity { get; set; }
        String U_UoM { get; }
        String U_WhsCode { get; set; }
        String U_IssueType { get; set; }
        double U_Hours { get; set; }
        double U_TotalHours { get; set; }
        YesNoType U_Safety { get; set; }
    }
}
