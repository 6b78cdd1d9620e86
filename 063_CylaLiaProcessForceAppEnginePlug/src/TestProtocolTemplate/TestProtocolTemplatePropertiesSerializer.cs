/*
 * Converts test protocol template property rows between the ProcessForce child-bean interface and
 * the plugin's model class. ToModel reads every listed field into a fresh model and then copies
 * user-defined fields. Update, FillNew and FillNewExtended write back only the model fields that
 * are non-null, so a null in the model leaves the row's current value untouched. Only
 * FillNewExtended also sets LogInst and U_LineNum, which the other write paths never change.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocolTemplate
{
    public class TestProtocolTemplatePropertiesSerializer : ProcessForceUdoChildBeanSerializer<TestProtocolTemplateProperties, ITestProtocolTemplateProperties>
    {
        /// <summary>
        /// Builds a new model from the row, field by field, including LogInst and U_LineNum, which
        /// the write methods other than FillNewExtended skip.
        /// </summary>
        public override TestProtocolTemplateProperties ToModel(ITestProtocolTemplateProperties udoChild)
        {
            var udoObject = (udoChild as IAdvancedUDOChildBean)?.Parent;

            var model = new TestProtocolTemplateProperties();
            model.LogInst = udoChild.LogInst;
            model.U_PrpCode = udoChild.U_PrpCode;
            // Casting between the two ConditionType enums maps by underlying integer value, not by
            // member name, so a row member with value 2 becomes the model member with value 2.
            model.U_Expression = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoChild.U_Expression);
            model.U_RangeValueFrom = udoChild.U_RangeValueFrom;
            model.U_RangeValueTo = udoChild.U_RangeValueTo;
            model.U_ValidFromDate = udoChild.U_ValidFromDate;
            model.U_ValidToDate = udoChild.U_ValidToDate;
            model.U_UnitOfMeasure = udoChild.U_UnitOfMeasure;
            model.U_RefCode = udoChild.U_RefCode;
            model.U_Sequence = udoChild.U_Sequence;
            model.U_LineNum = udoChild.U_LineNum;
            // User-defined fields are copied after the fixed fields, into the same model instance.
            this.UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Applies a partial update: each field is assigned only when the model value is non-null,
        /// so callers can send just the fields they want changed.
        /// </summary>
        public override ITestProtocolTemplateProperties Update(ITestProtocolTemplateProperties udoChild, TestProtocolTemplateProperties model)
        {
            var udoObject = (udoChild as IAdvancedUDOChildBean)?.Parent;
            if (model.U_PrpCode != null) udoChild.U_PrpCode = model.U_PrpCode;
            // The null check above makes .Value safe; the enum cast again relies on both enums
            // sharing underlying values.
            if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            // Explicit cast of a nullable number; without the preceding null check it would throw
            // on a missing value.
            if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = (double)model.U_RangeValueFrom;
            if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = (double)model.U_RangeValueTo;
            if (model.U_ValidFromDate != null) udoChild.U_ValidFromDate = model.U_ValidFromDate.Value;
            if (model.U_ValidToDate != null) udoChild.U_ValidToDate = model.U_ValidToDate.Value;
            if (model.U_UnitOfMeasure != null) udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            if (model.U_RefCode != null) udoChild.U_RefCode = model.U_RefCode;
            if (model.U_Sequence != null) udoChild.U_Sequence = model.U_Sequence.Value;
            // User-defined fields are written last, after the fixed fields.
            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Uses the same null-skipping assignments as Update.
        /// </summary>
        public override ITestProtocolTemplateProperties FillNew(ITestProtocolTemplateProperties udoChild, TestProtocolTemplateProperties model)
        {
            var udoObject = (udoChild as IAdvancedUDOChildBean)?.Parent;
            if (model.U_PrpCode != null) udoChild.U_PrpCode = model.U_PrpCode;
            if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = (double)model.U_RangeValueFrom;
            if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = (double)model.U_RangeValueTo;
            if (model.U_ValidFromDate != null) udoChild.U_ValidFromDate = model.U_ValidFromDate.Value;
            if (model.U_ValidToDate != null) udoChild.U_ValidToDate = model.U_ValidToDate.Value;
            if (model.U_UnitOfMeasure != null) udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            if (model.U_RefCode != null) udoChild.U_RefCode = model.U_RefCode;
            if (model.U_Sequence != null) udoChild.U_Sequence = model.U_Sequence.Value;
            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Like FillNew, but also writes LogInst and U_LineNum before the other fields.
        /// </summary>
        protected override ITestProtocolTemplateProperties FillNewExtended(ITestProtocolTemplateProperties udoChild, TestProtocolTemplateProperties model)
        {
            var udoObject = (udoChild as IAdvancedUDOChildBean)?.Parent;
            // These two are set through the string indexer with no null check, so the model values
            // always replace the row's values.
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_PrpCode != null) udoChild.U_PrpCode = model.U_PrpCode;
            if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = (double)model.U_RangeValueFrom;
            if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = (double)model.U_RangeValueTo;
            if (model.U_ValidFromDate != null) udoChild.U_ValidFromDate = model.U_ValidFromDate.Value;
            if (model.U_ValidToDate != null) udoChild.U_ValidToDate = model.U_ValidToDate.Value;
            if (model.U_UnitOfMeasure != null) udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            if (model.U_RefCode != null) udoChild.U_RefCode = model.U_RefCode;
            if (model.U_Sequence != null) udoChild.U_Sequence = model.U_Sequence.Value;
            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
