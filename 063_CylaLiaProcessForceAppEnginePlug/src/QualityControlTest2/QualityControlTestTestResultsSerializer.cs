/*
 * Maps test result lines of a quality control test between the child object
 * IQualityControlTestTestResults and the plugin's QualityControlTestTestResults model. Every
 * method first reads the parent bean through IAdvancedUDOChildBean. ToModel converts the pass/fail
 * and expression values from the API enums to the model enums and copies ranges, tested values,
 * codes, remarks and sequence, then calls UDFsToModel. Update and FillNew write back each non-null
 * model field, converting the enums back by numeric cast. FillNewExtended also sets LogInst and
 * U_LineNum by key.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
    public class QualityControlTestTestResultsSerializer : ProcessForceUdoChildBeanSerializer<QualityControlTestTestResults, IQualityControlTestTestResults>
    {
        public override QualityControlTestTestResults ToModel(IQualityControlTestTestResults udoChild)
        {
            // If udoChild does not implement IAdvancedUDOChildBean, the as-cast gives null and
            // .Parent throws. This happens in all four methods, ahead of any mapping.
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            // U_PassFail and U_Expression go through numeric enum casts, so an API ConditionType
            // numbered 2 becomes the model ConditionType numbered 2.
            var result = new QualityControlTestTestResults
            {
                U_PassFail = (PassFailType) udoChild.U_PassFail,
                LogInst = udoChild.LogInst,
                U_PrpCode = udoChild.U_PrpCode,
                U_Expression = (ConditionType) udoChild.U_Expression,
                U_RangeValueFrom = udoChild.U_RangeValueFrom,
                U_RangeValueTo = udoChild.U_RangeValueTo,
                U_UnitOfMeasure = udoChild.U_UnitOfMeasure,
                U_RefCode = udoChild.U_RefCode,
                U_TestedValue = udoChild.U_TestedValue,
                U_TestedRefCode = udoChild.U_TestedRefCode,
                U_RsnCode = udoChild.U_RsnCode,
                U_Remarks = udoChild.U_Remarks,
                U_Sequence = udoChild.U_Sequence,
                U_LineNum = udoChild.U_LineNum
            };
            UDFsToModel(udoChild, result);
            return result;
        }

        /// <summary>
        /// Only model fields that are non-null are applied. A model with just U_TestedValue 4.5
        /// sets that value and leaves the pass/fail, ranges and codes as stored.
        /// </summary>
        public override IQualityControlTestTestResults Update(IQualityControlTestTestResults udoChild, QualityControlTestTestResults model)
        {
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            // Casting the model enum to the API enum matches by underlying number, so PassFailType
            // and ConditionType must use the same numbering on both sides.
            if (model.U_PassFail != null) udoChild.U_PassFail = (global::CylaLia.ProcessForce.API.Enumerators.PassFailType)((PassFailType) model.U_PassFail);
            if (model.U_PrpCode != null) udoChild.U_PrpCode = (string) model.U_PrpCode;
            if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)((ConditionType) model.U_Expression);
            // The range bounds are copied independently. Setting only U_RangeValueTo leaves
            // U_RangeValueFrom as it was, and no ordering between the two is checked here.
            if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = (double) model.U_RangeValueFrom;
            if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = (double) model.U_RangeValueTo;
            if (model.U_UnitOfMeasure != null) udoChild.U_UnitOfMeasure = (string) model.U_UnitOfMeasure;
            if (model.U_RefCode != null) udoChild.U_RefCode = (string) model.U_RefCode;
            // The null guard keeps the (double) cast from running on an absent tested value.
            if (model.U_TestedValue != null) udoChild.U_TestedValue = (double) model.U_TestedValue;
            if (model.U_TestedRefCode != null) udoChild.U_TestedRefCode = (string) model.U_TestedRefCode;
            if (model.U_RsnCode != null) udoChild.U_RsnCode = (string) model.U_RsnCode;
            if (model.U_Remarks != null) udoChild.U_Remarks = (string) model.U_Remarks;
            if (model.U_Sequence != null) udoChild.U_Sequence = (int) model.U_Sequence;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Same assignments as Update, so LogInst and U_LineNum are not set on this path.
        /// </summary>
        public override IQualityControlTestTestResults FillNew(IQualityControlTestTestResults udoChild, QualityControlTestTestResults model)
        {
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_PassFail != null) udoChild.U_PassFail = (global::CylaLia.ProcessForce.API.Enumerators.PassFailType)((PassFailType) model.U_PassFail);
            if (model.U_PrpCode != null) udoChild.U_PrpCode = (string) model.U_PrpCode;
            if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)((ConditionType) model.U_Expression);
            if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = (double) model.U_RangeValueFrom;
            if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = (double) model.U_RangeValueTo;
            if (model.U_UnitOfMeasure != null) udoChild.U_UnitOfMeasure = (string) model.U_UnitOfMeasure;
            if (model.U_RefCode != null) udoChild.U_RefCode = (string) model.U_RefCode;
            if (model.U_TestedValue != null) udoChild.U_TestedValue = (double) model.U_TestedValue;
            if (model.U_TestedRefCode != null) udoChild.U_TestedRefCode = (string) model.U_TestedRefCode;
            if (model.U_RsnCode != null) udoChild.U_RsnCode = (string) model.U_RsnCode;
            if (model.U_Remarks != null) udoChild.U_Remarks = (string) model.U_Remarks;
            if (model.U_Sequence != null) udoChild.U_Sequence = (int) model.U_Sequence;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Runs the same guarded assignments as FillNew after the two keyed writes.
        /// </summary>
        protected override IQualityControlTestTestResults FillNewExtended(IQualityControlTestTestResults udoChild, QualityControlTestTestResults model)
        {
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            // LogInst and U_LineNum are written unconditionally, before the guarded fields, so
            // null values in the model reach the child as null.
            udoChild["LogInst"] = (object) model.LogInst;
            udoChild["U_LineNum"] = (object) model.U_LineNum;
            if (model.U_PassFail != null) udoChild.U_PassFail = (global::CylaLia.ProcessForce.API.Enumerators.PassFailType)((PassFailType) model.U_PassFail);
            if (model.U_PrpCode != null) udoChild.U_PrpCode = (string) model.U_PrpCode;
            if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)((ConditionType) model.U_Expression);
            if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = (double) model.U_RangeValueFrom;
            if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = (double) model.U_RangeValueTo;
            if (model.U_UnitOfMeasure != null) udoChild.U_UnitOfMeasure = (string) model.U_UnitOfMeasure;
            if (model.U_RefCode != null) udoChild.U_RefCode = (string) model.U_RefCode;
            if (model.U_TestedValue != null) udoChild.U_TestedValue = (double) model.U_TestedValue;
            if (model.U_TestedRefCode != null) udoChild.U_TestedRefCode = (string) model.U_TestedRefCode;
            if (model.U_RsnCode != null) udoChild.U_RsnCode = (string) model.U_RsnCode;
            if (model.U_Remarks != null) udoChild.U_Remarks = (string) model.U_Remarks;
            if (model.U_Sequence != null) udoChild.U_Sequence = (int) model.U_Sequence;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
