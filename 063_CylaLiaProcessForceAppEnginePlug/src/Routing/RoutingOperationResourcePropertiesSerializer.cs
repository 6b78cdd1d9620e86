/*
 * Converts routing operation resource property rows between the ProcessForce UDO child object and
 * the plugin's model class, in both directions. ToModel copies each UDO field into a fresh model,
 * while Update, FillNew and FillNewExtended write model values back onto a UDO child. The writing
 * methods reach the owning routing through the child's Parent and take the operation and resource
 * codes from its OperationResources, so those keys come from the parent and not from the model.
 * Each path ends by passing user-defined fields to the base class helpers UDFsToModel or
 * UDFsToUdo.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Routing
{
    /// <summary>
    /// The base class is given both the model type and the UDO child interface, and these overrides
    /// supply the field-by-field mapping between them.
    /// </summary>
    public class RoutingOperationResourcePropertiesSerializer : ProcessForceUdoChildBeanSerializer<RoutingOperationResourceProperties, IRoutingOperationResourceProperties>
    {
        public override RoutingOperationResourceProperties ToModel(IRoutingOperationResourceProperties udoChild)
        {
            var oRouting = (udoChild as IAdvancedUDOChildBean).Parent;
            RoutingOperationResourceProperties oOperationProperties = new RoutingOperationResourceProperties();
            oOperationProperties.U_PrpCode = udoChild.U_PrpCode;
            // The two ConditionType enums are converted by their underlying integer, so a member
            // with value 2 in one becomes the member with value 2 in the other; a null source
            // stays null.
            oOperationProperties.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoChild.U_PrpConType);
            oOperationProperties.U_PrpConValue = udoChild.U_PrpConValue;
            oOperationProperties.U_PrpConValueTo = udoChild.U_PrpConValueTo;
            oOperationProperties.U_UnitOfMeasure = udoChild.U_UnitOfMeasure;
            oOperationProperties.U_WordCode = udoChild.U_WordCode;
            oOperationProperties.U_Remarks = udoChild.U_Remarks;
            // The line number is read into the model here, but only FillNewExtended writes it back
            // to a UDO child.
            oOperationProperties.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, oOperationProperties);
            return oOperationProperties;
        }

        public override IRoutingOperationResourceProperties Update(IRoutingOperationResourceProperties udoChild, RoutingOperationResourceProperties model)
        {
            // The child must be an IAdvancedUDOChildBean whose Parent is an IRouting; otherwise
            // the as-casts yield null and the next line throws a NullReferenceException.
            var oRouting = (udoChild as IAdvancedUDOChildBean).Parent as IRouting;
            // Operation and resource codes are always overwritten from the parent routing,
            // whatever the model holds.
            udoChild.U_RtgOprCode = oRouting.OperationResources.U_RtgOprCode;
            udoChild.U_RtgOprRscCode = oRouting.OperationResources.U_RtgOprRscCode;
            // Each model field is copied only when it is non-null, so a null in the model leaves
            // the existing UDO value unchanged rather than clearing it.
            if (model.U_PrpCode != null)
                udoChild.U_PrpCode = model.U_PrpCode;
            if (model.U_PrpConType.HasValue)
                udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
            // The numeric bounds are converted to double because the UDO properties hold doubles.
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
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        public override IRoutingOperationResourceProperties FillNew(IRoutingOperationResourceProperties udoChild, RoutingOperationResourceProperties model)
        {
            // Runs the same steps as Update: parent-derived keys first, then the non-null model
            // fields, then user-defined fields.
            var oRouting = (udoChild as IAdvancedUDOChildBean).Parent as IRouting;
            udoChild.U_RtgOprCode = oRouting.OperationResources.U_RtgOprCode;
            udoChild.U_RtgOprRscCode = oRouting.OperationResources.U_RtgOprRscCode;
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
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        protected override IRoutingOperationResourceProperties FillNewExtended(IRoutingOperationResourceProperties udoChild, RoutingOperationResourceProperties model)
        {
            var oRouting = (udoChild as IAdvancedUDOChildBean).Parent as IRouting;
            // The routing code and line number are written through the string indexer by field
            // name, and neither Update nor FillNew sets them.
            udoChild["U_RtgCode"] = oRouting.OperationResources.U_RtgCode;
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_RtgOprCode = oRouting.OperationResources.U_RtgOprCode;
            udoChild.U_RtgOprRscCode = oRouting.OperationResources.U_RtgOprRscCode;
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
            // User-defined fields are copied last, after all the typed fields have been set.
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}
