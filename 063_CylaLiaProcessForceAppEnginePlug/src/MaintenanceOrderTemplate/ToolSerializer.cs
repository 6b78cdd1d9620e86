/*
 * Converts tool child rows between the API bean ITool and the plugin model Tool. ToModel copies
 * every listed field and the user-defined fields into a new model, and converts U_Safety between
 * the API and model YesNoType enums by explicit cast. Update, FillNew and FillNewExtended write
 * only the model fields that are non-null or have a value. FillNewExtended first writes the name,
 * serial, equipment card, unit and line-number fields through the string indexer.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    public class ToolSerializer : ProcessForceUdoChildBeanSerializer<Tool, ITool>
    {
        /// <summary>
        /// Reads each typed property into a new Tool. This includes U_ItemName, U_MIName,
        /// U_SerialNo, U_EquipmentCard, U_UoM and U_LineNum, which only FillNewExtended writes
        /// back.
        /// </summary>
        public override Tool ToModel(ITool udoChild)
        {
            // Throws NullReferenceException when the bean does not implement
            // IAdvancedUDOChildBean; every method in this class has the same requirement.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // The U_Safety cast converts by underlying numeric value, so the API and model
            // YesNoType enums must use the same number for each member, or safety flags will be
            // mapped to the wrong member.
            var model = new Tool()
            {
                U_ItemCode = udoChild.U_ItemCode,
                U_ItemName = udoChild.U_ItemName, 
				 U_RevisionCode = udoChild.U_RevisionCode, 
				 U_MICode = udoChild.U_MICode, 
				 U_MIName = udoChild.U_MIName, 
				 U_SerialNo = udoChild.U_SerialNo, 
				 U_EquipmentCard = udoChild.U_EquipmentCard, 
				 U_Description = udoChild.U_Description, 
				 U_Quantity = udoChild.U_Quantity, 
				 U_UoM = udoChild.U_UoM, 
				 U_WhsCode = udoChild.U_WhsCode, 
				 U_IssueType = udoChild.U_IssueType, 
				 U_Hours = udoChild.U_Hours, 
				 U_TotalHours = udoChild.U_TotalHours, 
				 U_MO = udoChild.U_MO, 
				 U_Duration = udoChild.U_Duration, 
				 U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Safety), 
				U_LineNum = udoChild.U_LineNum, 
				
            };

            this.UDFsToModel(udoChild, model);

            return model;
        }

        /// <summary>
        /// Partial update: only non-null or HasValue model fields overwrite the bean. For example,
        /// a model with only U_Quantity set to 3 changes just U_Quantity, to 3.0, and leaves every
        /// other field as it was.
        /// </summary>
        public override ITool Update(ITool udoChild, Tool model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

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
			if (model.U_Description != null)
            {
                udoChild.U_Description = model.U_Description;
            }
			// Quantity, hours and total hours are cast to double, while U_Duration below takes its
			// unwrapped value with no cast.
			if (model.U_Quantity.HasValue)
            {
                udoChild.U_Quantity = (double)model.U_Quantity.Value;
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
                udoChild.U_Hours = (double)model.U_Hours.Value;
            }
			// U_TotalHours is copied as given; this method does not recompute it from U_Hours or
			// U_Quantity.
			if (model.U_TotalHours.HasValue)
            {
                udoChild.U_TotalHours = (double)model.U_TotalHours.Value;
            }
            if (model.U_MO != null)
            {
                udoChild.U_MO = model.U_MO;
            }
			if (model.U_Duration.HasValue)
            {
                udoChild.U_Duration = model.U_Duration.Value;
            }
			// Reverse of the ToModel cast: the model enum's numeric value is taken as the API
			// enum. Nothing checks that the value names a defined member.
			if (model.U_Safety.HasValue)
            {
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            }

            // User-defined fields are written last, after all typed fields.
            this.UDFsToUdo(udoChild, model);

            return udoChild;

        }

        /// <summary>
        /// Same body as Update. Fields the model leaves unset keep whatever the new bean already
        /// holds.
        /// </summary>
        public override ITool FillNew(ITool udoChild, Tool model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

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
			if (model.U_Description != null)
            {
                udoChild.U_Description = model.U_Description;
            }
			if (model.U_Quantity.HasValue)
            {
                udoChild.U_Quantity = (double)model.U_Quantity.Value;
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
                udoChild.U_Hours = (double)model.U_Hours.Value;
            }
			if (model.U_TotalHours.HasValue)
            {
                udoChild.U_TotalHours = (double)model.U_TotalHours.Value;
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
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            }

            this.UDFsToUdo(udoChild, model);

            return udoChild;
        }

        /// <summary>
        /// First writes U_ItemName, U_MIName, U_SerialNo, U_EquipmentCard, U_UoM and U_LineNum
        /// through the IUDOChildBean indexer, null values included. The as-cast throws if the bean
        /// lacks that interface. The method then repeats the FillNew conditional copy.
        /// </summary>
        protected override ITool FillNewExtended(ITool udoChild, Tool model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            (udoChild as IUDOChildBean)["U_ItemName"] = model.U_ItemName;
            (udoChild as IUDOChildBean)["U_MIName"] = model.U_MIName;
            (udoChild as IUDOChildBean)["U_SerialNo"] = model.U_SerialNo;
            (udoChild as IUDOChildBean)["U_EquipmentCard"] = model.U_EquipmentCard;
            (udoChild as IUDOChildBean)["U_UoM"] = model.U_UoM;
            (udoChild as IUDOChildBean)["U_LineNum"] = model.U_LineNum;

            // The rest matches FillNew and Update. A field added to one of the three write methods
            // needs the same change in the other two.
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
			if (model.U_Description != null)
            {
                udoChild.U_Description = model.U_Description;
            }
			if (model.U_Quantity.HasValue)
            {
                udoChild.U_Quantity = (double)model.U_Quantity.Value;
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
                udoChild.U_Hours = (double)model.U_Hours.Value;
            }
			if (model.U_TotalHours.HasValue)
            {
                udoChild.U_TotalHours = (double)model.U_TotalHours.Value;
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
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            }

            // Same two-argument call as the other write paths, so user-defined fields are handled
            // alike when creating and updating.
            this.UDFsToUdo(udoChild, model);

            return udoChild;
        }
    }
}
