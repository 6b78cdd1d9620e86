/*
 * Maps one material row of a maintenance order template between the document's child row and the
 * material model. ToModel copies the row's fields into a new model and converts the safety flag
 * between the two YesNoType enums by cast. Update and FillNew set the same typed fields, and only
 * when the model has a value, so a null leaves the row unchanged. FillNewExtended also writes the
 * item name, MI name, serial number, equipment card, unit and line number through the indexer,
 * whether null or not. Each method ends with UDFsToUdo or UDFsToModel on the same pair.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using Material = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Material;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    public class MaterialSerializer : ProcessForceUdoChildBeanSerializer<Material, IMaterial>
    {
        #region Overrides of ProcessForceUdoChildBeanSerializer<Material,IMaterial>

        /// <summary>
        /// Builds a fresh model and reads each listed field from the row, so nulls or defaults on
        /// the row pass through unchanged.
        /// </summary>
        public override Material ToModel(IMaterial udoChild)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new Material();
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_ItemName = udoChild.U_ItemName;
            model.U_RevisionCode = udoChild.U_RevisionCode;
            model.U_MICode = udoChild.U_MICode;
            model.U_MIName = udoChild.U_MIName;
            model.U_SerialNo = udoChild.U_SerialNo;
            model.U_EquipmentCard = udoChild.U_EquipmentCard;
            model.U_Quantity = udoChild.U_Quantity;
            model.U_UoM = udoChild.U_UoM;
            model.U_WhsCode = udoChild.U_WhsCode;
            model.U_IssueType = udoChild.U_IssueType;
            model.U_Hours = udoChild.U_Hours;
            model.U_TotalHours = udoChild.U_TotalHours;
            // The cast keeps the underlying enum value, so the meaning carries over only while the
            // model's YesNoType and the API's YesNoType agree member by member.
            model.U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Safety);
            // U_LineNum is handed to the caller but is not written back by Update or FillNew; only
            // FillNewExtended sets it.
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Changes an existing row in place and returns the same instance. Fields the model leaves
        /// null keep their current value, and the names, serial number, equipment card, unit and
        /// line number are not touched.
        /// </summary>
        public override IMaterial Update(IMaterial udoChild, Material model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_RevisionCode != null) udoChild.U_RevisionCode = model.U_RevisionCode;
            if (model.U_MICode != null) udoChild.U_MICode = model.U_MICode;
            // Quantity and hours are unwrapped and converted to double for the row.
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_IssueType != null) udoChild.U_IssueType = model.U_IssueType;
            if (model.U_Hours != null) udoChild.U_Hours = (double)model.U_Hours.Value;
            if (model.U_TotalHours != null) udoChild.U_TotalHours = (double)model.U_TotalHours.Value;
            // The reverse enum cast, with the same rule of matching underlying values.
            if (model.U_Safety != null) udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);

            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        /// <summary>
        /// Fills a newly added row with the same fields and the same skip-when-null rule as Update.
        /// </summary>
        public override IMaterial FillNew(IMaterial udoChild, Material model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_RevisionCode != null) udoChild.U_RevisionCode = model.U_RevisionCode;
            if (model.U_MICode != null) udoChild.U_MICode = model.U_MICode;
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_IssueType != null) udoChild.U_IssueType = model.U_IssueType;
            if (model.U_Hours != null) udoChild.U_Hours = (double)model.U_Hours.Value;
            if (model.U_TotalHours != null) udoChild.U_TotalHours = (double)model.U_TotalHours.Value;
            if (model.U_Safety != null) udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
        /// <summary>
        /// Writes the six indexer fields first, every time, so a null model value is written too,
        /// then the same optional typed fields as FillNew. This matches what MapModelToUdo does for
        /// task materials, except that no task line link is set here.
        /// </summary>
        protected override IMaterial FillNewExtended(IMaterial udoChild, Material model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent;
            udoChild["U_ItemName"] = model.U_ItemName;
            udoChild["U_MIName"] = model.U_MIName;
            udoChild["U_SerialNo"] = model.U_SerialNo;
            udoChild["U_EquipmentCard"] = model.U_EquipmentCard;                   
            udoChild["U_UoM"] = model.U_UoM;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_RevisionCode != null) udoChild.U_RevisionCode = model.U_RevisionCode;
            if (model.U_MICode != null) udoChild.U_MICode = model.U_MICode;
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_IssueType != null) udoChild.U_IssueType = model.U_IssueType;
            if (model.U_Hours != null) udoChild.U_Hours = (double)model.U_Hours.Value;
            if (model.U_TotalHours != null) udoChild.U_TotalHours = (double)model.U_TotalHours.Value;
            if (model.U_Safety != null) udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            UDFsToUdo(udoChild, model);
            return udoChild;
        }


        #endregion
    }
}
