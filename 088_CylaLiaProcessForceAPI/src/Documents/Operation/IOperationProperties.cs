/*
 * Describes a property row of an operation as an enumerable AppEngine child bean with object code
 * CT_PF_OPR1_CODE. It holds a property code, a condition type with a from and to value, a unit, a
 * word code and remarks.
 */
using System;
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_OPR1_CODE")]
    public interface IOperationProperties : IUDOChildBean, IEnumerable<IOperationProperties>
    {
        [AppEnginePropertyIgnore()]
        string Code
        {
            get;
        }

        [AppEnginePropertyIgnore()]
        int LineId
        {
            get;
        }

        [AppEnginePropertyIgnore()]
        string Object
        {
            get;
        }

        [AppEnginePropertyIgnore()]
        int LogInst
        {
            get;
        }

        /// <summary>
        /// Get-only at Priority 0, so the owning operation code can be read here but not assigned;
        /// U_PrpCode follows at Priority 1.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 0)]
        string U_OprCode { get; }
        [AppEnginePropertyAttribute(Priority = 1)]
        string U_PrpCode { get; set; }
        ConditionType U_PrpConType { get; set; }
        double U_PrpConValue { get; set; }
        double U_PrpConValueTo { get; set; }
        string U_UnitOfMeasure { get; set; }
        /// <summary>
        /// PrpName and WordName have neither the U_ prefix nor a setter.
        /// </summary>
        string PrpName { get; }
        string U_WordCode { get; set; }
        string WordName { get; }
        string U_Remarks { get; set; }
    }
}
