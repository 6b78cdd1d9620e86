/*
 * Copies a MaintenanceOrder request model onto a ProcessForce maintenance order UDO, first the
 * header fields and then each child collection. Header fields are copied only when the model value
 * is non-null, and numeric model values are cast to the API's enum types. Tasks with their nested
 * checklists, materials, tools, attachments, documents and route orders are all handled the same
 * way. A null model list becomes empty, existing UDO rows are deleted unless WithDefauls is true,
 * and each model row is written to the current line and then added. User-defined fields go through
 * UDFsToUdo for the header and for every row.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
    using System.Linq;
    public partial class MaintenanceOrderSerializer:
        ProcessForceUdoBeanSerializer<Models.Models.MaintenanceOrder.MaintenanceOrder, IMaintenanceOrder>
    {
        /// <summary>
        /// Fills the udo that is passed in and returns that same instance. The model is changed
        /// too: any null child list on it is replaced by an empty list. WithDefauls is read through
        /// .Value in every collection section, so it must be set before this method is called.
        /// </summary>
        public override IMaintenanceOrder FillNew(IMaintenanceOrder udo,
            Models.Models.MaintenanceOrder.MaintenanceOrder model)
        {
            #region Simple Properties

            // A null model value skips the assignment, so the UDO keeps the value it already had.
            // Null therefore means "leave as is", not "clear", and a caller cannot blank a field
            // by sending null.
            if (model.U_TemplateMO != null) udo.U_TemplateMO = model.U_TemplateMO;
            if (model.U_MIClassCode != null) udo.U_MIClassCode = model.U_MIClassCode;
            if (model.U_MICategoryCode != null) udo.U_MICategoryCode = model.U_MICategoryCode;
            if (model.U_MICode != null) udo.U_MICode = model.U_MICode;
            if (model.U_ProblemCode != null) udo.U_ProblemCode = model.U_ProblemCode;
            // Nullable value types follow the same rule with HasValue. When DocNum or Series has
            // no value, the UDO's own DocNum or Series stays in place.
            if (model.DocNum.HasValue) udo.DocNum = model.DocNum.Value;
            if (model.Series.HasValue) udo.Series = model.Series.Value;
            if (model.U_MIName != null) udo.U_MIName = model.U_MIName;
            // The model carries these flags as plain numbers, and the cast converts them by
            // numeric value to YesNoType. The number sent must therefore match the numeric value
            // of the intended enum member.
            if (model.U_MIExclude.HasValue) udo.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MIExclude.Value);
            if (model.U_MODependent.HasValue) udo.U_MODependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MODependent.Value);
            if (model.U_JobScope != null) udo.U_JobScope = model.U_JobScope;
            if (model.U_MOType.HasValue) udo.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(model.U_MOType.Value);
            if (model.U_MOStatus.HasValue) udo.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MOStatus.Value);
            if (model.U_MOPriority != null) udo.U_MOPriority = model.U_MOPriority;
            if (model.U_MOClassCode != null) udo.U_MOClassCode = model.U_MOClassCode;
            if (model.U_MOCategoryCode != null) udo.U_MOCategoryCode = model.U_MOCategoryCode;
            if (model.U_Duration.HasValue) udo.U_Duration = model.U_Duration.Value;
            if (model.U_HoursPerDay.HasValue) udo.U_HoursPerDay = model.U_HoursPerDay.Value;
            // Scheduled, status, closing and other dates and times are separate fields, each
            // copied on its own. Sending only a date leaves the UDO's time for that event
            // unchanged.
            if (model.U_SchStartDate.HasValue) udo.U_SchStartDate = model.U_SchStartDate.Value;
            if (model.U_SchEndDate.HasValue) udo.U_SchEndDate = model.U_SchEndDate.Value;
            if (model.U_SchStartTime.HasValue) udo.U_SchStartTime = model.U_SchStartTime.Value;
            if (model.U_SchEndTime.HasValue) udo.U_SchEndTime = model.U_SchEndTime.Value;
            if (model.U_MILocation != null) udo.U_MILocation = model.U_MILocation;
            if (model.U_SourceMO != null) udo.U_SourceMO = model.U_SourceMO;
            if (model.U_Dependence != null) udo.U_Dependence = model.U_Dependence;
            if (model.U_SourceMOR != null) udo.U_SourceMOR = model.U_SourceMOR;
            if (model.U_Downtime != null) udo.U_Downtime = model.U_Downtime;
            if (model.U_Warranty.HasValue) udo.U_Warranty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Warranty.Value);
            if (model.U_CreatedBy != null) udo.U_CreatedBy = model.U_CreatedBy;
            if (model.U_ReportedBy != null) udo.U_ReportedBy = model.U_ReportedBy;
            if (model.U_ReportDate.HasValue) udo.U_ReportDate = model.U_ReportDate.Value;
            if (model.U_ReportTime.HasValue) udo.U_ReportTime = model.U_ReportTime.Value;
            if (model.U_AssignedBy != null) udo.U_AssignedBy = model.U_AssignedBy;
            if (model.U_AssignedTo != null) udo.U_AssignedTo = model.U_AssignedTo;
            if (model.U_StatusDate.HasValue) udo.U_StatusDate = model.U_StatusDate.Value;
            if (model.U_StatusTime.HasValue) udo.U_StatusTime = model.U_StatusTime.Value;
            if (model.U_ClosingDate.HasValue) udo.U_ClosingDate = model.U_ClosingDate.Value;
            if (model.U_ClosingTime.HasValue) udo.U_ClosingTime = model.U_ClosingTime.Value;
            if (model.U_FinishingDate.HasValue) udo.U_FinishingDate = model.U_FinishingDate.Value;
            if (model.U_FinishingTime.HasValue) udo.U_FinishingTime = model.U_FinishingTime.Value;
            if (model.U_CancelingDate.HasValue) udo.U_CancelingDate = model.U_CancelingDate.Value;
            if (model.U_CancelingTime.HasValue) udo.U_CancelingTime = model.U_CancelingTime.Value;
            if (model.U_TestingDate.HasValue) udo.U_TestingDate = model.U_TestingDate.Value;
            if (model.U_TestingTime.HasValue) udo.U_TestingTime = model.U_TestingTime.Value;
            if (model.U_Memo != null) udo.U_Memo = model.U_Memo;
            if (model.U_MaterialListCode != null) udo.U_MaterialListCode = model.U_MaterialListCode;
            if (model.U_MaterialListName != null) udo.U_MaterialListName = model.U_MaterialListName;
            if (model.U_MaterialListClass != null) udo.U_MaterialListClass = model.U_MaterialListClass;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_ClosingProblemCode != null) udo.U_ClosingProblemCode = model.U_ClosingProblemCode;
            if (model.U_FailureCode != null) udo.U_FailureCode = model.U_FailureCode;
            if (model.U_CauseCode != null) udo.U_CauseCode = model.U_CauseCode;
            if (model.U_ActionCode != null) udo.U_ActionCode = model.U_ActionCode;
            if (model.U_ClosingRemarks != null) udo.U_ClosingRemarks = model.U_ClosingRemarks;
            if (model.U_CloseDate.HasValue) udo.U_CloseDate = model.U_CloseDate.Value;
            if (model.U_CloseTime.HasValue) udo.U_CloseTime = model.U_CloseTime.Value;
            if (model.U_FinancialProject != null) udo.U_FinancialProject = model.U_FinancialProject;
            if (model.U_Dimension1 != null) udo.U_Dimension1 = model.U_Dimension1;
            if (model.U_Dimension2 != null) udo.U_Dimension2 = model.U_Dimension2;
            if (model.U_Dimension3 != null) udo.U_Dimension3 = model.U_Dimension3;
            if (model.U_Dimension4 != null) udo.U_Dimension4 = model.U_Dimension4;
            if (model.U_Dimension5 != null) udo.U_Dimension5 = model.U_Dimension5;

            // Header user-defined fields are copied after the typed header properties and before
            // any child collection. Only this header call passes the third argument (true). The
            // row calls below use the two-argument form.
            UDFsToUdo(udo, model, true);
            #endregion

            #region Collections

            #region  Tasks
            // Normalising a null list to empty lets the ForEach below run without a null check. It
            // also means a missing Tasks list with WithDefauls false still clears every existing
            // task row and adds none.
            if(model.Tasks == null) model.Tasks = new System.Collections.Generic.List<Models.Models.MaintenanceOrder.Task>();
            // These are the row beans of the Tasks collection, taken from the master bean. Only
            // their CurrentPosition values are used, to delete rows below.
            var udoTasksToRemove = ((IAdvancedUDOChildBean)udo.Tasks).IMasterBean.Childs;
            // When WithDefauls is false, the model's rows replace the UDO's rows. When it is true,
            // the existing rows stay and the model's rows are appended after them.
            if (!model.WithDefauls.Value)
            {
                // OrderByDescending reads every position before the first DelRowAtPos runs, and
                // deleting from the highest position down keeps the remaining positions valid. For
                // example, with rows at 0, 1 and 2, deleting 0 first would shift the others to 0
                // and 1, and position 2 would no longer exist. Deleting in the order 2, 1, 0
                // removes all three.
                foreach (var i in udoTasksToRemove.Select(t => ((IAdvancedUDOChildBean)t).CurrentPosition)
                             .OrderByDescending(x => x)) udo.Tasks.DelRowAtPos(i);
                // Checklist rows belong to the removed tasks, so they are removed with them.
                var udoChecklistsToRemove = ((IAdvancedUDOChildBean)udo.Checklists).IMasterBean.Childs;
                // This deletion must come before the task loop below. If it ran after the loop, it
                // would also delete the checklist rows this method has just added.
                foreach (var i in udoChecklistsToRemove.Select(t => ((IAdvancedUDOChildBean)t).CurrentPosition)
                             .OrderByDescending(x => x)) udo.Checklists.DelRowAtPos(i);
            }
            // Tasks are written in list order. Each iteration fills the current task line, writes
            // that task's checklists, and only then calls Add. Checklists depend on that order.
            model.Tasks.ForEach(m =>
            {
                // Every row section follows the same steps: select the line at Count - 1, set the
                // fields that have values, copy user-defined fields, then call Add. Setting fields
                // after Add would write them to a different line.
                udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                if (m.U_Sequence.HasValue) udo.Tasks.U_Sequence = m.U_Sequence.Value;
                if (m.U_TaskCode != null) udo.Tasks.U_TaskCode = m.U_TaskCode;
                if (m.U_TaskName != null) udo.Tasks.U_TaskName = m.U_TaskName;
                if (m.U_Trade != null) udo.Tasks.U_Trade = m.U_Trade;
                if (m.U_EstimatedDuration.HasValue) udo.Tasks.U_EstimatedDuration = m.U_EstimatedDuration.Value;
                if (m.U_PeopleRequired.HasValue) udo.Tasks.U_PeopleRequired = m.U_PeopleRequired.Value;
                if (m.U_Done.HasValue) udo.Tasks.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(m.U_Done.Value);
                // Row-level user-defined fields are copied with the task's other fields, before
                // its checklists and before Add.
                UDFsToUdo(udo.Tasks, m);
                #region Child Checklists
                // A task with a null Checklists list adds no checklist rows. Checklists are only
                // added here, nested under their task, so the UDO gets no checklist that is not
                // tied to a task from this model.
                if (m.Checklists != null)
                {
                    // Checklist rows are added in the order they appear under the task. The
                    // checklists of all tasks go into one shared udo.Checklists collection, told
                    // apart only by U_TaskLineNum.
                    m.Checklists.ForEach(mc =>
                    {
                        // The checklist line is chosen the same way as the task line, with Count -
                        // 1 on udo.Checklists, so it is independent of where the task cursor is.
                        udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                        // This reads the line number of the task that is current and not yet
                        // added, so the checklists must be written before udo.Tasks.Add() moves to
                        // the next row. If that line number is assigned only on Add, every
                        // checklist from this request would carry the same value. The existing
                        // Checklists collection is cleared above, together with the tasks, when
                        // WithDefauls is false.
                        udo.Checklists.U_TaskLineNum = udo.Tasks.U_LineNum;
                        if (mc.U_Sequence.HasValue) udo.Checklists.U_Sequence = mc.U_Sequence.Value;
                        if (mc.U_CheckCode != null) udo.Checklists.U_CheckCode = mc.U_CheckCode;
                        if (mc.U_CheckScope != null) udo.Checklists.U_CheckScope = mc.U_CheckScope;
                        if (mc.U_Type.HasValue) udo.Checklists.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(mc.U_Type.Value);
                        if (mc.U_RequiredEntry.HasValue) udo.Checklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(mc.U_RequiredEntry.Value);
                        if (mc.U_Done.HasValue) udo.Checklists.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(mc.U_Done.Value);
                        if (mc.U_MeterType != null) udo.Checklists.U_MeterType = mc.U_MeterType;
                        if (mc.U_AspectPointId != null) udo.Checklists.U_AspectPointId = mc.U_AspectPointId;
                        if (mc.U_AspectPointDescription != null) udo.Checklists.U_AspectPointDescription = mc.U_AspectPointDescription;
                        if (mc.U_MethodCode != null) udo.Checklists.U_MethodCode = mc.U_MethodCode;
                        if (mc.U_Condition != null) udo.Checklists.U_Condition = mc.U_Condition;
                        if (mc.U_EMReading.HasValue) udo.Checklists.U_EMReading = mc.U_EMReading.Value;
                        if (mc.U_InspectionValue.HasValue) udo.Checklists.U_InspectionValue = mc.U_InspectionValue.Value;
                        if (mc.U_Findings != null) udo.Checklists.U_Findings = mc.U_Findings;
                        if (mc.U_MICode != null) udo.Checklists.U_MICode = mc.U_MICode;
                        if (mc.U_FollowUp.HasValue) udo.Checklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(mc.U_FollowUp.Value);
                        if (mc.U_SourceFollowUp.HasValue) udo.Checklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(mc.U_SourceFollowUp.Value);
                        if (mc.U_MemoFollowUp != null) udo.Checklists.U_MemoFollowUp = mc.U_MemoFollowUp;
                        if (mc.U_Remarks != null) udo.Checklists.U_Remarks = mc.U_Remarks;
                        if (mc.U_TemplateMO != null) udo.Checklists.U_TemplateMO = mc.U_TemplateMO;
                        if (mc.U_MainOrderPriority != null) udo.Checklists.U_MainOrderPriority = mc.U_MainOrderPriority;
                        if (mc.U_ConfidenceRating.HasValue) udo.Checklists.U_ConfidenceRating = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.ConfidenceRating)(mc.U_ConfidenceRating.Value);
                        if (mc.U_Completed.HasValue) udo.Checklists.U_Completed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(mc.U_Completed.Value);
                        UDFsToUdo(udo.Checklists, mc);
                        // Add runs once per checklist, so a task with three checklists adds three
                        // checklist rows, all with the same U_TaskLineNum.
                        udo.Checklists.Add();
                    });
                }
                #endregion
                // The task's Add comes after all of its checklists, so the next task starts on a
                // new line with its own U_LineNum.
                udo.Tasks.Add();
            });
            #endregion
            #region Materials
            // Materials follow the same pattern as tasks, with no nested collection: normalise
            // null to empty, clear when WithDefauls is false, then write and add each row.
            if (model.Materials == null) model.Materials = new System.Collections.Generic.List<Models.Models.MaintenanceOrder.Material>();
            var udoMaterialsToRemove = ((IAdvancedUDOChildBean)udo.Materials).IMasterBean.Childs;
            // This is the same test as the negated form used for tasks and tools. Only an explicit
            // false clears the existing material rows.
            if (model.WithDefauls.Value == false)
            {
                foreach (var i in udoMaterialsToRemove.Select(t => ((IAdvancedUDOChildBean)t).CurrentPosition).OrderByDescending(x => x))
                    udo.Materials.DelRowAtPos(i);
            }

            // Material rows are appended in the model's order. U_Quantity is copied only when it
            // has a value, while U_ActualQty is checked against null like a reference field.
            model.Materials.ForEach(ml =>
            {
                udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                if (ml.U_ItemCode != null) udo.Materials.U_ItemCode = ml.U_ItemCode;
                if (ml.U_ItemName != null) udo.Materials.U_ItemName = ml.U_ItemName;
                if (ml.U_RevisionCode != null) udo.Materials.U_RevisionCode = ml.U_RevisionCode;
                if (ml.U_MICode != null) udo.Materials.U_MICode = ml.U_MICode;
                if (ml.U_MIName != null) udo.Materials.U_MIName = ml.U_MIName;
                if (ml.U_SerialNo != null) udo.Materials.U_SerialNo = ml.U_SerialNo;
                if (ml.U_EquipmentCard != null) udo.Materials.U_EquipmentCard = ml.U_EquipmentCard;
                if (ml.U_Quantity.HasValue) udo.Materials.U_Quantity = ml.U_Quantity.Value;
                if (ml.U_ActualQty != null) udo.Materials.U_ActualQty = ml.U_ActualQty;
                if (ml.U_UoM != null) udo.Materials.U_UoM = ml.U_UoM;
                if (ml.U_WhsCode != null) udo.Materials.U_WhsCode = ml.U_WhsCode;
                if (ml.U_IssueType != null) udo.Materials.U_IssueType = ml.U_IssueType;
                if (ml.U_Hours.HasValue) udo.Materials.U_Hours = ml.U_Hours.Value;
                if (ml.U_TotalHours.HasValue) udo.Materials.U_TotalHours = ml.U_TotalHours.Value;
                if (ml.U_Safety.HasValue) udo.Materials.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(ml.U_Safety.Value);
                if (ml.U_Locked.HasValue) udo.Materials.U_Locked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(ml.U_Locked.Value);
                // Material user-defined fields are copied before Add, so they land on the same
                // line as the typed fields above.
                UDFsToUdo(udo.Materials, ml);
                udo.Materials.Add();
            });

            #endregion
            #region Tools
            // Tools are cleared and refilled in the same way. An empty or missing Tools list with
            // WithDefauls false leaves the order with no tool rows.
            if (model.Tools == null) model.Tools = new System.Collections.Generic.List<Models.Models.MaintenanceOrder.Tool>();
            var udoToolsToRemove = ((IAdvancedUDOChildBean)udo.Tools).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (var i in udoToolsToRemove.Select(t => ((IAdvancedUDOChildBean)t).CurrentPosition).OrderByDescending(x => x))
                    udo.Tools.DelRowAtPos(i);
            }

            // Each tool is written to the line at Count - 1 and then added, the same sequence used
            // for tasks and materials.
            model.Tools.ForEach(m =>
            {
                udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                if (m.U_ItemCode != null) udo.Tools.U_ItemCode = m.U_ItemCode;
                if (m.U_ItemName != null) udo.Tools.U_ItemName = m.U_ItemName;
                if (m.U_RevisionCode != null) udo.Tools.U_RevisionCode = m.U_RevisionCode;
                if (m.U_SerialNo != null) udo.Tools.U_SerialNo = m.U_SerialNo;
                if (m.U_EquipmentCard != null) udo.Tools.U_EquipmentCard = m.U_EquipmentCard;
                if (m.U_UoM != null) udo.Tools.U_UoM = m.U_UoM;
                if (m.U_WhsCode != null) udo.Tools.U_WhsCode = m.U_WhsCode;
                if (m.U_Quantity.HasValue) udo.Tools.U_Quantity = m.U_Quantity.Value;
                if (m.U_TotalHours.HasValue) udo.Tools.U_TotalHours = m.U_TotalHours.Value;
                if (m.U_AvailableQty.HasValue) udo.Tools.U_AvailableQty = m.U_AvailableQty.Value;
                if (m.U_MICode != null) udo.Tools.U_MICode = m.U_MICode;
                if (m.U_Safety.HasValue) udo.Tools.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(m.U_Safety.Value);
                UDFsToUdo(udo.Tools, m);
                udo.Tools.Add();
            });
            #endregion
            #region Attachments
            // Attachments follow the same replace-or-append rule as the sections above, decided by
            // the same WithDefauls value.
            if (model.Attachments == null) model.Attachments = new System.Collections.Generic.List<Models.Models.MaintenanceOrder.Attachment>();
            var udoAttachmentsToRemove = ((IAdvancedUDOChildBean)udo.Attachments).IMasterBean.Childs;
            if (model.WithDefauls.Value == false)
            {
                foreach (var i in udoAttachmentsToRemove.Select(t => ((IAdvancedUDOChildBean)t).CurrentPosition).OrderByDescending(x => x))
                    udo.Attachments.DelRowAtPos(i);
            }

            // Only the attachment fields that have values are set. U_AbsEntry is copied when it
            // has a value, and the name, link and document fields when they are non-null.
            model.Attachments.ForEach(m =>
            {
                udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                if (m.U_AttachDocument != null) udo.Attachments.U_AttachDocument = m.U_AttachDocument;
                if (m.U_AbsEntry.HasValue) udo.Attachments.U_AbsEntry = m.U_AbsEntry.Value;
                if (m.U_Name != null) udo.Attachments.U_Name = m.U_Name;
                if (m.U_Link != null) udo.Attachments.U_Link = m.U_Link;
                UDFsToUdo(udo.Attachments, m);
                udo.Attachments.Add();
            });
            #endregion
            #region  Documents
            // Documents are cleared and refilled in the same way. Deleting by descending position
            // is again what keeps every existing row reachable.
            if (model.Documents == null) model.Documents = new System.Collections.Generic.List<Models.Models.MaintenanceOrder.Document>();
            var udoDocumentsToRemove = ((IAdvancedUDOChildBean)udo.Documents).IMasterBean.Childs;
            if (model.WithDefauls.Value == false)
            {
                foreach (var i in udoDocumentsToRemove.Select(t => ((IAdvancedUDOChildBean)t).CurrentPosition).OrderByDescending(x => x))
                    udo.Documents.DelRowAtPos(i);
            }

            // Each document row's date, currency, rate, codes, status and base reference are
            // copied field by field when present, then the row is added.
            model.Documents.ForEach(m =>
            {
                udo.Documents.SetCurrentLine(udo.Documents.Count - 1);
                if (m.U_DocDate.HasValue) udo.Documents.U_DocDate = m.U_DocDate.Value;
                if (m.U_DocCurr != null) udo.Documents.U_DocCurr = m.U_DocCurr;
                if (m.U_DocRate.HasValue) udo.Documents.U_DocRate = m.U_DocRate.Value;
                if (m.U_DocCode != null) udo.Documents.U_DocCode = m.U_DocCode;
                if (m.U_DocName != null) udo.Documents.U_DocName = m.U_DocName;
                if (m.U_Status != null) udo.Documents.U_Status = m.U_Status;
                if (m.U_DocType != null) udo.Documents.U_DocType = m.U_DocType;
                if (m.U_BaseType != null) udo.Documents.U_BaseType = m.U_BaseType;
                if (m.U_BaseCode != null) udo.Documents.U_BaseCode = m.U_BaseCode;
                UDFsToUdo(udo.Documents, m);
                udo.Documents.Add();
            });
            #endregion

            #region  RouteMaintenanceOrders
            // Route maintenance order rows follow the same pattern and are handled last, after all
            // other collections are already filled.
            if (model.RouteMaintenanceOrders == null) model.RouteMaintenanceOrders = new System.Collections.Generic.List<Models.Models.MaintenanceOrder.RouteMaintenanceOrder>();
            var udoRouteMaintenanceOrdersToRemove = ((IAdvancedUDOChildBean)udo.RouteMaintenanceOrders).IMasterBean.Childs;
            if (model.WithDefauls.Value == false)
            {
                foreach (var i in udoRouteMaintenanceOrdersToRemove.Select(t => ((IAdvancedUDOChildBean)t).CurrentPosition).OrderByDescending(x => x))
                    udo.RouteMaintenanceOrders.DelRowAtPos(i);
            }

            // Each route row is written to the line at Count - 1 with its item, serial, equipment,
            // MI and template fields, then added.
            model.RouteMaintenanceOrders.ForEach(m =>
            {
                udo.RouteMaintenanceOrders.SetCurrentLine(udo.RouteMaintenanceOrders.Count - 1);
                if (m.U_ItemCode != null) udo.RouteMaintenanceOrders.U_ItemCode = m.U_ItemCode;
                if (m.U_ItemName != null) udo.RouteMaintenanceOrders.U_ItemName = m.U_ItemName;
                if (m.U_RevisionCode != null) udo.RouteMaintenanceOrders.U_RevisionCode = m.U_RevisionCode;
                if (m.U_SerialNo != null) udo.RouteMaintenanceOrders.U_SerialNo = m.U_SerialNo;
                if (m.U_EquipmentCard != null) udo.RouteMaintenanceOrders.U_EquipmentCard = m.U_EquipmentCard;
                if (m.U_MICode != null) udo.RouteMaintenanceOrders.U_MICode = m.U_MICode;
                if (m.U_MIName != null) udo.RouteMaintenanceOrders.U_MIName = m.U_MIName;
                if (m.U_TemplateMO != null) udo.RouteMaintenanceOrders.U_TemplateMO = m.U_TemplateMO;
                UDFsToUdo(udo.RouteMaintenanceOrders, m);
                udo.RouteMaintenanceOrders.Add();
            });
            #endregion
            #endregion

            // The same udo instance that came in is returned, now holding the header values and
            // all rows added above.
            return udo;
        }
    }
}
