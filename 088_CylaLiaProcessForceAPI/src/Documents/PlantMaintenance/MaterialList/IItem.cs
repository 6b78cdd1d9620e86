/*
 * Declares one item row of a material list, bound to CT_PF_MLT1_CODE and enumerable over item
 * rows.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_MLT1_CODE")]
    public interface IItem : IUDOChildBean, IEnumerable<IItem>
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
        /// Every U_ field is settable here, including UoM, which the template material rows expose
        /// read-only.
        /// </summary>
        String U_ItemCode { get; set; }
        String U_RevisionCode { get; set; }
        String U_Description { get; set; }
        double U_Quantity { get; set; }
        String U_UoM { get; set; }
        String U_WhsCode { get; set; }
        String U_IssueType { get; set; }
    }
}
