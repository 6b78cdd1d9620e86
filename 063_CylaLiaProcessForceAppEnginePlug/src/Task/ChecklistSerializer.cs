/*
 * Converts checklist rows between the plugin's Checklist model and the ProcessForce IChecklist
 * child bean in both directions. ToModel copies every listed field out of the bean, casts enum
 * values across the two enum families, and then lets the base class add its extra fields. Update
 * and FillNew write back only the fields the model actually carries: a null string or an empty
 * nullable leaves the bean's current value as it is, so a partial model patches the row rather
 * than clearing it. Neither write method assigns the type, done flag, meter type, aspect and point
 * data, findings, update stamp or line number, although ToModel reads them.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Task;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Task{
    public class ChecklistSerializer
        : ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Task.Checklist, global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task.IChecklist>
    {
        public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Task.Checklist ToModel(CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task.IChecklist udoChild)
        {
            var parent = (udoChild as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)?.Parent;
    
            var model = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Task.Checklist();
            model.U_CheckCode = udoChild.U_CheckCode;
            model.U_Sequence = udoChild.U_Sequence;
            model.U_CheckScope = udoChild.U_CheckScope;
            // Enum casts work by underlying number, not by name. The model's CheckpointType and
            // the bean's type value must keep the same number for each member, or a value maps to
            // the wrong member or to an undefined one.
            model.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType)(udoChild.U_Type);
            // The cast targets nullable model enums. This lets a model built by a caller leave the
            // field empty, and Update and FillNew read an empty value as "leave unchanged".
            model.U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_RequiredEntry);
            model.U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChild.U_Done);
            model.U_MeterType = udoChild.U_MeterType;
            model.U_Aspect = udoChild.U_Aspect;
            model.U_AspectDescription = udoChild.U_AspectDescription;
            model.U_PointType = udoChild.U_PointType;
            model.U_PointTypeDescription = udoChild.U_PointTypeDescription;
            model.U_Findings = udoChild.U_Findings;
            model.U_MICode = udoChild.U_MICode;
            model.U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_FollowUp);
            model.U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udoChild.U_SourceFollowUp);
            model.U_MemoFollowUp = udoChild.U_MemoFollowUp;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_TemplateMainOrder = udoChild.U_TemplateMainOrder;
            model.U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoChild.U_MainOrderStatus);
            model.U_MainOrderPriority = udoChild.U_MainOrderPriority;
            model.U_UpdatedBy = udoChild.U_UpdatedBy;
            model.U_UpdateDate = udoChild.U_UpdateDate;
            model.U_LineNum = udoChild.U_LineNum;
            // This runs after the fixed fields, so the base class's UDFsToModel adds its fields
            // onto a model that is already filled.
            UDFsToModel(udoChild, model);
            return model;
        }
        
        /// <summary>
        /// This patches an existing row field by field. For example, a model with only U_Remarks =
        /// "x" changes the remarks and leaves check code, sequence, status and the rest as stored.
        /// Through this method a string field can be overwritten but never set to null.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task.IChecklist Update
            (CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task.IChecklist udoChild, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Task.Checklist model)
        {
            var parent = (udoChild as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)?.Parent;
    
            if (model.U_CheckCode != null)
            {
                udoChild.U_CheckCode = model.U_CheckCode;
            }
            // U_Sequence is nullable on the model so that "not supplied" is possible; the bean
            // receives the plain value only when one is present.
            if (model.U_Sequence.HasValue)
            {
                udoChild.U_Sequence = model.U_Sequence.Value;
            }
            if (model.U_CheckScope != null)
            {
                udoChild.U_CheckScope = model.U_CheckScope;
            }
            if (model.U_RequiredEntry.HasValue)
            {
                // The model enum is cast back to the API's YesNoType by its number. This is the
                // reverse of the cast in ToModel, so both enums must stay in step.
                udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_FollowUp.HasValue)
            {
                udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);
            }
            if (model.U_SourceFollowUp.HasValue)
            {
                // FollowUpSource and MaintenanceOrderStatus below live in the API's
                // PlantMaintenance.Common namespace, not in Enumerators. Each cast is numeric, so
                // the matching model enum must mirror its values.
                udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);
            }
            if (model.U_MemoFollowUp != null)
            {
                udoChild.U_MemoFollowUp = model.U_MemoFollowUp;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_TemplateMainOrder != null)
            {
                udoChild.U_TemplateMainOrder = model.U_TemplateMainOrder;
            }
            if (model.U_MainOrderStatus.HasValue)
            {
                udoChild.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value);
            }
            if (model.U_MainOrderPriority != null)
            {
                udoChild.U_MainOrderPriority = model.U_MainOrderPriority;
            }
            // Extra fields are written after the fixed ones. If the base class maps a field that
            // is also set above, its value is the one that remains.
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        /// <summary>
        /// This applies the same guarded copy as Update to a freshly created row. Fields the model
        /// omits keep whatever values the new bean starts with, and the two bodies must be kept
        /// identical if one changes.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task.IChecklist FillNew
            (CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task.IChecklist udoChild, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Task.Checklist model)
        {
            var parent = (udoChild as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)?.Parent;
    
            if (model.U_CheckCode != null)
            {
                udoChild.U_CheckCode = model.U_CheckCode;
            }
            if (model.U_Sequence.HasValue)
            {
                udoChild.U_Sequence = model.U_Sequence.Value;
            }
            if (model.U_CheckScope != null)
            {
                udoChild.U_CheckScope = model.U_CheckScope;
            }
            if (model.U_RequiredEntry.HasValue)
            {
                udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = model.U_MICode;
            }
            if (model.U_FollowUp.HasValue)
            {
                udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);
            }
            if (model.U_SourceFollowUp.HasValue)
            {
                udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);
            }
            if (model.U_MemoFollowUp != null)
            {
                udoChild.U_MemoFollowUp = model.U_MemoFollowUp;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_TemplateMainOrder != null)
            {
                udoChild.U_TemplateMainOrder = model.U_TemplateMainOrder;
            }
            if (model.U_MainOrderStatus.HasValue)
            {
                udoChild.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value);
            }
            if (model.U_MainOrderPriority != null)
            {
                udoChild.U_MainOrderPriority = model.U_MainOrderPriority;
            }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}
