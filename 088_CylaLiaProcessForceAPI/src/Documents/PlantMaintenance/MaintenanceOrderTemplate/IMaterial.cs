/*
 * Declares one direct material row of a maintenance order template, bound to child object code
 * CT_PF_MOT3_CODE. Because it extends IEnumerable of itself, the same value can also be iterated
 * to yield material rows.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_MOT3_CODE")]
    public interface IMaterial : IUDOChildBean, IEnumerable<IMaterial>
    {
        /// <summary>
        /// The four bookkeeping members are get-only and carry the ignore attribute, unlike the U_
        /// fields below.
        /// </summary>
        [AppEnginePropertyIgnoreAttribute]
        String Code { get; }

        [AppEnginePropertyIgnoreAttribute]
        Int32 LineId { get; }

        [AppEnginePropertyIgnoreAttribute]
        String Object { get; }

        [AppEnginePropertyIgnoreAttribute]
        Int32 LogInst { get; }

        String U_ItemCode { get; set; }
        /// <summary>
        /// Item name, MI name, serial number, equipment card and UoM are get-only here, while
        /// codes, quantities, hours and flags are settable.
        /// </summary>
        String U_ItemName { get; }
        String U_RevisionCode { get; set; }
        String U_MICode { get; set; }
        String U_MIName { get; }
        String U_SerialNo { get; }
        String U_EquipmentCard { get; }
        double U_Quantity { get; set; }
        String U_UoM { get; }
        String U_WhsCode { get; set; }
        String U_IssueType { get; set; }
        double U_Hours { get; set; }
        double U_TotalHours { get; set; }
        YesNoType U_Safety { get; set; } 
    }
}
