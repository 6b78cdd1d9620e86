/*
 * Declares a direct tool row of a maintenance order template, bound to CT_PF_MOT4_CODE and
 * enumerable over tool rows. It has no parent link and no master key of its own.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_MOT4_CODE")]
    public interface ITool : IUDOChildBean, IEnumerable<ITool>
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
        /// Codes, quantity, warehouse, issue type, hours and the safety flag are settable; item
        /// name, MI name, serial number, equipment card and UoM are get-only.
        /// </summary>
        String U_ItemCode { get; set; }
        String U_ItemName { get; }
        String U_RevisionCode { get; set; }
        String U_MICode { get; set; }
        String U_MIName { get; }
        String U_SerialNo { get; }
        String U_EquipmentCard { get; }
        String U_Description { get; set; }
        double U_Quantity { get; set; }
        String U_UoM { get; }
        String U_WhsCode { get; set; }
        String U_IssueType { get; set; }
        double U_Hours { get; set; }
        double U_TotalHours { get; set; }
        /// <summary>
        /// U_Duration is a TimeSpan with no DS_ string partner, unlike the task and header
        /// durations.
        /// </summary>
        String U_MO { get; set; }
        TimeSpan U_Duration { get; set; }
        YesNoType U_Safety { get; set; }
    }
}
