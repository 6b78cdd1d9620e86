/*
 * Converts quality plan line child records in both directions between the API interface
 * IQualityPlanLines and the plugin model QualityPlanLines. ToModel reads every mapped field off
 * the child, including Object, LogInst and U_LineNum, and then calls UDFsToModel. Update and
 * FillNew write the same nine editable fields and treat a null model value as "leave unchanged".
 * FillNewExtended also writes Object, LogInst and U_LineNum through the string indexer before the
 * typed fields. Each writing method ends with UDFsToUdo and returns the child instance it was
 * given, not a new one.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityPlan;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityPlan
{
    /// <summary>
    /// The type arguments pair the model with its API interface; UDFsToModel and UDFsToUdo are
    /// inherited, since this class declares neither.
    /// </summary>
    public class QualityPlanLinesSerializer : ProcessForceUdoChildBeanSerializer<QualityPlanLines, IQualityPlanLines>
    {
        /// <summary>
        /// Values are copied straight across with no null checks, so the model mirrors the child,
        /// including the three fields that only FillNewExtended ever writes back.
        /// </summary>
        public override QualityPlanLines ToModel(IQualityPlanLines udoChild)
        {
            // The as-cast yields null when the child does not implement IAdvancedUDOChildBean, and
            // reading Parent then throws, so every child passed to any method here must implement
            // that interface.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new QualityPlanLines();
            model.Object = udoChild.Object;
            model.LogInst = udoChild.LogInst;
            model.U_LetterCode = udoChild.U_LetterCode;
            model.U_QuantityFrom = udoChild.U_QuantityFrom;
            model.U_QuantityTo = udoChild.U_QuantityTo;
            model.U_Sample = udoChild.U_Sample;
            model.U_NumberOfSamples = udoChild.U_NumberOfSamples;
            model.U_CumulativeNumberOfSamples = udoChild.U_CumulativeNumberOfSamples;
            model.U_AcceptanceNumber = udoChild.U_AcceptanceNumber;
            model.U_RejectionNumber = udoChild.U_RejectionNumber;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_LineNum = udoChild.U_LineNum;
            // UDFsToModel runs after the named fields are set, so it receives a model that already
            // holds them.
            UDFsToModel(udoChild, model);
            return model;
        }
        /// <summary>
        /// Update is a partial patch in which only non-null model values are written, for example
        /// U_QuantityFrom = 10 with U_QuantityTo = null sets the child's U_QuantityFrom to 10.0 and
        /// keeps its stored U_QuantityTo; Object, LogInst and U_LineNum are never touched.
        /// </summary>
        public override IQualityPlanLines Update(IQualityPlanLines udoChild, QualityPlanLines model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // Strings are tested against null only, so an empty string still overwrites the stored
            // text.
            if (model.U_LetterCode != null)
                udoChild.U_LetterCode = model.U_LetterCode;
            // The explicit cast unwraps the nullable model value, and it comes after the null
            // check because casting a null nullable throws InvalidOperationException.
            if (model.U_QuantityFrom != null)
                udoChild.U_QuantityFrom = (double)model.U_QuantityFrom;
            if (model.U_QuantityTo != null)
                udoChild.U_QuantityTo = (double)model.U_QuantityTo;
            if (model.U_Sample != null)
                udoChild.U_Sample = model.U_Sample;
            // The count fields are unwrapped to int, so a model value of 5 is stored as 5.
            if (model.U_NumberOfSamples != null)
                udoChild.U_NumberOfSamples = (int)model.U_NumberOfSamples;
            if (model.U_CumulativeNumberOfSamples != null)
                udoChild.U_CumulativeNumberOfSamples = (int)model.U_CumulativeNumberOfSamples;
            if (model.U_AcceptanceNumber != null)
                udoChild.U_AcceptanceNumber = (int)model.U_AcceptanceNumber;
            if (model.U_RejectionNumber != null)
                udoChild.U_RejectionNumber = (int)model.U_RejectionNumber;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            // UDFsToUdo runs after all named fields, in this and both fill methods.
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
        /// <summary>
        /// FillNew applies the same skip-on-null writes as Update, so any field the model leaves
        /// null keeps whatever the new child already holds.
        /// </summary>
        public override IQualityPlanLines FillNew(IQualityPlanLines udoChild, QualityPlanLines model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_LetterCode != null)
                udoChild.U_LetterCode = model.U_LetterCode;
            if (model.U_QuantityFrom != null)
                udoChild.U_QuantityFrom = (double)model.U_QuantityFrom;
            if (model.U_QuantityTo != null)
                udoChild.U_QuantityTo = (double)model.U_QuantityTo;
            if (model.U_Sample != null)
                udoChild.U_Sample = model.U_Sample;
            if (model.U_NumberOfSamples != null)
                udoChild.U_NumberOfSamples = (int)model.U_NumberOfSamples;
            if (model.U_CumulativeNumberOfSamples != null)
                udoChild.U_CumulativeNumberOfSamples = (int)model.U_CumulativeNumberOfSamples;
            if (model.U_AcceptanceNumber != null)
                udoChild.U_AcceptanceNumber = (int)model.U_AcceptanceNumber;
            if (model.U_RejectionNumber != null)
                udoChild.U_RejectionNumber = (int)model.U_RejectionNumber;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
        /// <summary>
        /// FillNewExtended extends FillNew by first writing Object, LogInst and U_LineNum through
        /// the indexer.
        /// </summary>
        protected override IQualityPlanLines FillNewExtended(IQualityPlanLines udoChild, QualityPlanLines model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // These three indexer writes have no null check, so a null model value is passed to
            // the indexer as is.
            udoChild["Object"] = model.Object;
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            // From here on the logic matches FillNew field for field.
            if (model.U_LetterCode != null)
                udoChild.U_LetterCode = model.U_LetterCode;
            if (model.U_QuantityFrom != null)
                udoChild.U_QuantityFrom = (double)model.U_QuantityFrom;
            if (model.U_QuantityTo != null)
                udoChild.U_QuantityTo = (double)model.U_QuantityTo;
            if (model.U_Sample != null)
                udoChild.U_Sample = model.U_Sample;
            if (model.U_NumberOfSamples != null)
                udoChild.U_NumberOfSamples = (int)model.U_NumberOfSamples;
            if (model.U_CumulativeNumberOfSamples != null)
                udoChild.U_CumulativeNumberOfSamples = (int)model.U_CumulativeNumberOfSamples;
            if (model.U_AcceptanceNumber != null)
                udoChild.U_AcceptanceNumber = (int)model.U_AcceptanceNumber;
            if (model.U_RejectionNumber != null)
                udoChild.U_RejectionNumber = (int)model.U_RejectionNumber;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}
