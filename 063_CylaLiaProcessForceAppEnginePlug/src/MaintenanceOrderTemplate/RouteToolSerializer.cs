/*
 * Converts route tool rows of a maintenance order template between the API child bean and the
 * plugin's RouteTool model. ToModel copies every field from the bean into a new model. Update and
 * FillNew write back only the model fields that are non-null or have a value, and both stamp the
 * template line number from the parent's route template. FillNewExtended does the same and also
 * writes, through the bean's indexer, the fields that the other two leave out. Each path ends by
 * passing user-defined fields to a base-class helper.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;

using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    public class RouteToolSerializer : ProcessForceUdoChildBeanSerializer<RouteTool, IRouteTool>
    {
        public override RouteTool ToModel(IRouteTool udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model =new RouteTool();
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
			// The nullable cast turns a null bean value into a null model value; otherwise the
			// enum is converted by its underlying number, so both YesNoType enums must share
			// values.
			model.U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Safety);
			// U_LineNum is read through IUDOChildBean rather than IRouteTool.
			model.U_LineNum = (udoChild as IUDOChildBean).U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        public override IRouteTool Update(IRouteTool udoChild, RouteTool model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrderTemplate;
            // The line number comes from the parent's RouteTemplates as it stands now, so the
            // parent must sit on the owning route template row first. If the parent is not an
            // IMaintenanceOrderTemplate, `as` yields null and this line throws.
            udoChild.U_TemplateLineNo = parent.RouteTemplates.U_LineNum;
            // A null or empty nullable in the model means "leave as is", not "clear". For example,
            // a model with only U_Quantity = 2 changes quantity alone, and a field can never be
            // set back to null this way.
            if (model.U_ItemCode != null)
				udoChild.U_ItemCode = model.U_ItemCode;
			if (model.U_RevisionCode != null)
				udoChild.U_RevisionCode = model.U_RevisionCode;
			if (model.U_MICode != null)
				udoChild.U_MICode = model.U_MICode;
			if (model.U_Description != null)
				udoChild.U_Description = model.U_Description;
			// The model holds quantity, hours and total hours as nullables; HasValue guards the
			// cast to double, which would throw on null.
			if (model.U_Quantity.HasValue)
				udoChild.U_Quantity = (double)model.U_Quantity;
			if (model.U_WhsCode != null)
				udoChild.U_WhsCode = model.U_WhsCode;
			if (model.U_IssueType != null)
				udoChild.U_IssueType = model.U_IssueType;
			if (model.U_Hours.HasValue)
				udoChild.U_Hours = (double)model.U_Hours;
			if (model.U_TotalHours.HasValue)
				udoChild.U_TotalHours = (double)model.U_TotalHours;
			if (model.U_MO != null)
				udoChild.U_MO = model.U_MO;
			if (model.U_Duration.HasValue)
				udoChild.U_Duration = model.U_Duration.Value;
			if (model.U_Safety.HasValue)
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Follows the same steps as Update, so a new row gets the same partial copy and template
        /// line number.
        /// </summary>
        public override IRouteTool FillNew(IRouteTool udoChild, RouteTool model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrderTemplate;
            udoChild.U_TemplateLineNo = parent.RouteTemplates.U_LineNum;
            if (model.U_ItemCode != null)
				udoChild.U_ItemCode = model.U_ItemCode;
			if (model.U_RevisionCode != null)
				udoChild.U_RevisionCode = model.U_RevisionCode;
			if (model.U_MICode != null)
				udoChild.U_MICode = model.U_MICode;
			if (model.U_Description != null)
				udoChild.U_Description = model.U_Description;
			if (model.U_Quantity.HasValue)
				udoChild.U_Quantity = (double)model.U_Quantity;
			if (model.U_WhsCode != null)
				udoChild.U_WhsCode = model.U_WhsCode;
			if (model.U_IssueType != null)
				udoChild.U_IssueType = model.U_IssueType;
			if (model.U_Hours.HasValue)
				udoChild.U_Hours = (double)model.U_Hours;
			if (model.U_TotalHours.HasValue)
				udoChild.U_TotalHours = (double)model.U_TotalHours;
			if (model.U_MO != null)
				udoChild.U_MO = model.U_MO;
			if (model.U_Duration.HasValue)
				udoChild.U_Duration = model.U_Duration.Value;
			if (model.U_Safety.HasValue)
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Extends FillNew by first setting the name, serial, equipment card, unit and line number
        /// fields through the string indexer. These writes have no null check, so a null in the
        /// model is passed to the bean as is.
        /// </summary>
        protected override IRouteTool FillNewExtended(IRouteTool udoChild, RouteTool model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrderTemplate;
            udoChild["U_ItemName"] = model.U_ItemName;
			udoChild["U_MIName"] = model.U_MIName;
			udoChild["U_SerialNo"] = model.U_SerialNo;
			udoChild["U_EquipmentCard"] = model.U_EquipmentCard;
			udoChild["U_UoM"] = model.U_UoM;
			// Only this write path sets U_LineNum; Update and FillNew leave it unchanged.
			udoChild["U_LineNum"] = model.U_LineNum;
            // From here on, the steps match FillNew.
            udoChild.U_TemplateLineNo = parent.RouteTemplates.U_LineNum;
            if (model.U_ItemCode != null)
				udoChild.U_ItemCode = model.U_ItemCode;
			if (model.U_RevisionCode != null)
				udoChild.U_RevisionCode = model.U_RevisionCode;
			if (model.U_MICode != null)
				udoChild.U_MICode = model.U_MICode;
			if (model.U_Description != null)
				udoChild.U_Description = model.U_Description;
			if (model.U_Quantity.HasValue)
				udoChild.U_Quantity = (double)model.U_Quantity;
			if (model.U_WhsCode != null)
				udoChild.U_WhsCode = model.U_WhsCode;
			if (model.U_IssueType != null)
				udoChild.U_IssueType = model.U_IssueType;
			if (model.U_Hours.HasValue)
				udoChild.U_Hours = (double)model.U_Hours;
			if (model.U_TotalHours.HasValue)
				udoChild.U_TotalHours = (double)model.U_TotalHours;
			if (model.U_MO != null)
				udoChild.U_MO = model.U_MO;
			if (model.U_Duration.HasValue)
				udoChild.U_Duration = model.U_Duration.Value;
			if (model.U_Safety.HasValue)
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
