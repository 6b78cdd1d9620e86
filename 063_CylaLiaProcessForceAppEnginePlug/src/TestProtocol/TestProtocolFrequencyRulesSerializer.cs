/*
 * Maps test protocol frequency rule lines between the API child bean and the plugin model, in both
 * directions. ToModel reads each listed field plus the line number, then lets the base class copy
 * user-defined fields. Update, FillNew and FillNewExtended write the model back and skip any model
 * field that is null, so an unset value leaves the bean untouched. FillNewExtended differs only in
 * first writing the line number through the indexer. Each write path ends with UDFsToUdo, so the
 * fixed fields are set before the user-defined ones.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
    /// <summary>
    /// Holds no fields of its own, so all state lives in the bean and the model passed to each
    /// call.
    /// </summary>
    public class TestProtocolFrequencyRulesSerializer : ProcessForceUdoChildBeanSerializer<TestProtocolFrequencyRules, ITestProtocolFrequencyRules>
    {
        /// <summary>
        /// Builds a fresh model with a plain field-by-field copy. No field is checked for null
        /// here, so the model gets exactly what each bean property returns.
        /// </summary>
        public override TestProtocolFrequencyRules ToModel(ITestProtocolFrequencyRules udoChild)
        {
            // The bean must implement IAdvancedUDOChildBean. Otherwise the as-cast yields null and
            // reading Parent throws a NullReferenceException.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // U_UseFor is converted from the API enum to the plugin enum of the same name by
            // underlying numeric value, not by member name, so the two enums must keep matching
            // values. U_LineNum is read here, but Update and FillNew never write it back.
            var model = new TestProtocolFrequencyRules
            {
                U_RuleCode = udoChild.U_RuleCode,
                U_CounterSchemeCode = udoChild.U_CounterSchemeCode,
                U_Active = udoChild.U_Active,
                U_UseFor = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FrequencyRuleUseFor?)(udoChild.U_UseFor),
                U_BPQualCodeFrom = udoChild.U_BPQualCodeFrom,
                U_BPQualCodeTo = udoChild.U_BPQualCodeTo,
                U_BPQualRatingFrom = udoChild.U_BPQualRatingFrom,
                U_BPQualRatingTo = udoChild.U_BPQualRatingTo,
                U_CounterValue = udoChild.U_CounterValue,
                U_CloseQcTests = udoChild.U_CloseQcTests,
                U_PenaltyQcTest = udoChild.U_PenaltyQcTest,
                U_PenaltyCounterVal = udoChild.U_PenaltyCounterVal,
                U_Remarks = udoChild.U_Remarks,

                U_LineNum = udoChild.U_LineNum
            };
            // User-defined fields are copied after the fixed ones, onto the same model instance
            // that is returned.
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Applies a partial update: each null model property is skipped, so a caller sends only
        /// the fields it wants to change and cannot clear a field by sending null. The line number
        /// is left as it is.
        /// </summary>
        public override ITestProtocolFrequencyRules Update(ITestProtocolFrequencyRules udoChild, TestProtocolFrequencyRules model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_RuleCode != null)
                udoChild.U_RuleCode = model.U_RuleCode;
            if (model.U_CounterSchemeCode != null)
                udoChild.U_CounterSchemeCode = model.U_CounterSchemeCode;
            if (model.U_Active != null)
                udoChild.U_Active = model.U_Active;
            // The reverse enum cast also works by numeric value. A model value with no matching
            // API member still converts and is stored as that number.
            if (model.U_UseFor != null)
                udoChild.U_UseFor = (global::CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.FrequencyRuleUseFor)model.U_UseFor;
            if (model.U_BPQualCodeFrom != null)
                udoChild.U_BPQualCodeFrom = model.U_BPQualCodeFrom;
            if (model.U_BPQualCodeTo != null)
                udoChild.U_BPQualCodeTo = model.U_BPQualCodeTo;
            // The explicit casts unwrap nullable model values, and the null check above each one
            // keeps the cast from throwing. For example, a U_BPQualRatingFrom of 3 is stored as 3,
            // while null keeps the bean's current rating.
            if (model.U_BPQualRatingFrom != null)
                udoChild.U_BPQualRatingFrom = (int)model.U_BPQualRatingFrom;
            if (model.U_BPQualRatingTo != null)
                udoChild.U_BPQualRatingTo = (int)model.U_BPQualRatingTo;
            if (model.U_CounterValue != null)
                udoChild.U_CounterValue = (double)model.U_CounterValue;
            if (model.U_CloseQcTests != null)
                udoChild.U_CloseQcTests = model.U_CloseQcTests;
            if (model.U_PenaltyQcTest != null)
                udoChild.U_PenaltyQcTest = model.U_PenaltyQcTest;
            if (model.U_PenaltyCounterVal != null)
                udoChild.U_PenaltyCounterVal = (double)model.U_PenaltyCounterVal;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;

            // User-defined fields are written last, after every fixed field.
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        /// <summary>
        /// Uses the same null-skipping copy as Update to fill a newly created bean. Fields left
        /// null in the model keep whatever the new bean already holds.
        /// </summary>
        public override ITestProtocolFrequencyRules FillNew(ITestProtocolFrequencyRules udoChild, TestProtocolFrequencyRules model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_RuleCode != null)
                udoChild.U_RuleCode = model.U_RuleCode;
            if (model.U_CounterSchemeCode != null)
                udoChild.U_CounterSchemeCode = model.U_CounterSchemeCode;
            if (model.U_Active != null)
                udoChild.U_Active = model.U_Active;
            if (model.U_UseFor != null)
                udoChild.U_UseFor = (global::CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.FrequencyRuleUseFor)model.U_UseFor;
            if (model.U_BPQualCodeFrom != null)
                udoChild.U_BPQualCodeFrom = model.U_BPQualCodeFrom;
            if (model.U_BPQualCodeTo != null)
                udoChild.U_BPQualCodeTo = model.U_BPQualCodeTo;
            if (model.U_BPQualRatingFrom != null)
                udoChild.U_BPQualRatingFrom = (int)model.U_BPQualRatingFrom;
            if (model.U_BPQualRatingTo != null)
                udoChild.U_BPQualRatingTo = (int)model.U_BPQualRatingTo;
            if (model.U_CounterValue != null)
                udoChild.U_CounterValue = (double)model.U_CounterValue;
            if (model.U_CloseQcTests != null)
                udoChild.U_CloseQcTests = model.U_CloseQcTests;
            if (model.U_PenaltyQcTest != null)
                udoChild.U_PenaltyQcTest = model.U_PenaltyQcTest;
            if (model.U_PenaltyCounterVal != null)
                udoChild.U_PenaltyCounterVal = (double)model.U_PenaltyCounterVal;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;

            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        /// <summary>
        /// Same as FillNew, except that the line number is written first.
        /// </summary>
        protected override ITestProtocolFrequencyRules FillNewExtended(ITestProtocolFrequencyRules udoChild, TestProtocolFrequencyRules model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // U_LineNum is set through the string indexer, not a typed property, and with no null
            // check, so the model's line number reaches the bean on every call.
            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_RuleCode != null)
                udoChild.U_RuleCode = model.U_RuleCode;
            if (model.U_CounterSchemeCode != null)
                udoChild.U_CounterSchemeCode = model.U_CounterSchemeCode;
            if (model.U_Active != null)
                udoChild.U_Active = model.U_Active;
            if (model.U_UseFor != null)
                udoChild.U_UseFor = (global::CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.FrequencyRuleUseFor)model.U_UseFor;
            if (model.U_BPQualCodeFrom != null)
                udoChild.U_BPQualCodeFrom = model.U_BPQualCodeFrom;
            if (model.U_BPQualCodeTo != null)
                udoChild.U_BPQualCodeTo = model.U_BPQualCodeTo;
            if (model.U_BPQualRatingFrom != null)
                udoChild.U_BPQualRatingFrom = (int)model.U_BPQualRatingFrom;
            if (model.U_BPQualRatingTo != null)
                udoChild.U_BPQualRatingTo = (int)model.U_BPQualRatingTo;
            if (model.U_CounterValue != null)
                udoChild.U_CounterValue = (double)model.U_CounterValue;
            if (model.U_CloseQcTests != null)
                udoChild.U_CloseQcTests = model.U_CloseQcTests;
            if (model.U_PenaltyQcTest != null)
                udoChild.U_PenaltyQcTest = model.U_PenaltyQcTest;
            if (model.U_PenaltyCounterVal != null)
                udoChild.U_PenaltyCounterVal = (double)model.U_PenaltyCounterVal;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;

            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}
