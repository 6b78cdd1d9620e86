/*
 * QualityPlan is a lookup keyed by Code that holds a plan type, a severity type, a sampling table,
 * an inspection level and an acceptance quality limit. Its QualityPlanLines are exposed as a
 * Contained OData collection. Each line describes one quantity band from U_QuantityFrom to
 * U_QuantityTo, with sample, acceptance and rejection counts. Cloning is shallow.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityPlan
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;


    public class QualityPlan : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }

        public string Name { get; set; }

        public QualityPlanType? U_Type { get; set; }

        public QualityPlanInspectionSeverityType? U_SeverityType { get; set; }

        public string U_SamplingTable { get; set; }

        public string U_InspectionLevel { get; set; }

        public string U_AcceptanceQualityLimit { get; set; }

        public string U_Remarks { get; set; }

        /// <summary>
        /// Lines are addressed through their plan and keyed by U_LineNum within it. A cloned plan
        /// shares this list with its source.
        /// </summary>
        [Microsoft.AspNet.OData.Builder.Contained]
        public List<QualityPlanLines> QualityPlanLines { get; set; }

        object ICloneable.Clone()
        {
            return (QualityPlan)this.MemberwiseClone();
        }

        public QualityPlan Clone()
        {
            return (QualityPlan)this.MemberwiseClone();
        }
    }

    public class QualityPlanLines : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_LetterCode { get; set; }

        /// <summary>
        /// Band bounds are nullable doubles; nothing here checks that From does not exceed To or
        /// that the bands of one plan do not overlap.
        /// </summary>
        public double? U_QuantityFrom { get; set; }

        public double? U_QuantityTo { get; set; }

        public string U_Sample { get; set; }

        public int? U_NumberOfSamples { get; set; }

        public int? U_CumulativeNumberOfSamples { get; set; }

        public int? U_AcceptanceNumber { get; set; }

        public int? U_RejectionNumber { get; set; }

        public string U_Remarks { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (QualityPlanLines)MemberwiseClone();
        }

        public QualityPlanLines Clone()
        {
            return (QualityPlanLines)MemberwiseClone();
        }
    }
}
