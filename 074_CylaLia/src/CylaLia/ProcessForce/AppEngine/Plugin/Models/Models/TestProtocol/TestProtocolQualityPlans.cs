/*
 * One quality plan row of a test protocol, keyed by U_LineNum inside its QualityPlans list. Its
 * use-for field, BP code bounds and rating bounds match those of TestProtocolFrequencyRules, but
 * U_Active is a YesNoType? rather than a string.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol
{
    
    public class TestProtocolQualityPlans : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        public string U_QualityPlanCode { get; set; }


        public YesNoType? U_Active { get; set; }

        public FrequencyRuleUseFor? U_UseFor { get; set; }

        public string U_BPQualCodeFrom { get; set; }

        public string U_BPQualCodeTo { get; set; }

        /// <summary>
        /// The rating bounds are nullable ints with no ordering check here.
        /// </summary>
        public int? U_BPQualRatingFrom { get; set; }

        public int? U_BPQualRatingTo { get; set; }

        public string U_Remarks { get; set; }


        object ICloneable.Clone()
        {
            return (TestProtocolQualityPlans)MemberwiseClone();
        }

        public TestProtocolQualityPlans Clone()
        {
            return (TestProtocolQualityPlans)MemberwiseClone();
        }
    }
}
