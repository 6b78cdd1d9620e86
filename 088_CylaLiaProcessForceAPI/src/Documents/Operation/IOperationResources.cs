/*
 * Describes a resource row of an operation as an enumerable AppEngine child bean with object code
 * CT_PF_OPR2_CODE. It holds the resource code and type, issue type and machine. Queue, setup, run
 * and stock times each have their own RateType, followed by cycle settings, remarks, project and
 * five OcrCode fields.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_OPR2_CODE")]
    public interface IOperationResources : IUDOChildBean, IEnumerable<IOperationResources>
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

        int LogInst
        {
            get;
        }
        /// <summary>
        /// Carries both Priority 0 and AppEnginePropertyIgnore. IOperationResourceProperties names
        /// this field as its ParentKey.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 0)]
        [AppEnginePropertyIgnore()]
        int U_OprRscCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 1)]
        string U_RscCode { get; set; }

        /// <summary>
        /// Get-only here, like ResName and RowNumDS further down.
        /// </summary>
        ResourceType U_RscType { get;  }
        IssueType U_IssueType { get; set; }
        string U_MachineCode { get; set; }
        string U_OprCode { get; set; }
        /// <summary>
        /// A plain string, not a YesNoType like U_HasCycles below.
        /// </summary>
        string U_IsDefault { get; set; }
        /// <summary>
        /// Each of these four times pairs by name with a RateType field below: U_QueueRate,
        /// U_SetupRate, U_RunRate and U_StockRate.
        /// </summary>
        double U_QueueTime { get; set; }
        double U_SetupTime { get; set; }
        double U_RunTime { get; set; }
        double U_StockTime { get; set; }
        RateType U_RunRate { get; set; }
        RateType U_StockRate { get; set; }
        RateType U_SetupRate { get; set; }
        RateType U_QueueRate { get; set; }
        string ResName { get; }
        string RowNumDS { get; }
        YesNoType U_HasCycles { get; set; }
        double U_CycleCap { get; set; }
        string U_Remarks { get; set; }
        string U_Project { get; set; }
        string U_OcrCode { get; set; }
        string U_OcrCode2 { get; set; }
        string U_OcrCode3 { get; set; }
        string U_OcrCode4 { get; set; }
        string U_OcrCode5 { get; set; }
    }
}
