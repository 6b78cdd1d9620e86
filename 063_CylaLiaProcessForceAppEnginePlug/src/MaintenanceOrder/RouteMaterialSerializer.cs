/*
 * Converts maintenance-order route material lines between a flat model and the API child object,
 * in both directions. ToModel copies every field out and converts the safety flag between two
 * YesNoType enums. Update, FillNew and FillNewExtended copy back only the model fields that are
 * not null, so a null in the model leaves the child's current value in place. All three writers
 * first reach the parent maintenance order through the child's parent link and stamp its route
 * line number onto the child, so the child must already belong to a maintenance order.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    public class RouteMaterialSerializer : ProcessForceUdoChildBeanSerializer<RouteMaterial, IRouteMaterial>
    {
        public override RouteMaterial ToModel(IRouteMaterial udoChild)
        {
            var order = (udoChild as IAdvancedUDOChildBean)?.Parent;

            // Every field is copied as is, nulls included, so the model mirrors the child exactly.
            // The safety flag is cast between enums by underlying number, so both YesNoType enums
            // must keep matching values for each member.
            var model = new RouteMaterial
            {
                U_MaterialListCode = udoChild.U_MaterialListCode,
                U_MaterialListDesc = udoChild.U_MaterialListDesc,
                U_MaterialListClass = udoChild.U_MaterialListClass,
                U_ItemCode = udoChild.U_ItemCode,
                U_ItemName = udoChild.U_ItemName,
                U_RevisionCode = udoChild.U_RevisionCode,
                U_MICode = udoChild.U_MICode,
                U_MIName = udoChild.U_MIName,
                U_SerialNo = udoChild.U_SerialNo,
                U_EquipmentCard = udoChild.U_EquipmentCard,
                U_Quantity = udoChild.U_Quantity,
                U_UoM = udoChild.U_UoM,
                U_WhsCode = udoChild.U_WhsCode,
                U_IssueType = udoChild.U_IssueType,
                U_Hours = udoChild.U_Hours,
                U_TotalHours = udoChild.U_TotalHours,
                U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Safety),
                U_LineNum = udoChild.U_LineNum
            };
            // User-defined fields are copied by the base serializer after the fixed fields have
            // been set.
            UDFsToModel(udoChild, model);
            return model;
        }

        public override IRouteMaterial Update(IRouteMaterial udoChild, RouteMaterial model)
        {
            // Both casts use as, so a child that is not an advanced child bean, or whose parent is
            // not a maintenance order, makes this line throw a NullReferenceException instead of
            // skipping the link.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;
            // The link to the route line is rewritten on every update from whatever line number
            // the parent's RouteMaintenanceOrders currently exposes, replacing any earlier value.
            udoChild.U_MainOrderLineNo = parent.RouteMaintenanceOrders.U_LineNum;

            // The null checks give patch semantics: a model carrying only U_ItemCode changes just
            // that field. The other fields keep their values. A field therefore cannot be cleared
            // to null through this method.
            if (model.U_MaterialListCode != null) udoChild.U_MaterialListCode = model.U_MaterialListCode;
            if (model.U_MaterialListDesc != null) udoChild.U_MaterialListDesc = model.U_MaterialListDesc;
            if (model.U_MaterialListClass != null) udoChild.U_MaterialListClass = model.U_MaterialListClass;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_ItemName != null) udoChild.U_ItemName = model.U_ItemName;
            if (model.U_RevisionCode != null) udoChild.U_RevisionCode = model.U_RevisionCode;
            if (model.U_MICode != null) udoChild.U_MICode = model.U_MICode;
            if (model.U_MIName != null) udoChild.U_MIName = model.U_MIName;
            if (model.U_SerialNo != null) udoChild.U_SerialNo = model.U_SerialNo;
            if (model.U_EquipmentCard != null) udoChild.U_EquipmentCard = model.U_EquipmentCard;
            // The double cast only unwraps the nullable value and cannot fail after the null
            // check. A quantity of 0 is not null, so it is written: a stored 5.0 becomes 0.
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity;
            if (model.U_UoM != null) udoChild.U_UoM = model.U_UoM;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_IssueType != null) udoChild.U_IssueType = model.U_IssueType;
            if (model.U_Hours != null) udoChild.U_Hours = (double)model.U_Hours;
            if (model.U_TotalHours != null) udoChild.U_TotalHours = (double)model.U_TotalHours;
            // The enum cast works by underlying number, the reverse of the conversion in ToModel.
            if (model.U_Safety != null) udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Safety;

            // User-defined fields are applied last, after the fixed fields.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// The body matches Update line for line, so a change to the field mapping has to be
        /// repeated here and in FillNewExtended to keep the three writers consistent.
        /// </summary>
        public override IRouteMaterial FillNew(IRouteMaterial udoChild, RouteMaterial model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;
            udoChild.U_MainOrderLineNo = parent.RouteMaintenanceOrders.U_LineNum;

            if (model.U_MaterialListCode != null) udoChild.U_MaterialListCode = model.U_MaterialListCode;
            if (model.U_MaterialListDesc != null) udoChild.U_MaterialListDesc = model.U_MaterialListDesc;
            if (model.U_MaterialListClass != null) udoChild.U_MaterialListClass = model.U_MaterialListClass;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_ItemName != null) udoChild.U_ItemName = model.U_ItemName;
            if (model.U_RevisionCode != null) udoChild.U_RevisionCode = model.U_RevisionCode;
            if (model.U_MICode != null) udoChild.U_MICode = model.U_MICode;
            if (model.U_MIName != null) udoChild.U_MIName = model.U_MIName;
            if (model.U_SerialNo != null) udoChild.U_SerialNo = model.U_SerialNo;
            if (model.U_EquipmentCard != null) udoChild.U_EquipmentCard = model.U_EquipmentCard;
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity;
            if (model.U_UoM != null) udoChild.U_UoM = model.U_UoM;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_IssueType != null) udoChild.U_IssueType = model.U_IssueType;
            if (model.U_Hours != null) udoChild.U_Hours = (double)model.U_Hours;
            if (model.U_TotalHours != null) udoChild.U_TotalHours = (double)model.U_TotalHours;
            if (model.U_Safety != null) udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Safety;

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// Unlike FillNew, the model's U_LineNum is also written, through the untyped field indexer
        /// of IUDOChildBean. It is the only writer that sets the line number from the model.
        /// </summary>
        protected override IRouteMaterial FillNewExtended(IRouteMaterial udoChild, RouteMaterial model)
        {
            // The same cast precondition applies. The line number is written through the indexer
            // before the parent link and the other fields, and it is set even when the model value
            // is null.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;

            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;

            udoChild.U_MainOrderLineNo = parent.RouteMaintenanceOrders.U_LineNum;

            if (model.U_MaterialListCode != null) udoChild.U_MaterialListCode = model.U_MaterialListCode;
            if (model.U_MaterialListDesc != null) udoChild.U_MaterialListDesc = model.U_MaterialListDesc;
            if (model.U_MaterialListClass != null) udoChild.U_MaterialListClass = model.U_MaterialListClass;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_ItemName != null) udoChild.U_ItemName = model.U_ItemName;
            if (model.U_RevisionCode != null) udoChild.U_RevisionCode = model.U_RevisionCode;
            if (model.U_MICode != null) udoChild.U_MICode = model.U_MICode;
            if (model.U_MIName != null) udoChild.U_MIName = model.U_MIName;
            if (model.U_SerialNo != null) udoChild.U_SerialNo = model.U_SerialNo;
            if (model.U_EquipmentCard != null) udoChild.U_EquipmentCard = model.U_EquipmentCard;
            // The numeric and enum fields follow the same rule as in Update: they are written only
            // when present, and zero counts as present.
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity;
            if (model.U_UoM != null) udoChild.U_UoM = model.U_UoM;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_IssueType != null) udoChild.U_IssueType = model.U_IssueType;
            if (model.U_Hours != null) udoChild.U_Hours = (double)model.U_Hours;
            if (model.U_TotalHours != null) udoChild.U_TotalHours = (double)model.U_TotalHours;
            if (model.U_Safety != null) udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Safety;

            // User-defined fields are copied last, as in the other two writers.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
