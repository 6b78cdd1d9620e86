/*
 * Describes a forecast line: item, revision, branch, warehouse, date and quantity. The type also
 * enumerates IRows, so one object stands for the whole line collection.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.MRP.Forecast
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_MFC1_Code")]
    public interface IRows : IUDOChildBean, IEnumerable<IRows>
    {
        /// <summary>
        /// These four inherited keys are redeclared getter-only with new, so this interface exposes
        /// no setters for them.
        /// </summary>
        [AppEnginePropertyIgnore]
        new string Code { get; }
        [AppEnginePropertyIgnore]
        new int LineId { get; }
        [AppEnginePropertyIgnore]
        new string Object { get; }
        [AppEnginePropertyIgnore]
        new int LogInst { get; }
        string U_ItemCode { get; set; }
        string U_RevCode { get; set; }
        string U_BranchCode { get; set; }
        string U_WhsCode { get; set; }
        System.DateTime U_Date { get; set; }
        double U_Quantity { get; set; }
    }
}
