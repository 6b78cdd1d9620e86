/*
 * Maps routing operation property rows of a bill of materials between the API child bean and the
 * plugin model, in both directions. ToModel builds a new model from the bean's fields and then
 * calls the base's UDFsToModel. Update, FillNew and FillNewExtended run the same steps the other
 * way. They take the routing and routing-operation codes from the parent bill of materials, copy
 * each model field only when it holds a value, and finish with UDFsToUdo. Of these three writers,
 * only FillNewExtended sets U_LineNum.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public class BillOfMaterialRoutingOperationPropertiesSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationProperties, IBillOfMaterialRoutingOperationProperties>
    {

        /// <summary>
        /// Only reads the bean and returns a new model each time, so later edits to the returned
        /// object do not reach the bean.
        /// </summary>
        public override BillOfMaterialRoutingOperationProperties ToModel(IBillOfMaterialRoutingOperationProperties udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;


            // The ConditionType cast keeps the underlying number. The API enum and the model enum
            // must therefore agree value for value; a number the model enum lacks still passes
            // through, just without a name.
            var result = new BillOfMaterialRoutingOperationProperties()
            {
                U_OprCode = udoChild.U_OprCode,
                U_PrpCode = udoChild.U_PrpCode,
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
        /// Writes model values onto the bean it is given and returns that same instance, not a
        /// copy.
        /// </summary>
        public override IBillOfMaterialRoutingOperationProperties Update(IBillOfMaterialRoutingOperationProperties udoChild, BillOfMaterialRoutingOperationProperties model)
        {
            // The bean's parent must be an IBillOfMaterial. Otherwise the as-cast yields null and
            // the next line throws NullReferenceException before any field is written.
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            // Both codes come from the parent's RoutingOperations, never from the model, and are
            // overwritten on every call.
            udoChild.U_RtgCode = Parent.RoutingOperations.U_RtgCode;
            udoChild.U_RtgOprCode = Parent.RoutingOperations.U_RtgOprCode;
            // A null or empty-nullable model field is skipped and leaves the bean's value as it
            // was. For example, a model with U_Remarks null keeps the old remarks, so this method
            // cannot clear a field.
            if (model.U_OprCode != null)
                udoChild.U_OprCode = model.U_OprCode;
            if (model.U_PrpCode != null)
                udoChild.U_PrpCode = model.U_PrpCode;
            // The reverse enum cast also keeps the number, so it depends on the same
            // value-for-value match as ToModel.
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
        /// Same steps as Update, in the same order; U_LineNum is not written, so the bean keeps
        /// whatever value it already holds.
        /// </summary>
        public override IBillOfMaterialRoutingOperationProperties FillNew(IBillOfMaterialRoutingOperationProperties udoChild, BillOfMaterialRoutingOperationProperties model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            udoChild.U_RtgCode = Parent.RoutingOperations.U_RtgCode;
            udoChild.U_RtgOprCode = Parent.RoutingOperations.U_RtgOprCode;
            if (model.U_OprCode != null)
                udoChild.U_OprCode = model.U_OprCode;
            if (model.U_PrpCode != null)
                udoChild.U_PrpCode = model.U_PrpCode;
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
        /// Differs from FillNew only in its first write: the model's U_LineNum goes in through the
        /// bean's string-keyed indexer before the shared copy runs.
        /// </summary>
        protected override IBillOfMaterialRoutingOperationProperties FillNewExtended(IBillOfMaterialRoutingOperationProperties udoChild, BillOfMaterialRoutingOperationProperties model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;
            udoChild.U_RtgCode = Parent.RoutingOperations.U_RtgCode;
            udoChild.U_RtgOprCode = Parent.RoutingOperations.U_RtgOprCode;
            if (model.U_OprCode != null)
                udoChild.U_OprCode = model.U_OprCode;
            if (model.U_PrpCode != null)
                udoChild.U_PrpCode = model.U_PrpCode;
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

    }
}
