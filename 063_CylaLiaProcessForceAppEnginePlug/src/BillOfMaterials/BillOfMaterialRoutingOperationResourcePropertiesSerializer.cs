/*
 * Maps routing operation resource property rows of a bill of materials between the API child bean
 * and the plugin model, in both directions. ToModel copies the property, operation, condition,
 * unit, word code, remarks and line number into a new model, then calls UDFsToModel. Update,
 * FillNew and FillNewExtended share one path. It fills three routing codes from the parent's
 * RoutingOperationResources, copies each model field only when it is set, and ends with UDFsToUdo.
 * FillNewExtended adds a U_LineNum write at the start.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public class BillOfMaterialRoutingOperationResourcePropertiesSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationResourceProperties, IBillOfMaterialRoutingOperationResourceProperties>
    {

        /// <summary>
        /// Builds a fresh model on every call and leaves the bean unchanged.
        /// </summary>
        public override BillOfMaterialRoutingOperationResourceProperties ToModel(IBillOfMaterialRoutingOperationResourceProperties udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;


            // The ConditionType cast maps by underlying number, so the API and model enums must
            // share their values.
            var result = new BillOfMaterialRoutingOperationResourceProperties()
            {
                U_PrpCode = udoChild.U_PrpCode,
                U_OprCode = udoChild.U_OprCode,
                U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoChild.U_PrpConType),
                U_PrpConValue = (double?)udoChild.U_PrpConValue,
                U_PrpConValueTo = (double?)udoChild.U_PrpConValueTo,
                U_UnitOfMeasure = udoChild.U_UnitOfMeasure,
                U_WordCode = udoChild.U_WordCode,
                U_Remarks = udoChild.U_Remarks,
                U_LineNum = udoChild.U_LineNum,

            };
            UDFsToModel(udoChild, result);
            return result;
        }



        /// <summary>
        /// Updates the given bean in place and returns the same instance.
        /// </summary>
        public override IBillOfMaterialRoutingOperationResourceProperties Update(IBillOfMaterialRoutingOperationResourceProperties udoChild, BillOfMaterialRoutingOperationResourceProperties model)
        {
            // Requires an IBillOfMaterial parent; any other parent makes the as-cast null, and the
            // following line throws.
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            // All three codes come from the parent's RoutingOperationResources, not from the
            // model. The bean's U_RtOpRscCode receives the parent's U_RtgOprRscCode, whose name
            // differs.
            udoChild.U_RtgOprCode = Parent.RoutingOperationResources.U_RtgOprCode;
            udoChild.U_RtgCode = Parent.RoutingOperationResources.U_RtgCode;
            udoChild.U_RtOpRscCode = Parent.RoutingOperationResources.U_RtgOprRscCode;
            // Each field is copied only when the model has a value. For example, with
            // U_PrpConValue null and U_PrpConValueTo 5.0, only the upper bound becomes 5.0 and the
            // lower keeps its old value.
            if (model.U_PrpCode != null)
                udoChild.U_PrpCode = model.U_PrpCode;
            if (model.U_OprCode != null)
                udoChild.U_OprCode = model.U_OprCode;
            // This enum cast relies on the same numeric match between the two ConditionType enums
            // as ToModel.
            if (model.U_PrpConType.HasValue)
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            if (model.U_PrpConValue.HasValue)
                udoChild.U_PrpConValue = (double)model.U_PrpConValue.Value;
            if (model.U_PrpConValueTo.HasValue)
                udoChild.U_PrpConValueTo = (double)model.U_PrpConValueTo.Value;
            if (model.U_UnitOfMeasure != null)
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            if (model.U_WordCode != null)
                udoChild.U_WordCode = model.U_WordCode;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            // All three writers end by calling UDFsToUdo with true, after the fixed fields are
            // written.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        /// <summary>
        /// Repeats Update step for step and leaves U_LineNum as the bean already has it.
        /// </summary>
        public override IBillOfMaterialRoutingOperationResourceProperties FillNew(IBillOfMaterialRoutingOperationResourceProperties udoChild, BillOfMaterialRoutingOperationResourceProperties model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            udoChild.U_RtgOprCode = Parent.RoutingOperationResources.U_RtgOprCode;
            udoChild.U_RtgCode = Parent.RoutingOperationResources.U_RtgCode;
            udoChild.U_RtOpRscCode = Parent.RoutingOperationResources.U_RtgOprRscCode;
            if (model.U_PrpCode != null)
                udoChild.U_PrpCode = model.U_PrpCode;
            if (model.U_OprCode != null)
                udoChild.U_OprCode = model.U_OprCode;
            if (model.U_PrpConType.HasValue)
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            if (model.U_PrpConValue.HasValue)
                udoChild.U_PrpConValue = (double)model.U_PrpConValue.Value;
            if (model.U_PrpConValueTo.HasValue)
                udoChild.U_PrpConValueTo = (double)model.U_PrpConValueTo.Value;
            if (model.U_UnitOfMeasure != null)
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            if (model.U_WordCode != null)
                udoChild.U_WordCode = model.U_WordCode;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Same as FillNew except that it first stores the model's U_LineNum through the
        /// string-keyed indexer.
        /// </summary>
        protected override IBillOfMaterialRoutingOperationResourceProperties FillNewExtended(IBillOfMaterialRoutingOperationResourceProperties udoChild, BillOfMaterialRoutingOperationResourceProperties model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;
            udoChild.U_RtgOprCode = Parent.RoutingOperationResources.U_RtgOprCode;
            udoChild.U_RtgCode = Parent.RoutingOperationResources.U_RtgCode;
            udoChild.U_RtOpRscCode = Parent.RoutingOperationResources.U_RtgOprRscCode;
            if (model.U_PrpCode != null)
                udoChild.U_PrpCode = model.U_PrpCode;
            if (model.U_OprCode != null)
                udoChild.U_OprCode = model.U_OprCode;
            if (model.U_PrpConType.HasValue)
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            if (model.U_PrpConValue.HasValue)
                udoChild.U_PrpConValue = (double)model.U_PrpConValue.Value;
            if (model.U_PrpConValueTo.HasValue)
                udoChild.U_PrpConValueTo = (double)model.U_PrpConValueTo.Value;
            if (model.U_UnitOfMeasure != null)
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            if (model.U_WordCode != null)
                udoChild.U_WordCode = model.U_WordCode;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model, true);

            // Returns the bean it received rather than a new object, so callers may keep either
            // reference.
            return udoChild;
        }

    }
}
