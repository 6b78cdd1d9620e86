/*
 * Describes one resource record as plain data. It holds system identity fields, user-defined U_
 * fields for times, rates, cycles, warehouses and bins, dimension codes, free info texts and
 * warning settings, and four child line lists exposed as OData contained navigations. Every member
 * is an auto-property with no logic, so any rule on the values lives in the code that reads or
 * writes a Resource. Both Clone methods return a shallow copy, so the copy and the original share
 * the same child lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource
{
    public class Resource : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Code is the entity key. ReadOnly(true) here and on later members is
        /// System.ComponentModel metadata only, and the setter still accepts assignment.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }
        [ReadOnly(true)]
        public string Name { get; set; }

        [ReadOnly(true)]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int UserSign { get; set; }


        public string U_RscCode { get; set; }
        public string U_RscName { get; set; }
        public ResourceType? U_RscType { get; set; }

        public string U_RscGrpCode { get; set; }

        /// <summary>
        /// The four times are nullable doubles, so null (not entered) stays distinct from 0.
        /// </summary>
        public double? U_QueueTime { get; set; }
        public double? U_SetupTime { get; set; }
        public double? U_RunTime { get; set; }
        public double? U_StockTime { get; set; }

        /// <summary>
        /// Each rate is a nullable enum, so a missing value reads as null rather than the enum's
        /// zero member.
        /// </summary>
        public RateType? U_RunRate { get; set; }
        public RateType? U_StockRate { get; set; }
        public RateType? U_SetupRate { get; set; }
        public RateType? U_QueueRate { get; set; }
        public YesNoType? U_HasCycles { get; set; }
        public double? U_CycleCap { get; set; }
        public int? U_ResourceCount { get; set; }
        public string U_ResActCode { get; set; }
        public string U_Remarks { get; set; }
        public string U_Activity { get; set; }
        public YesNoType? U_Infinite { get; set; }
        public string U_VendorCode { get; set; }
        public string U_ItemCode { get; set; }
        public string U_Project { get; set; }
        public string U_OcrCode { get; set; }
        public string U_OcrCode2 { get; set; }
        public string U_OcrCode3 { get; set; }
        public string U_OcrCode4 { get; set; }
        public string U_OcrCode5 { get; set; }
        public string U_LInfo1 { get; set; }
        public string U_LInfo2 { get; set; }
        public string U_LInfo3 { get; set; }
        public string U_LInfo4 { get; set; }
        public string U_LInfo5 { get; set; }
        public string U_LInfo6 { get; set; }
        public string U_LInfo7 { get; set; }
        public string U_LInfo8 { get; set; }
        public string U_Info1 { get; set; }
        public string U_Info2 { get; set; }
        public string U_Info3 { get; set; }
        public string U_Info4 { get; set; }
        public string U_Info5 { get; set; }
        public string U_Info6 { get; set; }
        public string U_Info7 { get; set; }
        public string U_Info8 { get; set; }
        public string U_Wrnng { get; set; }
        public string U_WhsCode { get; set; }
        /// <summary>
        /// Bin references are nullable ints, so a resource with no bin carries null rather than 0.
        /// </summary>
        public int? U_BinAbs { get; set; }

        public string U_RWhsCode { get; set; }
        public int? U_RBinAbs { get; set; }

        [ReadOnly(true)]
        public string U_GSort { get; set; }

        public ResourcePlanningInformationTableType? U_WarningTable { get; set; }
        public string U_WarningField { get; set; }

        public string U_WarningSqlVariable { get; set; }
        public YesNoType? U_IsWarnSqlEnabled { get; set; }
        public string U_WarningSqlQuery { get; set; }
        public string U_ResourceImage { get; set; }
        public IssueType? U_IssueMthd { get; set; }

        public int? U_AvailbleResources { get; set; }

        /// <summary>
        /// Contained makes each list an OData containment navigation, so its lines are addressed
        /// through their parent Resource rather than as an entity set of their own. Each child type
        /// keys on its own U_LineNum.
        /// </summary>
        [Contained]
        public List<ResourceProperties> Properties { get; set; }

        [Contained]
        public List<ResourceAttachments> Attachments { get; set; }

        [Contained]
        public List<ResourceLinkedTools> LinkedTools { get; set; }

        [Contained]
        public List<ResourcePlanningInformation> PlanningInformation { get; set; }


        /// <summary>
        /// ICloneable callers get an object back. MemberwiseClone copies field values only, so
        /// after cloning, adding a line to Properties on either instance shows up on both.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Typed clone for callers that hold a Resource. The cast always succeeds because
        /// MemberwiseClone returns an instance of this object's own runtime type.
        /// </summary>
        public Resource Clone()
        {
            return (Resource)this.MemberwiseClone();
        }
    }

}
