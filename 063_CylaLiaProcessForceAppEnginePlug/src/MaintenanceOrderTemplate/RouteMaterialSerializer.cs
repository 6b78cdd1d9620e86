/*
 * Maps material child rows of a maintenance order template UDO to and from the RouteMaterial
 * model. ToModel copies each typed field, including names, serial number, unit and line number,
 * and converts U_Safety between the API and model YesNoType enums by numeric value. Update and
 * FillNew link the row to the parent's RouteTemplates line number. They then write only the model
 * values that are set, converting quantity and hours to double. FillNewExtended does the same, but
 * first uses the string indexer of IUDOChildBean to write five fields that Update and FillNew
 * leave untouched, with no null check.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    public class RouteMaterialSerializer : ProcessForceUdoChildBeanSerializer<RouteMaterial,IRouteMaterial>
    {
        /// <summary>
        /// Builds the model from the row with no null checks, so row values are copied as they are.
        /// U_TemplateLineNo is not read into the model.
        /// </summary>
        public override RouteMaterial ToModel(IRouteMaterial udoChild)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;
            // U_Safety is the only enum here; its nullable cast maps the API member to the model
            // member with the same number.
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
                U_EquipmentCard = udoChild.U_EquipmentCard ,
                U_Quantity = udoChild.U_Quantity,
                U_UoM = udoChild.U_UoM,
                U_WhsCode = udoChild.U_WhsCode,
                U_IssueType = udoChild.U_IssueType,
                U_Hours = udoChild.U_Hours ,
                U_TotalHours = udoChild.U_TotalHours,
                U_Safety = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Safety) ,
                U_LineNum = udoChild.U_LineNum ,
            };
            // The base-class UDF step runs last, on the fully built model.
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Partial update: each field is written only when the model supplies it. U_ItemName,
        /// U_MIName, U_SerialNo, U_UoM and U_LineNum are read by ToModel but never written here, so
        /// this method cannot change them.
        /// </summary>
        public override IRouteMaterial Update(IRouteMaterial udoChild, RouteMaterial model)
        {
            // Both the child and its parent must implement the cast interfaces; otherwise an
            // as-cast yields null and a NullReferenceException follows on the next access.
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent as IMaintenanceOrderTemplate;
            // Set unconditionally before any model field. This link uses the parent's
            // RouteTemplates line, whereas the checklist rows link to RouteTasks.
            udoChild.U_TemplateLineNo = parent.RouteTemplates.U_LineNum;
            if (model.U_MaterialListCode != null)
            {
                udoChild.U_MaterialListCode = model.U_MaterialListCode;
            }             
            if (model.U_MaterialListDesc != null)
            {
                udoChild.U_MaterialListDesc = model.U_MaterialListDesc;
            }
            if (model.U_MaterialListClass != null)
            {
                udoChild.U_MaterialListClass = model.U_MaterialListClass;
            }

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
            // Example: a model quantity of 2.5 is cast to double and written as 2.5; a null
            // quantity leaves the stored value.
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
            // U_Hours and U_TotalHours are written independently, so the row's total is not
            // derived from the hours here.
            if (model.U_Hours.HasValue)
            {
                udoChild.U_Hours = (double)model.U_Hours.Value;
            }
            if (model.U_TotalHours.HasValue)
            {
                udoChild.U_TotalHours = (double)model.U_TotalHours.Value;
            }
            if (model.U_Safety.HasValue)
            {
                // Model enum to API enum by numeric value, the reverse of the cast in ToModel.
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            }
            // UDF values are applied after the typed fields, with the same true argument as in
            // Update.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Same body as Update. On a new row, the five fields that only ToModel reads, and any
        /// field whose model value is null, keep the values the new row starts with.
        /// </summary>
        public override IRouteMaterial FillNew(IRouteMaterial udoChild, RouteMaterial model)
        {
            var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent as IMaintenanceOrderTemplate;
            // Same parent link as in Update, set before the model fields.
            udoChild.U_TemplateLineNo = parent.RouteTemplates.U_LineNum;
            if (model.U_MaterialListCode != null)
            {
                udoChild.U_MaterialListCode = model.U_MaterialListCode;
            }             
            if (model.U_MaterialListDesc != null)
            {
                udoChild.U_MaterialListDesc = model.U_MaterialListDesc;
            }
            if (model.U_MaterialListClass != null)
            {
                udoChild.U_MaterialListClass = model.U_MaterialListClass;
            }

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
            if (model.U_Safety.HasValue)
            {
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Variant of FillNew that also fills U_ItemName, U_MIName, U_SerialNo, U_UoM and
        /// U_LineNum. It writes them through the string indexer by field name, without a null
        /// check, so a null in the model is handed to the indexer rather than skipped. After that
        /// it performs the same conditional writes as FillNew.
        /// </summary>
        protected override IRouteMaterial FillNewExtended(IRouteMaterial udoChild, RouteMaterial model)
        {
			// Same cast precondition as in Update and FillNew: a parent that is not an
			// IMaintenanceOrderTemplate leaves this null, and the access below throws.
			var parent = (udoChild as API.Core.IAdvancedUDOChildBean).Parent as IMaintenanceOrderTemplate;
            ((API.Core.IUDOChildBean)udoChild)["U_ItemName"] = model.U_ItemName;
            ((API.Core.IUDOChildBean)udoChild)["U_MIName"] = model.U_MIName;
            ((API.Core.IUDOChildBean)udoChild)["U_SerialNo"] = model.U_SerialNo;
            ((API.Core.IUDOChildBean)udoChild)["U_UoM"] = model.U_UoM;
            ((API.Core.IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;
            // The template link is set after the indexer writes and before the typed fields.
            udoChild.U_TemplateLineNo = parent.RouteTemplates.U_LineNum;
            if (model.U_MaterialListCode != null)
            {
                udoChild.U_MaterialListCode = model.U_MaterialListCode;
            }
            if (model.U_MaterialListDesc != null)
            {
                udoChild.U_MaterialListDesc = model.U_MaterialListDesc;
            }
            if (model.U_MaterialListClass != null)
            {
                udoChild.U_MaterialListClass = model.U_MaterialListClass;
            }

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
            if (model.U_Safety.HasValue)
            {
                udoChild.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Safety.Value);
            }
            // UDF values are applied last, after both the indexer writes and the typed fields.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
