/*
 * Converts manufacturing order routing operation property rows between the ProcessForce document
 * child bean and the plugin model, in both directions. ToModel copies the bean's fields into a new
 * model, then its user-defined fields. Update and FillNew copy into an existing bean only the
 * model values that are set, and always take the routing operation and operation codes from the
 * parent order's RoutingOperations. FillNewExtended does the same after first writing the routing,
 * order, revision and line keys through the bean's string indexer. The condition type is cast by
 * underlying value between two separate ConditionType enums.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public class ManufacturingOrderRoutingOperationPropertiesSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationProperties, IManufacturingOrderRoutingOperationProperties>
    {
        /// <summary>
        /// Builds a new model from the bean. U_RtgOprCode and U_OprCode are not copied into the
        /// model, because the write methods refill them from the parent instead.
        /// </summary>
        public override ManufacturingOrderRoutingOperationProperties ToModel(IManufacturingOrderRoutingOperationProperties udoChild)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent;
            // The condition type cast maps by underlying number, not by member name: a bean value
            // whose number is 2 becomes the model member whose number is 2, and the nullable cast
            // lets the model hold it as ConditionType?.
            var result = new ManufacturingOrderRoutingOperationProperties
            {
                U_PrpCode = udoChild.U_PrpCode,
                U_MorCode = udoChild.U_MorCode,
                U_RevCode = udoChild.U_RevCode,
                U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoChild.U_PrpConType),
                U_PrpConValue = udoChild.U_PrpConValue,
                U_PrpConValueTo = udoChild.U_PrpConValueTo,
                U_UnitOfMeasure = udoChild.U_UnitOfMeasure,
                U_WordCode = udoChild.U_WordCode,
                U_Remarks = udoChild.U_Remarks,
                U_LineNum = udoChild.U_LineNum,

            };
            // User-defined fields are copied after the fixed ones, so the returned model carries
            // both.
            UDFsToModel(udoChild, result);
            return result;
        }

        /// <summary>
        /// Applies a model to an existing bean as a partial update. A null reference or empty
        /// nullable in the model leaves the bean's current value unchanged, so no field can be
        /// cleared here. U_MorCode, U_RevCode and U_LineNum are never written by this method.
        /// </summary>
        public override IManufacturingOrderRoutingOperationProperties Update(IManufacturingOrderRoutingOperationProperties udoChild, ManufacturingOrderRoutingOperationProperties model)
        {
            // The parent must be an IManufacturingOrder; for any other parent the as cast yields
            // null and the next line throws a NullReferenceException.
            var ParentUdo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            // These two codes come from the parent's RoutingOperations whatever the model holds,
            // so the property row stays tied to that routing operation.
            udoChild.U_RtgOprCode = ParentUdo.RoutingOperations.U_RtgOprCode;
            udoChild.U_OprCode = ParentUdo.RoutingOperations.U_OprCode;
            if (model.U_PrpCode != null)
            {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if (model.U_PrpConType.HasValue)
            {
                // The same underlying-number cast as in ToModel, in the opposite direction.
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            }
            if (model.U_PrpConValue.HasValue)
            {
                udoChild.U_PrpConValue = model.U_PrpConValue.Value;
            }
            if (model.U_PrpConValueTo.HasValue)
            {
                udoChild.U_PrpConValueTo = model.U_PrpConValueTo.Value;
            }
            if (model.U_UnitOfMeasure != null)
            {
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            }
            if (model.U_WordCode != null)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            // User-defined fields are written last, after the fixed fields.
            UDFsToUdo(udoChild, model);
            return udoChild;
        }


        /// <summary>
        /// Writes the same fields as Update under the same null rules, so a new row keeps the
        /// bean's own defaults for every field the model leaves unset.
        /// </summary>
        public override IManufacturingOrderRoutingOperationProperties FillNew(IManufacturingOrderRoutingOperationProperties udoChild, ManufacturingOrderRoutingOperationProperties model)
        {
            var ParentUdo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            udoChild.U_RtgOprCode = ParentUdo.RoutingOperations.U_RtgOprCode;
            udoChild.U_OprCode = ParentUdo.RoutingOperations.U_OprCode;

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
                udoChild.U_PrpConValue = model.U_PrpConValue.Value;
            }
            if (model.U_PrpConValueTo.HasValue)
            {
                udoChild.U_PrpConValueTo = model.U_PrpConValueTo.Value;
            }
            if (model.U_UnitOfMeasure != null)
            {
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            }
            if (model.U_WordCode != null)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        /// <summary>
        /// Before the shared steps, this extended fill for new rows writes four keys through the
        /// string indexer: U_RtgCode from the parent, and U_MorCode, U_RevCode and U_LineNum from
        /// the model. These four have no null check, so a model value is passed on as it is rather
        /// than skipped.
        /// </summary>
        protected override IManufacturingOrderRoutingOperationProperties FillNewExtended(IManufacturingOrderRoutingOperationProperties udoChild, ManufacturingOrderRoutingOperationProperties model)
        {
            var ParentUdo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            udoChild["U_RtgCode"] = ParentUdo.RoutingOperations.U_RtgCode;
            udoChild["U_MorCode"] = model.U_MorCode;
            udoChild["U_RevCode"] = model.U_RevCode;
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_RtgOprCode = ParentUdo.RoutingOperations.U_RtgOprCode;
            udoChild.U_OprCode = ParentUdo.RoutingOperations.U_OprCode;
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
                udoChild.U_PrpConValue = model.U_PrpConValue.Value;
            }
            if (model.U_PrpConValueTo.HasValue)
            {
                udoChild.U_PrpConValueTo = model.U_PrpConValueTo.Value;
            }
            if (model.U_UnitOfMeasure != null)
            {
                udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
            }
            if (model.U_WordCode != null)
            {
                udoChild.U_WordCode = model.U_WordCode;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model);


            return udoChild;
        }
    }
}
