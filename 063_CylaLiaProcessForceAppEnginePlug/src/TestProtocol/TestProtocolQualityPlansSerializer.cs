/*
 * Converts one quality plan line of a test protocol between the ProcessForce UDO child and the
 * plugin model. ToModel copies the plan code, the active flag, the use-for rule, business partner
 * code and rating bounds, and remarks into a new model, along with user-defined fields. The three
 * write methods copy a model back onto the child, skipping null fields, and return the child.
 * Unlike the other test protocol lines, this mapping never reads or writes Object or LogInst.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
    public class TestProtocolQualityPlansSerializer : ProcessForceUdoChildBeanSerializer<TestProtocolQualityPlans, ITestProtocolQualityPlans>
    {
        public TestProtocolQualityPlansSerializer() : base()
        {
        }

        /// <summary>
        /// Both enum fields are cast to model enums by underlying number. A YesNoType value of 1 on
        /// the child becomes the model YesNoType member with value 1.
        /// </summary>
        public override TestProtocolQualityPlans ToModel(ITestProtocolQualityPlans udoChild)
        {
            // Requires udoChild to implement IAdvancedUDOChildBean, or the Parent read throws.
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            var Result = new TestProtocolQualityPlans
            {
                U_QualityPlanCode = udoChild.U_QualityPlanCode,
                U_Active = (Enums.YesNoType?)udoChild.U_Active,
                U_UseFor = (Enums.FrequencyRuleUseFor?)udoChild.U_UseFor,
                U_BPQualCodeFrom = udoChild.U_BPQualCodeFrom,
                U_BPQualCodeTo = udoChild.U_BPQualCodeTo,
                U_BPQualRatingFrom = (int?)udoChild.U_BPQualRatingFrom,
                U_BPQualRatingTo = (int?)udoChild.U_BPQualRatingTo,
                U_Remarks = udoChild.U_Remarks
                , U_LineNum = udoChild.U_LineNum
            };
            // User-defined fields are copied into the same Result after the typed fields.
            UDFsToModel(udoChild, Result);
            return Result;
        }

        /// <summary>
        /// Writes a field only when the model holds a value. A model with U_BPQualRatingFrom 2 and
        /// U_BPQualRatingTo null sets the lower rating to 2 and keeps the stored upper rating.
        /// U_LineNum is not written here.
        /// </summary>
        public override ITestProtocolQualityPlans Update(ITestProtocolQualityPlans udoChild, TestProtocolQualityPlans model)
        {
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            if (model.U_QualityPlanCode != null) udoChild.U_QualityPlanCode = model.U_QualityPlanCode;
            // Each model enum converts back by numeric value. YesNoType comes from the shared
            // Enumerators namespace, while FrequencyRuleUseFor comes from the TestProtocol
            // document namespace.
            if (model.U_Active != null) udoChild.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Active.Value);
            if (model.U_UseFor != null) udoChild.U_UseFor = (global::CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.FrequencyRuleUseFor)(model.U_UseFor.Value);
            if (model.U_BPQualCodeFrom != null) udoChild.U_BPQualCodeFrom = model.U_BPQualCodeFrom;
            if (model.U_BPQualCodeTo != null) udoChild.U_BPQualCodeTo = model.U_BPQualCodeTo;
            if (model.U_BPQualRatingFrom != null) udoChild.U_BPQualRatingFrom = model.U_BPQualRatingFrom.Value;
            if (model.U_BPQualRatingTo != null) udoChild.U_BPQualRatingTo = model.U_BPQualRatingTo.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Repeats Update's conditional writes field for field.
        /// </summary>
        public override ITestProtocolQualityPlans FillNew(ITestProtocolQualityPlans udoChild, TestProtocolQualityPlans model)
        {
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            if (model.U_QualityPlanCode != null) udoChild.U_QualityPlanCode = model.U_QualityPlanCode;
            if (model.U_Active != null) udoChild.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Active.Value);
            if (model.U_UseFor != null) udoChild.U_UseFor = (global::CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.FrequencyRuleUseFor)(model.U_UseFor.Value);
            if (model.U_BPQualCodeFrom != null) udoChild.U_BPQualCodeFrom = model.U_BPQualCodeFrom;
            if (model.U_BPQualCodeTo != null) udoChild.U_BPQualCodeTo = model.U_BPQualCodeTo;
            if (model.U_BPQualRatingFrom != null) udoChild.U_BPQualRatingFrom = model.U_BPQualRatingFrom.Value;
            if (model.U_BPQualRatingTo != null) udoChild.U_BPQualRatingTo = model.U_BPQualRatingTo.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        /// <summary>
        /// Sets only U_LineNum through the string-keyed indexer, with no null check, then performs
        /// the FillNew steps.
        /// </summary>
        protected override ITestProtocolQualityPlans FillNewExtended(ITestProtocolQualityPlans udoChild, TestProtocolQualityPlans model)
        {
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_QualityPlanCode != null) udoChild.U_QualityPlanCode = model.U_QualityPlanCode;
            if (model.U_Active != null) udoChild.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Active.Value);
            if (model.U_UseFor != null) udoChild.U_UseFor = (global::CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.FrequencyRuleUseFor)(model.U_UseFor.Value);
            if (model.U_BPQualCodeFrom != null) udoChild.U_BPQualCodeFrom = model.U_BPQualCodeFrom;
            if (model.U_BPQualCodeTo != null) udoChild.U_BPQualCodeTo = model.U_BPQualCodeTo;
            if (model.U_BPQualRatingFrom != null) udoChild.U_BPQualRatingFrom = model.U_BPQualRatingFrom.Value;
            if (model.U_BPQualRatingTo != null) udoChild.U_BPQualRatingTo = model.U_BPQualRatingTo.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
