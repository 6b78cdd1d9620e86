/*
 * One frequency rule row of a test protocol, keyed by U_LineNum inside its FrequencyRules list. It
 * holds two code bounds, two nullable rating bounds and counter values, with no check that any
 * From bound stays at or below its To bound.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol
{
    
    public class TestProtocolFrequencyRules : AppEngineUdo, ICloneable
    {

        public string U_RuleCode { get; set; }

        public string U_CounterSchemeCode { get; set; }

        /// <summary>
        /// U_Active is a string here, unlike the YesNoType? U_Active of TestProtocolQualityPlans,
        /// so its values are not limited to an enum.
        /// </summary>
        public string U_Active { get; set; }

        public FrequencyRuleUseFor? U_UseFor { get; set; }

        public string U_BPQualCodeFrom { get; set; }

        public string U_BPQualCodeTo { get; set; }

        public int? U_BPQualRatingFrom { get; set; }

        public int? U_BPQualRatingTo { get; set; }

        public double? U_CounterValue { get; set; }

        public string U_CloseQcTests { get; set; }

        public string U_PenaltyQcTest { get; set; }

        public double? U_PenaltyCounterVal { get; set; }

        public string U_Remarks { get; set; }

        [ReadOnly(true)]
        [Key]
        public Int32 U_LineNum { get; set; }



        object ICloneable.Clone()
        {
            return (TestProtocolFrequencyRules)MemberwiseClone();
        }

        public TestProtocolFrequencyRules Clone()
        {
            return (TestProtocolFrequencyRules)MemberwiseClone();
        }
    }
}
