/*
 * Describes one frequency-rule row of the test protocol, bound to object code CT_PF_TCL9_CODE,
 * where every key and system field carries AppEnginePropertyIgnore. Settable fields give the rule
 * and counter scheme codes and a FrequencyRuleUseFor choice. They also give paired from and to
 * bounds for qualification codes and for integer ratings, plus counter and penalty values. Four
 * DS_ fields carry the marker.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Enumerators;

    [AppEngineUDOChildBean(ObjectCode = "CT_PF_TCL9_CODE")]
    public interface ITestProtocolFrequencyRules : IUDOChildBean, IEnumerable<ITestProtocolFrequencyRules>
    {
        [AppEnginePropertyIgnore()]
        string Code { get; }

        [AppEnginePropertyIgnore()]
        int LineId { get; }

        [AppEnginePropertyIgnore()]
        string Object { get; }

        [AppEnginePropertyIgnore()]
        int LogInst { get; }

        /// Begin External Fields

        string U_RuleCode { get; set; }

        string U_CounterSchemeCode { get; set; }

        /// <summary>
        /// U_Active is held as a string, not as YesNoType like the test protocol's switches.
        /// </summary>
        string U_Active { get; set; }

        /// <summary>
        /// FrequencyRuleUseFor is declared in ITestProtocol.cs with members numbered 1 to 3, None
        /// being 3. A row left at the enum's zero value therefore holds none of its named members.
        /// </summary>
        FrequencyRuleUseFor U_UseFor { get; set; }

        string U_BPQualCodeFrom { get; set; }

        string U_BPQualCodeTo { get; set; }

        int U_BPQualRatingFrom { get; set; }

        int U_BPQualRatingTo { get; set; }

        double U_CounterValue { get; set; }

        string U_CloseQcTests { get; set; }

        string U_PenaltyQcTest { get; set; }

        double U_PenaltyCounterVal { get; set; }

        string U_Remarks { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_CounterSchemeName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_CounterType { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_TransactionType { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_UoMType { get; set; }

        /// End External Fields
    }
}
