/*
 * Converts maintenance-order-template checklist lines between the API child object (IChecklist)
 * and the plugin's Checklist model. ToModel copies every typed field and then the user-defined
 * fields. Update and FillNew first set the line's task link from the parent template, then write
 * only the model values that are present. Enum fields map between API and model enum types by
 * numeric value. Both write paths depend on what the parent template's Tasks reports at the moment
 * of the call.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    public class ChecklistSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.MaintenanceOrderTemplate.Checklist, IChecklist>
    {
        /// <summary>
        /// Reads twenty-one typed fields. U_LineNum, U_Type, U_Done, U_AspectDescription and
        /// U_PointTypeDescription are read here but never written back by Update or FillNew.
        /// U_TaskLineNum is the reverse: it is written there but not read here.
        /// </summary>
        public override Models.Models.MaintenanceOrderTemplate.Checklist ToModel(IChecklist udoChild)
        {
            var udo = udoChild as IAdvancedUDOChildBean;
            var parent = udo.Parent;

            Models.Models.MaintenanceOrderTemplate.Checklist model = new Models.Models.MaintenanceOrderTemplate.Checklist();
            
            model.U_LineNum = udoChild.U_LineNum;
            model.U_Sequence = udoChild.U_Sequence;
            model.U_CheckCode = udoChild.U_CheckCode;
            model.U_CheckScope = udoChild.U_CheckScope;
            // U_Type and U_Done are cast to non-nullable model enums, so the model always holds a
            // value for them. The other four enum fields map to nullable types.
            model.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType)(udoChild.U_Type);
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
            model.U_TemplateMO = udoChild.U_TemplateMO;
            // Enum casts keep the number, so a status value the model enum has no member for still
            // arrives as that number instead of failing.
            model.U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoChild.U_MainOrderStatus);
            model.U_MainOrderPriority = udoChild.U_MainOrderPriority;
  
 
            UDFsToModel(udoChild, model);

            return model;
        }

        /// <summary>
        /// Sets U_TaskLineNum first, from the parent, then applies each model field only when it is
        /// set. For example, a model with only U_Findings filled changes the findings and the task
        /// link and nothing else.
        /// </summary>
        public override IChecklist Update(IChecklist udoChild, Models.Models.MaintenanceOrderTemplate.Checklist model)
        {
            var udo = udoChild as IAdvancedUDOChildBean;
            // The parent is read as the template so that its Tasks can supply the task line this
            // checklist row belongs to.
            var parent = udo.Parent as IMaintenanceOrderTemplate;


            // This is overwritten on every call, regardless of the model. The value is whatever
            // U_LineNum the parent's Tasks reports right now, so Tasks must report the intended
            // task's line before this runs, or the checklist row is tied to a different task.
            udoChild.U_TaskLineNum = parent.Tasks.U_LineNum;
 

            if (model.U_Sequence.HasValue) { udoChild.U_Sequence = model.U_Sequence.Value; }
            if (model.U_CheckCode != null) { udoChild.U_CheckCode = model.U_CheckCode; }
            if (model.U_CheckScope != null) { udoChild.U_CheckScope = model.U_CheckScope; }
            if (model.U_RequiredEntry.HasValue) { udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value); }
            if (model.U_MeterType != null) { udoChild.U_MeterType = model.U_MeterType; }
            if (model.U_Aspect != null) { udoChild.U_Aspect = model.U_Aspect; }
            if (model.U_PointType != null) { udoChild.U_PointType = model.U_PointType; }
            if (model.U_Findings != null) { udoChild.U_Findings = model.U_Findings; }
            if (model.U_MICode != null) { udoChild.U_MICode = model.U_MICode; }
            if (model.U_FollowUp.HasValue) { udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value); }
            // Follow-up source and order status use the API's PlantMaintenance.Common enums. They
            // are mapped by numeric value, like the YesNoType fields.
            if (model.U_SourceFollowUp.HasValue) { udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value); }
            if (model.U_MemoFollowUp != null) { udoChild.U_MemoFollowUp = model.U_MemoFollowUp; }
            if (model.U_Remarks != null) { udoChild.U_Remarks = model.U_Remarks; }
            if (model.U_TemplateMO != null) { udoChild.U_TemplateMO = model.U_TemplateMO; }
            if (model.U_MainOrderStatus.HasValue) { udoChild.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value); }
            if (model.U_MainOrderPriority != null) { udoChild.U_MainOrderPriority = model.U_MainOrderPriority; }
 
            // User-defined fields are written after all typed values.
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        /// <summary>
        /// Follows the same steps as Update for a newly added line: task link from the parent's
        /// Tasks, then the sixteen conditional writes, then user-defined fields. Fields left null
        /// keep the values the new line already holds.
        /// </summary>
        public override IChecklist FillNew(IChecklist udoChild, Models.Models.MaintenanceOrderTemplate.Checklist model)
        {
            var udo = udoChild as IAdvancedUDOChildBean;
            var parent = udo.Parent as IMaintenanceOrderTemplate;


            // As in Update, this is set before the model fields and does not depend on them.
            udoChild.U_TaskLineNum = parent.Tasks.U_LineNum;
 

                if (model.U_Sequence.HasValue) { udoChild.U_Sequence = model.U_Sequence.Value; }
                if (model.U_CheckCode != null) { udoChild.U_CheckCode = model.U_CheckCode; }
                if (model.U_CheckScope != null) { udoChild.U_CheckScope = model.U_CheckScope; }
                if (model.U_RequiredEntry.HasValue) { udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value); }
                if (model.U_MeterType != null) { udoChild.U_MeterType = model.U_MeterType; }
                if (model.U_Aspect != null) { udoChild.U_Aspect = model.U_Aspect; }
                if (model.U_PointType != null) { udoChild.U_PointType = model.U_PointType; }
                if (model.U_Findings != null) { udoChild.U_Findings = model.U_Findings; }
                if (model.U_MICode != null) { udoChild.U_MICode = model.U_MICode; }
                if (model.U_FollowUp.HasValue) { udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value); }
                if (model.U_SourceFollowUp.HasValue) { udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value); }
                if (model.U_MemoFollowUp != null) { udoChild.U_MemoFollowUp = model.U_MemoFollowUp; }
                if (model.U_Remarks != null) { udoChild.U_Remarks = model.U_Remarks; }
                if (model.U_TemplateMO != null) { udoChild.U_TemplateMO = model.U_TemplateMO; }
                if (model.U_MainOrderStatus.HasValue) { udoChild.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value); }
                if (model.U_MainOrderPriority != null) { udoChild.U_MainOrderPriority = model.U_MainOrderPriority; }
 
      
            // User-defined fields are written last here too, so they see the typed values already
            // in place.
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}
