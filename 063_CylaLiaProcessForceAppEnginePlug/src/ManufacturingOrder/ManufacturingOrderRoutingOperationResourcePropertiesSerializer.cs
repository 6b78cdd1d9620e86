/*
 * Converts manufacturing order routing operation resource property rows between the document child
 * bean and the plugin model. ToModel copies the fixed fields, including the resource code
 * U_RtOpRscCode, then the user-defined fields. Update and FillNew write only the model values that
 * are set, and always take the routing operation and operation codes from the parent order's
 * RoutingOperationResources. FillNewExtended first writes the routing, order, revision and line
 * keys through the string indexer. The condition type crosses between two separate ConditionType
 * enums by underlying value.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public class ManufacturingOrderRoutingOperationResourcePropertiesSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationResourceProperties, IManufacturingOrderRoutingOperationResourceProperties>
    {
        /// <summary>
        /// Builds a new model. U_RtgOprCode and U_OprCode are left out, because every write method
        /// refills them from the parent.
        /// </summary>
        public override ManufacturingOrderRoutingOperationResourceProperties ToModel(IManufacturingOrderRoutingOperationResourceProperties udoChild)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent;
            // The nullable enum cast keeps the underlying number: a bean condition type numbered 3
            // becomes the model member numbered 3, whatever their names.
            var result = new ManufacturingOrderRoutingOperationResourceProperties
            {
                U_RtOpRscCode = udoChild.U_RtOpRscCode,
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
            // User-defined fields follow the fixed fields into the same model.
            UDFsToModel(udoChild, result);
            return result;
        }

        /// <summary>
        /// A partial update: each null or empty model value leaves the bean's field as it is, so
        /// nothing can be cleared through this method. U_MorCode, U_RevCode and U_LineNum are not
        /// touched.
        /// </summary>
        public override IManufacturingOrderRoutingOperationResourceProperties Update(IManufacturingOrderRoutingOperationResourceProperties udoChild, ManufacturingOrderRoutingOperationResourceProperties model)
        {
            // The parent must be an IManufacturingOrder; any other parent makes the as cast null,
            // and the next line throws a NullReferenceException.
            var ParentUdo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            // The codes come from RoutingOperationResources, not RoutingOperations, so the row
            // follows the parent's resource entry rather than its operation entry.
            udoChild.U_RtgOprCode = ParentUdo.RoutingOperationResources.U_RtgOprCode;
            udoChild.U_OprCode = ParentUdo.RoutingOperationResources.U_OprCode;
            // U_RtOpRscCode is a nullable value in the model; the bean's resource code changes
            // only when the model carries one.
            if (model.U_RtOpRscCode.HasValue)
            {
                udoChild.U_RtOpRscCode = model.U_RtOpRscCode.Value;
            }
            if (model.U_PrpCode != null)
            {
                udoChild.U_PrpCode = model.U_PrpCode;
            }
            if (model.U_PrpConType.HasValue)
            {
                // The reverse of the ToModel cast, again by underlying number.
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
            // User-defined fields are written after all fixed fields.
            UDFsToUdo(udoChild, model);
            return udoChild;
        }


        /// <summary>
        /// Same steps and null rules as Update, applied to a new bean, so unset model fields leave
        /// the bean's defaults in place.
        /// </summary>
        public override IManufacturingOrderRoutingOperationResourceProperties FillNew(IManufacturingOrderRoutingOperationResourceProperties udoChild, ManufacturingOrderRoutingOperationResourceProperties model)
        {
            var ParentUdo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            udoChild.U_RtgOprCode = ParentUdo.RoutingOperationResources.U_RtgOprCode;
            udoChild.U_OprCode = ParentUdo.RoutingOperationResources.U_OprCode;

            if (model.U_RtOpRscCode.HasValue)
            {
                udoChild.U_RtOpRscCode = model.U_RtOpRscCode.Value;
            }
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
        /// For new rows this also writes four keys through the string indexer before the shared
        /// steps: U_RtgCode from the parent's RoutingOperationResources, and U_MorCode, U_RevCode
        /// and U_LineNum from the model. These have no null check and are passed on as they are.
        /// </summary>
        protected override IManufacturingOrderRoutingOperationResourceProperties FillNewExtended(IManufacturingOrderRoutingOperationResourceProperties udoChild, ManufacturingOrderRoutingOperationResourceProperties model)
        {
            var ParentUdo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            // The routing code is read from the same parent object as the operation codes below,
            // so all three match one resource entry.
            udoChild["U_RtgCode"] = ParentUdo.RoutingOperationResources.U_RtgCode;
            udoChild["U_MorCode"] = model.U_MorCode;
            udoChild["U_RevCode"] = model.U_RevCode;
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_RtgOprCode = ParentUdo.RoutingOperationResources.U_RtgOprCode;
            udoChild.U_OprCode = ParentUdo.RoutingOperationResources.U_OprCode;
            if (model.U_RtOpRscCode.HasValue)
            {
                udoChild.U_RtOpRscCode = model.U_RtOpRscCode.Value;
            }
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
