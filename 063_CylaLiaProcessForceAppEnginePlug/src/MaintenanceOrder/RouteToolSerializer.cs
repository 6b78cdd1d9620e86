/*
 * Converts route tool lines of a maintenance order between the API child bean (IRouteTool) and the
 * plugin's RouteTool model, in both directions. ToModel builds a new model by copying every field,
 * then passes the pair to the base class for user-defined fields. Update, FillNew and
 * FillNewExtended go the other way and write only the model fields that carry a value, so a null
 * in the model leaves the bean's existing value in place. Each of the three first sets
 * U_MainOrderLineNo from the parent maintenance order; FillNewExtended also writes U_LineNum
 * through the bean's indexer.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    /// <summary>
    /// The generic arguments pair the model type with the bean interface it maps to; the overrides
    /// below supply the field-by-field mapping.
    /// </summary>
    public class RouteToolSerializer : ProcessForceUdoChildBeanSerializer<RouteTool, IRouteTool>
    {
        /// <summary>
        /// Copies every field as it stands, nulls included, into a fresh RouteTool, so each call
        /// returns a new instance that is not linked to the bean.
        /// </summary>
        public override RouteTool ToModel(IRouteTool udoChild)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            var routeTool = new RouteTool();
            routeTool.U_ItemCode = udoChild.U_ItemCode;
            routeTool.U_ItemName = udoChild.U_ItemName;
            routeTool.U_RevisionCode = udoChild.U_RevisionCode;
            routeTool.U_MICode = udoChild.U_MICode;
            routeTool.U_MIName = udoChild.U_MIName;
            routeTool.U_SerialNo = udoChild.U_SerialNo;
            routeTool.U_EquipmentCard = udoChild.U_EquipmentCard;
            routeTool.U_Description = udoChild.U_Description;
            routeTool.U_Quantity = udoChild.U_Quantity;
            routeTool.U_UoM = udoChild.U_UoM;
            routeTool.U_WhsCode = udoChild.U_WhsCode;
            routeTool.U_IssueType = udoChild.U_IssueType;
            routeTool.U_Hours = udoChild.U_Hours;
            routeTool.U_TotalHours = udoChild.U_TotalHours;
            routeTool.U_MO = udoChild.U_MO;
            routeTool.U_Duration = udoChild.U_Duration;
            // Converts between two separate YesNoType enums by underlying numeric value, not by
            // member name, so both enums must keep the same numbers; a null stays null through the
            // nullable cast.
            routeTool.U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Safety);
            // U_LineNum is read here, but only FillNewExtended writes it back; Update and FillNew
            // ignore it.
            routeTool.U_LineNum = udoChild.U_LineNum;
            // Runs after the fixed fields, so the model passed to the base class is already
            // filled.
            UDFsToModel(udoChild, routeTool);
            return routeTool;
        }

        /// <summary>
        /// Applies the model as a partial update: only non-null model fields overwrite the bean,
        /// and the same bean instance is returned.
        /// </summary>
        public override IRouteTool Update(IRouteTool udoChild,RouteTool model)
        {
            // Both casts use "as", so if the bean does not implement IAdvancedUDOChildBean, or its
            // parent is not an IMaintenanceOrder, a null is dereferenced and a
            // NullReferenceException is thrown.
            var maintenanceOrder= (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IMaintenanceOrder;
            // Set on every call whatever the model holds, using the value the parent's
            // RouteMaintenanceOrders reports at the moment of the call.
            udoChild.U_MainOrderLineNo = maintenanceOrder.RouteMaintenanceOrders.U_LineNum;
            // String fields are skipped only when null; an empty string is still written, so ""
            // clears the bean's item code while null leaves it unchanged.
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }
            if (model.U_ItemName != null)
            {
                udoChild.U_ItemName = model.U_ItemName;
            }
            if (model.U_RevisionCode != null)
            {
                udoChild.U_RevisionCode = model.U_RevisionCode;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_MIName != null)
            {
                udoChild.U_MIName = model.U_MIName;
            }
            if (model.U_SerialNo != null)
            {
                udoChild.U_SerialNo = model.U_SerialNo;
            }
            if (model.U_EquipmentCard != null)
            {
                udoChild.U_EquipmentCard = model.U_EquipmentCard;
            }
            if (model.U_Description != null)
            {
                udoChild.U_Description = model.U_Description;
            }
            // Nullable numbers are skipped only when they have no value; a quantity of 0 is
            // written, so U_Quantity = 0 sets the bean's quantity to 0 rather than leaving it.
            if (model.U_Quantity.HasValue)
            {
                udoChild.U_Quantity = model.U_Quantity.Value;
            }
            if (model.U_UoM != null)
            {
                udoChild.U_UoM = model.U_UoM;
            }
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_IssueType != null)
            {
                udoChild.U_IssueType = model.U_IssueType;
            }
            if (model.U_Hours.HasValue)
            {
                udoChild.U_Hours = model.U_Hours.Value;
            }
            if (model.U_TotalHours.HasValue)
            {
                udoChild.U_TotalHours = model.U_TotalHours.Value;
            }
            if (model.U_MO != null)
            {
                udoChild.U_MO = model.U_MO;
            }
            if (model.U_Duration.HasValue)
            {
                udoChild.U_Duration = model.U_Duration.Value;
            }
            if (model.U_Safety.HasValue)
            {
                // Reverse of the enum cast in ToModel, again by numeric value: a model member with
                // value 1 becomes the API member with value 1.
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            }
            // All three write paths pass true as the third argument, after the fixed fields have
            // been set.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Same body as Update field for field; a mapping change has to be made in Update, FillNew
        /// and FillNewExtended together or the paths will drift apart.
        /// </summary>
        public override IRouteTool FillNew(IRouteTool udoChild, RouteTool model)
        {
            var maintenanceOrder = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IMaintenanceOrder;
            // As in Update, this line is written unconditionally and throws if the parent is not
            // an IMaintenanceOrder.
            udoChild.U_MainOrderLineNo = maintenanceOrder.RouteMaintenanceOrders.U_LineNum;
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }
            if (model.U_ItemName != null)
            {
                udoChild.U_ItemName = model.U_ItemName;
            }
            if (model.U_RevisionCode != null)
            {
                udoChild.U_RevisionCode = model.U_RevisionCode;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_MIName != null)
            {
                udoChild.U_MIName = model.U_MIName;
            }
            if (model.U_SerialNo != null)
            {
                udoChild.U_SerialNo = model.U_SerialNo;
            }
            if (model.U_EquipmentCard != null)
            {
                udoChild.U_EquipmentCard = model.U_EquipmentCard;
            }
            if (model.U_Description != null)
            {
                udoChild.U_Description = model.U_Description;
            }
            if (model.U_Quantity.HasValue)
            {
                udoChild.U_Quantity = model.U_Quantity.Value;
            }
            if (model.U_UoM != null)
            {
                udoChild.U_UoM = model.U_UoM;
            }
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_IssueType != null)
            {
                udoChild.U_IssueType = model.U_IssueType;
            }
            if (model.U_Hours.HasValue)
            {
                udoChild.U_Hours = model.U_Hours.Value;
            }
            if (model.U_TotalHours.HasValue)
            {
                udoChild.U_TotalHours = model.U_TotalHours.Value;
            }
            if (model.U_MO != null)
            {
                udoChild.U_MO = model.U_MO;
            }
            if (model.U_Duration.HasValue)
            {
                udoChild.U_Duration = model.U_Duration.Value;
            }
            if (model.U_Safety.HasValue)
            {
                // Same numeric-value enum conversion as in Update.
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Differs from FillNew only by also setting U_LineNum, which the bean exposes here only
        /// through its string indexer.
        /// </summary>
        protected override IRouteTool FillNewExtended(IRouteTool udoChild, RouteTool model)
        {
            var maintenanceOrder = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IMaintenanceOrder;
            // Written unconditionally and before the other fields, unlike the null-guarded fields
            // below, so whatever the model holds, including a default, reaches the bean.
            udoChild["U_LineNum"] = model.U_LineNum;
            // Taken from the parent at call time, as in the other two write paths.
            udoChild.U_MainOrderLineNo = maintenanceOrder.RouteMaintenanceOrders.U_LineNum;
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }
            if (model.U_ItemName != null)
            {
                udoChild.U_ItemName = model.U_ItemName;
            }
            if (model.U_RevisionCode != null)
            {
                udoChild.U_RevisionCode = model.U_RevisionCode;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_MIName != null)
            {
                udoChild.U_MIName = model.U_MIName;
            }
            if (model.U_SerialNo != null)
            {
                udoChild.U_SerialNo = model.U_SerialNo;
            }
            if (model.U_EquipmentCard != null)
            {
                udoChild.U_EquipmentCard = model.U_EquipmentCard;
            }
            if (model.U_Description != null)
            {
                udoChild.U_Description = model.U_Description;
            }
            if (model.U_Quantity.HasValue)
            {
                udoChild.U_Quantity = model.U_Quantity.Value;
            }
            if (model.U_UoM != null)
            {
                udoChild.U_UoM = model.U_UoM;
            }
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_IssueType != null)
            {
                udoChild.U_IssueType = model.U_IssueType;
            }
            if (model.U_Hours.HasValue)
            {
                udoChild.U_Hours = model.U_Hours.Value;
            }
            if (model.U_TotalHours.HasValue)
            {
                udoChild.U_TotalHours = model.U_TotalHours.Value;
            }
            if (model.U_MO != null)
            {
                udoChild.U_MO = model.U_MO;
            }
            if (model.U_Duration.HasValue)
            {
                udoChild.U_Duration = model.U_Duration.Value;
            }
            if (model.U_Safety.HasValue)
            {
                // Numeric-value enum conversion, matching the other write paths.
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            }
            UDFsToUdo(udoChild, model, true);
            // Returns the same bean that was passed in, now modified, not a copy.
            return udoChild;
        }
    }
}
