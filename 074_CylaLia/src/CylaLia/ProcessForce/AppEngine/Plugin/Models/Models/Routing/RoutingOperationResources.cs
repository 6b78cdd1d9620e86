/*
 * Holds one resource line under a routing operation, keyed by U_LineNum. It has the resource code,
 * stage times and rates, cycle settings, an issue type, remarks, project and dimension codes, and
 * a contained list of property lines. Clone is shallow, so a copy shares
 * OperationResourceProperties with its source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing

{
    public class RoutingOperationResources : AppEngineUdo, ICloneable
    {
        public int? U_RtgOprRscCode { get; set; }
        public string U_RscCode { get; set; }
        /// <summary>
        /// U_IsDefault is a plain string, whereas the flags elsewhere in these models use the
        /// YesNoType enum.
        /// </summary>
        public string U_IsDefault { get; set; }
        public double? U_QueueTime { get; set; }
        public double? U_SetupTime { get; set; }
        public double? U_RunTime { get; set; }
        public double? U_StockTime { get; set; }
        /// <summary>
        /// Unlike Resource.U_RscType, this field is not nullable, so when no value is set it holds
        /// the enum's default zero value.
        /// </summary>
        [ReadOnly(true)]
        public ResourceType U_RscType { get; set; }
        public string U_MachineCode { get; set; }
        public RateType? U_QueueRate { get; set; }
        public RateType? U_SetupRate { get; set; }
        public RateType? U_RunRate { get; set; }
        public RateType? U_StockRate { get; set; }
        public YesNoType? U_HasCycles { get; set; }
        public double? U_CycleCap { get; set; }
        public IssueType? U_IssueType { get; set; }
        public string U_Remarks { get; set; }
        public string U_Project { get; set; }
        public string U_OcrCode { get; set; }
        public string U_OcrCode2 { get; set; }
        public string U_OcrCode3 { get; set; }
        public string U_OcrCode4 { get; set; }
        public string U_OcrCode5 { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        /// <summary>
        /// A containment navigation, so property lines are reached through this resource line
        /// within its operation.
        /// </summary>
        [Contained]
        public List<RoutingOperationResourceProperties> OperationResourceProperties { get; set; }

        /// <summary>
        /// MemberwiseClone copies field values only, so the contained property list is shared
        /// between the copy and the original.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public RoutingOperationResources Clone()
        {
            return (RoutingOperationResources)this.MemberwiseClone();
        }
    }


}
