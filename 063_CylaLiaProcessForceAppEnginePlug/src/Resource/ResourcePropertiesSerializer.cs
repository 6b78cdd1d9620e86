/*
 * Maps resource property-condition rows between the API child-bean interface and the
 * ResourceProperties model. ToModel copies the resource code, property code, condition type and
 * both condition values, word code, remarks, unit and line number, then the user-defined fields.
 * The writers copy only non-null model values, converting the condition type by enum value and the
 * two condition values to double. Only FillNewExtended writes U_RscCode and U_LineNum.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Resource
{
    public class ResourcePropertiesSerializer : ProcessForceUdoChildBeanSerializer<ResourceProperties, IResourceProperties>
    {
        public override ResourceProperties ToModel(IResourceProperties udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var result = new ResourceProperties();
            result.U_RscCode = udoChild.U_RscCode;
            result.U_PrpCode = udoChild.U_PrpCode;
            // ConditionType is converted by underlying numeric value between the API and model
            // enums, so both must define matching values.
            result.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoChild.U_PrpConType);
            result.U_PrpConValue = udoChild.U_PrpConValue;
            result.U_PrpConValueTo = udoChild.U_PrpConValueTo;
            result.U_WordCode = udoChild.U_WordCode;
            result.U_Remarks = udoChild.U_Remarks;
            result.U_UnitOfMeasure = udoChild.U_UnitOfMeasure;
            result.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, result);
            return result;
        }
        /// <summary>
        /// Leaves U_RscCode and U_LineNum untouched. Only FillNewExtended assigns them.
        /// </summary>
        public override IResourceProperties Update(IResourceProperties udoChild, ResourceProperties model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // Each field is guarded separately. A model carrying only U_PrpConValue = 5 updates
            // that value and leaves U_PrpConValueTo, the condition type and all text columns as
            // stored.
            if (model.U_PrpCode != null)
            {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if (model.U_PrpConType.HasValue)
            {
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            }
            // The explicit double conversion applies whatever the model's numeric type is. A value
            // that a double cannot represent exactly is rounded to the nearest double.
            if (model.U_PrpConValue.HasValue)
            {
                udoChild.U_PrpConValue = (double)model.U_PrpConValue.Value;
            }
            if (model.U_PrpConValueTo.HasValue)
            {
                udoChild.U_PrpConValueTo = (double)model.U_PrpConValueTo.Value;
            }
            if (model.U_WordCode != null)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_UnitOfMeasure != null)
            {
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            }

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        /// <summary>
        /// Same guarded writes as Update. A new row filled this way gets no resource code or line
        /// number from the model.
        /// </summary>
        public override IResourceProperties FillNew(IResourceProperties udoChild, ResourceProperties model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_PrpCode != null)
            {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if (model.U_PrpConType.HasValue)
            {
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            }
            if (model.U_PrpConValue.HasValue)
            {
                udoChild.U_PrpConValue = (double)model.U_PrpConValue.Value;
            }
            if (model.U_PrpConValueTo.HasValue)
            {
                udoChild.U_PrpConValueTo = (double)model.U_PrpConValueTo.Value;
            }
            if (model.U_WordCode != null)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_UnitOfMeasure != null)
            {
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            }

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        protected override IResourceProperties FillNewExtended(IResourceProperties udoChild, ResourceProperties model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // Resource code and line number are assigned unconditionally through the column-name
            // indexer, so the model's values are passed on as they are.
            udoChild["U_RscCode"] = model.U_RscCode;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_PrpCode != null)
            {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if (model.U_PrpConType.HasValue)
            {
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            }
            if (model.U_PrpConValue.HasValue)
            {
                udoChild.U_PrpConValue = (double)model.U_PrpConValue.Value;
            }
            if (model.U_PrpConValueTo.HasValue)
            {
                udoChild.U_PrpConValueTo = (double)model.U_PrpConValueTo.Value;
            }
            if (model.U_WordCode != null)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_UnitOfMeasure != null)
            {
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            }

            // User-defined fields are applied last, after all typed columns.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
