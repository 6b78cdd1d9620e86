/*
 * Converts an additional batch details properties row, which is a ProcessForce API UDO child bean,
 * into its plugin model and back. ToModel copies every field out and wraps the value types in
 * nullables. Update, FillNew and FillNewExtended copy back only the model fields that are set, so
 * a null leaves the row's current value as it was. FillNewExtended also writes the line number.
 * Each path ends by passing user-defined fields to the base-class helpers.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.AdditionalBatchDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.AdditionalBatchDetails
{
    public class AdditionalBatchDetailsPropertiesSerializer : ProcessForceUdoChildBeanSerializer<AdditionalBatchDetailsProperties, IAdditionalBatchDetailsProperties>
    {
        public AdditionalBatchDetailsPropertiesSerializer()
        {
        }

        public override AdditionalBatchDetailsProperties ToModel(IAdditionalBatchDetailsProperties udoChild)
        {
            // The Parent value is read and thrown away. Because of the as-cast, a udoChild that
            // does not implement IAdvancedUDOChildBean makes this line throw a
            // NullReferenceException, so every method here needs that interface.
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new AdditionalBatchDetailsProperties();
            model.U_PrpCode = udoChild.U_PrpCode;
            // ToModel always fills these nullables, even when the row holds zero. A RangeValueFrom
            // of 0 becomes 0.0, not null, so a later Update writes 0 back to the row.
            model.U_Expression = new ConditionType?(udoChild.U_Expression);
            model.U_RangeValueFrom = new double?(udoChild.U_RangeValueFrom);
            model.U_RangeValueTo = new double?(udoChild.U_RangeValueTo);
            model.U_WordCode = udoChild.U_WordCode;
            model.U_ActualValue = new double?(udoChild.U_ActualValue);
            model.U_ActualWordValue = udoChild.U_ActualWordValue;
            // U_LineNum is read through the IUDOChildBean view of the row, not through the typed
            // interface.
            model.U_LineNum = ((IUDOChildBean)udoChild).U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Update makes a partial update. For a model whose only set field is U_WordCode = "W1",
        /// only U_WordCode changes. An empty string is not null, so it still overwrites the row's
        /// value.
        /// </summary>
        public override IAdditionalBatchDetailsProperties Update(IAdditionalBatchDetailsProperties udoChild, AdditionalBatchDetailsProperties model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_PrpCode != null)
                udoChild.U_PrpCode = model.U_PrpCode;
            if (model.U_Expression.HasValue)
                udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            if (model.U_RangeValueFrom.HasValue)
                udoChild.U_RangeValueFrom = model.U_RangeValueFrom.Value;
            if (model.U_RangeValueTo.HasValue)
                udoChild.U_RangeValueTo = model.U_RangeValueTo.Value;
            if (model.U_WordCode != null)
                udoChild.U_WordCode = model.U_WordCode;
            if (model.U_ActualValue.HasValue)
                udoChild.U_ActualValue = model.U_ActualValue.Value;
            if (model.U_ActualWordValue != null)
                udoChild.U_ActualWordValue = model.U_ActualWordValue;
            // User-defined fields are copied last, after all the fixed fields have been assigned.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// FillNew uses the same set-fields-only copy for a new row, but it never writes U_LineNum.
        /// </summary>
        public override IAdditionalBatchDetailsProperties FillNew(IAdditionalBatchDetailsProperties udoChild, AdditionalBatchDetailsProperties model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_PrpCode != null)
                udoChild.U_PrpCode = model.U_PrpCode;
            if (model.U_Expression.HasValue)
                udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            if (model.U_RangeValueFrom.HasValue)
                udoChild.U_RangeValueFrom = model.U_RangeValueFrom.Value;
            if (model.U_RangeValueTo.HasValue)
                udoChild.U_RangeValueTo = model.U_RangeValueTo.Value;
            if (model.U_WordCode != null)
                udoChild.U_WordCode = model.U_WordCode;
            if (model.U_ActualValue.HasValue)
                udoChild.U_ActualValue = model.U_ActualValue.Value;
            if (model.U_ActualWordValue != null)
                udoChild.U_ActualWordValue = model.U_ActualWordValue;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IAdditionalBatchDetailsProperties FillNewExtended(IAdditionalBatchDetailsProperties udoChild, AdditionalBatchDetailsProperties model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;
            if (model.U_PrpCode != null)
                udoChild.U_PrpCode = model.U_PrpCode;
            if (model.U_Expression.HasValue)
                udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_Expression.Value);
            if (model.U_RangeValueFrom.HasValue)
                udoChild.U_RangeValueFrom = model.U_RangeValueFrom.Value;
            if (model.U_RangeValueTo.HasValue)
                udoChild.U_RangeValueTo = model.U_RangeValueTo.Value;
            if (model.U_WordCode != null)
                udoChild.U_WordCode = model.U_WordCode;
            if (model.U_ActualValue.HasValue)
                udoChild.U_ActualValue = model.U_ActualValue.Value;
            if (model.U_ActualWordValue != null)
                udoChild.U_ActualWordValue = model.U_ActualWordValue;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
