/*
 * Converts maintenance-order tool lines between the API child object (ITool) and the plugin's Tool
 * model, in both directions. ToModel copies every typed field out, then hands user-defined fields
 * to the base class's UDFsToModel. Update and FillNew write back only the model values that are
 * set, so a null or empty nullable means "leave the line as it is", and both finish with
 * UDFsToUdo. FillNewExtended also writes five descriptive fields through the string indexer, then
 * makes the same conditional writes.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    public class ToolSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.MaintenanceOrder.Tool, ITool>
    {
        /// <summary>
        /// Copies all eighteen typed fields, including U_ItemName, U_MIName, U_SerialNo, U_UoM and
        /// U_LineNum. Update and FillNew never write those five back, so outside FillNewExtended
        /// their values only travel from the line to the model.
        /// </summary>
        public override Models.Models.MaintenanceOrder.Tool ToModel(ITool udoChild)
        {
            var udo = udoChild as IAdvancedUDOChildBean;
            var parent = udo.Parent;

            Models.Models.MaintenanceOrder.Tool model = new Models.Models.MaintenanceOrder.Tool();

            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_ItemName = udoChild.U_ItemName;
            model.U_RevisionCode = udoChild.U_RevisionCode;
            model.U_MICode = udoChild.U_MICode;
            model.U_MIName = udoChild.U_MIName;
            model.U_SerialNo = udoChild.U_SerialNo;
            model.U_EquipmentCard = udoChild.U_EquipmentCard;
            model.U_Description = udoChild.U_Description;
            model.U_Quantity = udoChild.U_Quantity;
            model.U_UoM = udoChild.U_UoM;
            model.U_WhsCode = udoChild.U_WhsCode;
            model.U_IssueType = udoChild.U_IssueType;
            model.U_Hours = udoChild.U_Hours;
            model.U_TotalHours = udoChild.U_TotalHours;
            model.U_MO = udoChild.U_MO;
            model.U_Duration = udoChild.U_Duration;
            // An explicit cast between two enum types keeps the underlying number, not the member
            // name. The API YesNoType and the model YesNoType must therefore keep matching numeric
            // values, or a line's safety flag changes meaning on the way out.
            model.U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Safety);
            model.U_LineNum = udoChild.U_LineNum;
  
 
            // Runs only after the typed fields are filled. The user-defined fields are handled by
            // the base class.
            UDFsToModel(udoChild, model);

            return model;
        }

        /// <summary>
        /// This is a partial update: each field is written only when the model carries a value. For
        /// example, a model with only U_Quantity = 5 changes the quantity and leaves the other
        /// twelve writable fields as they were. A null in the model therefore cannot clear a field
        /// on the line.
        /// </summary>
        public override ITool Update(ITool udoChild, Models.Models.MaintenanceOrder.Tool model)
        {
            var udo = udoChild as IAdvancedUDOChildBean;
            var parent = udo.Parent; 

            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_RevisionCode != null) { udoChild.U_RevisionCode = model.U_RevisionCode; }
            if (model.U_MICode != null) { udoChild.U_MICode = model.U_MICode; }
            if (model.U_EquipmentCard != null) { udoChild.U_EquipmentCard = model.U_EquipmentCard; }
            if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
            if (model.U_Quantity.HasValue) { udoChild.U_Quantity = model.U_Quantity.Value; }
            if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
            if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
            if (model.U_Hours.HasValue) { udoChild.U_Hours = model.U_Hours.Value; }
            if (model.U_TotalHours.HasValue) { udoChild.U_TotalHours = model.U_TotalHours.Value; }
            if (model.U_MO != null) { udoChild.U_MO = model.U_MO; }
            if (model.U_Duration.HasValue) { udoChild.U_Duration = model.U_Duration.Value; }
            // Uses the same numeric enum mapping as ToModel, in the opposite direction.
            if (model.U_Safety.HasValue) { udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value); }
 
            // User-defined fields are written last, after every typed setter has run.
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        /// <summary>
        /// Fills a newly added line with exactly the same conditional writes as Update. Fields left
        /// null in the model keep whatever values the new line already holds.
        /// </summary>
        public override ITool FillNew(ITool udoChild, Models.Models.MaintenanceOrder.Tool model)
        {
            var udo = udoChild as IAdvancedUDOChildBean; 
            var parent = udo.Parent; 
 

                if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
                if (model.U_RevisionCode != null) { udoChild.U_RevisionCode = model.U_RevisionCode; }
                if (model.U_MICode != null) { udoChild.U_MICode = model.U_MICode; }
                if (model.U_EquipmentCard != null) { udoChild.U_EquipmentCard = model.U_EquipmentCard; }
                if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
                if (model.U_Quantity.HasValue) { udoChild.U_Quantity = model.U_Quantity.Value; }
                if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
                if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
                if (model.U_Hours.HasValue) { udoChild.U_Hours = model.U_Hours.Value; }
                if (model.U_TotalHours.HasValue) { udoChild.U_TotalHours = model.U_TotalHours.Value; }
                if (model.U_MO != null) { udoChild.U_MO = model.U_MO; }
                if (model.U_Duration.HasValue) { udoChild.U_Duration = model.U_Duration.Value; }
                if (model.U_Safety.HasValue) { udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value); }
 
      
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        /// <summary>
        /// Like FillNew, but also sets U_ItemName, U_MIName, U_SerialNo, U_UoM and U_LineNum. These
        /// five go through the string indexer by field name and are written unconditionally, so a
        /// null in the model is stored as given rather than skipped. They are set before the
        /// conditional typed writes below.
        /// </summary>
        protected override ITool FillNewExtended(ITool udoChild, Models.Models.MaintenanceOrder.Tool model)
        {
            var udo = udoChild as IAdvancedUDOChildBean; 
            var parent = udo.Parent; 
            udoChild["U_ItemName"] = model.U_ItemName;
            udoChild["U_MIName"] = model.U_MIName;
            udoChild["U_SerialNo"] = model.U_SerialNo;
            udoChild["U_UoM"] = model.U_UoM;
            udoChild["U_LineNum"] = model.U_LineNum;

                // From here on the writes match FillNew field for field.
                if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
                if (model.U_RevisionCode != null) { udoChild.U_RevisionCode = model.U_RevisionCode; }
                if (model.U_MICode != null) { udoChild.U_MICode = model.U_MICode; }
                if (model.U_EquipmentCard != null) { udoChild.U_EquipmentCard = model.U_EquipmentCard; }
                if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
                if (model.U_Quantity.HasValue) { udoChild.U_Quantity = model.U_Quantity.Value; }
                if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
                if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
                if (model.U_Hours.HasValue) { udoChild.U_Hours = model.U_Hours.Value; }
                if (model.U_TotalHours.HasValue) { udoChild.U_TotalHours = model.U_TotalHours.Value; }
                if (model.U_MO != null) { udoChild.U_MO = model.U_MO; }
                if (model.U_Duration.HasValue) { udoChild.U_Duration = model.U_Duration.Value; }
                if (model.U_Safety.HasValue) { udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value); }
 
      
            // As in the other write paths, user-defined fields come after all typed values.
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}
