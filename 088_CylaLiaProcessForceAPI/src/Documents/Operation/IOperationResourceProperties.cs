/*
 * Describes a property row attached to an operation resource, with object code CT_PF_OPR3_CODE and
 * IOperationResources as parent. It holds a property code, a condition range, a unit, a word code
 * and remarks.
 */
using System;
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_OPR3_CODE", Parent = "IOperationResources")]
    public interface IOperationResourceProperties : IUDOChildBean, IEnumerable<IOperationResourceProperties>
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
        /// Priority 0 with ParentKey U_OprRscCode. U_OprCode below is likewise marked with a
        /// ParentKey at Priority 2, and U_PrpCode sits between them at Priority 1.
        /// </summary>
        [AppEnginePropertyAttribute( Priority = 0, ParentKey = "U_OprRscCode")]
        int U_OprRscCode { get; set; }
        [AppEnginePropertyAttribute(Priority = 1)]
        string U_PrpCode { get; set; }
        [AppEnginePropertyAttribute(Priority = 2, ParentKey = "U_OprCode")]
        string U_OprCode { get; set; }
        ConditionType U_PrpConType { get; set; }
        double U_PrpConValue { get; set; }
        double U_PrpConValueTo { get; set; }
        string U_UnitOfMeasure { get; set; }
        string U_WordCode { get; set; }
        string U_Remarks { get; set; }
    }

}
