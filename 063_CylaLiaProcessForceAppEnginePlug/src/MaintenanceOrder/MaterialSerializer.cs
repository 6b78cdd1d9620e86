/*
 * Maps maintenance order material lines between the model class and the bean child. ToModel copies
 * every field it reads from the bean into a new model, converting the API enums to the model's
 * nullable enums. Update and FillNew make the same assignments: each model field that is not null
 * overwrites the bean field, and then the UDFs are passed to UDFsToUdo. FillNewExtended first
 * writes six more fields through the string indexer without a null check, then repeats those same
 * assignments.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    /// <summary>
    /// Child serializer for material lines. The bean side is IMaterial, and the model side is
    /// Material.
    /// </summary>
    public class MaterialSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.MaintenanceOrder.Material, API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial>
    {
        public override Models.Models.MaintenanceOrder.Material ToModel(API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial udoChild)
        {
            // Reads the parent bean and discards the value. If udoChild does not implement
            // IAdvancedUDOChildBean, the as-cast gives null and this line throws
            // NullReferenceException before any field is touched; the same holds in the other
            // three methods.
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            Models.Models.MaintenanceOrder.Material model = new Models.Models.MaintenanceOrder.Material();
            // Every field is copied without a check, so the model carries whatever the bean holds.
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_ItemName = udoChild.U_ItemName;
            model.U_RevisionCode = udoChild.U_RevisionCode;
            model.U_MICode = udoChild.U_MICode;
            model.U_MIName = udoChild.U_MIName;
            model.U_SerialNo = udoChild.U_SerialNo;
            model.U_EquipmentCard = udoChild.U_EquipmentCard;
            model.U_Quantity = udoChild.U_Quantity;
            model.U_ActualQty = udoChild.U_ActualQty;
            model.U_UoM = udoChild.U_UoM;
            model.U_WhsCode = udoChild.U_WhsCode;
            model.U_IssueType = udoChild.U_IssueType;
            model.U_Hours = udoChild.U_Hours;
            model.U_TotalHours = udoChild.U_TotalHours;
            // The explicit conversion from the bean's enum to the model's nullable enum keeps the
            // underlying number. Members of the two enum types therefore line up only where their
            // numeric values match.
            model.U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Safety);
            model.U_Locked = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Locked);
            model.U_LineNum = udoChild.U_LineNum;
            // UDFs are read last, once the fixed fields are in the model.
            this.UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// A partial update, where a null model field leaves the bean's value untouched.
        /// U_ItemName, U_MIName, U_SerialNo, U_ActualQty, U_UoM and U_LineNum are not written here,
        /// so changes to them in the model do not reach the bean through this method.
        /// </summary>
        public override API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial Update(API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial udoChild, Models.Models.MaintenanceOrder.Material model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }
            if (model.U_RevisionCode != null)
            {
                udoChild.U_RevisionCode = model.U_RevisionCode;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_EquipmentCard != null)
            {
                udoChild.U_EquipmentCard = model.U_EquipmentCard;
            }
            // The nullable double is unwrapped only after the null check, so the cast is never
            // applied to a missing value.
            if (model.U_Quantity != null)
            {
                udoChild.U_Quantity = (double)model.U_Quantity;
            }
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_IssueType != null)
            {
                udoChild.U_IssueType = model.U_IssueType;
            }
            if (model.U_Hours != null)
            {
                udoChild.U_Hours = (double)model.U_Hours;
            }
            if (model.U_TotalHours != null)
            {
                udoChild.U_TotalHours = (double)model.U_TotalHours;
            }
            if (model.U_Safety != null)
            {
                // Converts back to the API's YesNoType by underlying value, the reverse of the
                // cast in ToModel.
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Safety;
            }
            if (model.U_Locked != null)
            {
                udoChild.U_Locked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Locked;
            }
            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Makes the same assignments, in the same order, as Update. The fields that Update skips
        /// are left alone here too.
        /// </summary>
        public override API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial FillNew(API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial udoChild, Models.Models.MaintenanceOrder.Material model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }
            if (model.U_RevisionCode != null)
            {
                udoChild.U_RevisionCode = model.U_RevisionCode;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_EquipmentCard != null)
            {
                udoChild.U_EquipmentCard = model.U_EquipmentCard;
            }
            if (model.U_Quantity != null)
            {
                udoChild.U_Quantity = (double)model.U_Quantity;
            }
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_IssueType != null)
            {
                udoChild.U_IssueType = model.U_IssueType;
            }
            if (model.U_Hours != null)
            {
                udoChild.U_Hours = (double)model.U_Hours;
            }
            if (model.U_TotalHours != null)
            {
                udoChild.U_TotalHours = (double)model.U_TotalHours;
            }
            if (model.U_Safety != null)
            {
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Safety;
            }
            if (model.U_Locked != null)
            {
                udoChild.U_Locked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Locked;
            }
            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Starts the way FillNew does, but also fills the fields that Update and FillNew never
        /// write.
        /// </summary>
        protected override API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial FillNewExtended(API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial udoChild, Models.Models.MaintenanceOrder.Material model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;
            // These six fields go through the indexer with no null check, so a null model value is
            // passed on as is. They are written before the typed fields below.
            udoChild["U_ItemName"] = model.U_ItemName;
            udoChild["U_MIName"] = model.U_MIName;
            udoChild["U_SerialNo"] = model.U_SerialNo;
            udoChild["U_ActualQty"] = model.U_ActualQty;
            udoChild["U_UoM"] = model.U_UoM;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }
            if (model.U_RevisionCode != null)
            {
                udoChild.U_RevisionCode = model.U_RevisionCode;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_EquipmentCard != null)
            {
                udoChild.U_EquipmentCard = model.U_EquipmentCard;
            }
            if (model.U_Quantity != null)
            {
                udoChild.U_Quantity = (double)model.U_Quantity;
            }
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_IssueType != null)
            {
                udoChild.U_IssueType = model.U_IssueType;
            }
            if (model.U_Hours != null)
            {
                udoChild.U_Hours = (double)model.U_Hours;
            }
            if (model.U_TotalHours != null)
            {
                udoChild.U_TotalHours = (double)model.U_TotalHours;
            }
            if (model.U_Safety != null)
            {
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Safety;
            }
            if (model.U_Locked != null)
            {
                udoChild.U_Locked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Locked;
            }
            // UDFs are applied last, as in Update and FillNew.
            this.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
