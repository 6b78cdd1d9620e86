/*
 * Copies a maintenance order model's child collections onto its UDO bean: tasks with their
 * checklists, then materials, tools, attachments and documents. Every collection follows one
 * pattern: point at the last bean row, add a new row only if that row is already filled, copy each
 * non-null source value, then copy the row's UDFs. When the model's WithDefauls flag is false,
 * existing bean rows are deleted before new ones are written. For checklists, only the rows tied
 * to the current task are deleted, so each checklist pass must run after its task row has been
 * positioned and filled.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    public partial class MaintenanceOrderSerializer : ProcessForceUdoBeanSerializer<Models.Models.MaintenanceOrder.MaintenanceOrder, IMaintenanceOrder>
    {
        /// <summary>
        /// data.Tasks is iterated directly and, unlike the other collections, is not replaced by an
        /// empty list when null. data.WithDefauls and each task's WithDefauls are read with .Value,
        /// so they must hold a value or an InvalidOperationException is thrown.
        /// </summary>
        public override void SerializeRelatedTo(Models.Models.MaintenanceOrder.MaintenanceOrder data, IMaintenanceOrder udo)
        {
            // Header-level UDFs go first, before any child row is touched; the child calls below
            // pass true as an extra argument, this one does not.
            UDFsToUdo(udo, data);
            // Existing task rows are never cleared here, whatever the WithDefauls flags say; each
            // model task is written into the last row or a new one.
            data.Tasks.ForEach(tasks =>
            {
                udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                if (udo.Tasks.IsRowFilled())
                {
                    udo.Tasks.Add();
                    udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                }
                // A value is written only when the model supplies one; a null leaves whatever the
                // bean row already holds, so a reused or new row keeps its existing value for that
                // field.
                if (tasks.U_Sequence.HasValue) { udo.Tasks.U_Sequence = tasks.U_Sequence.Value; }
                if (tasks.U_TaskCode != null) { udo.Tasks.U_TaskCode = tasks.U_TaskCode; }
                if (tasks.U_TaskName != null) { udo.Tasks.U_TaskName = tasks.U_TaskName; }
                if (tasks.U_Trade != null) { udo.Tasks.U_Trade = tasks.U_Trade; }
                if (tasks.U_EstimatedDuration.HasValue) { udo.Tasks.U_EstimatedDuration = tasks.U_EstimatedDuration.Value; }
                if (tasks.U_PeopleRequired.HasValue) { udo.Tasks.U_PeopleRequired = tasks.U_PeopleRequired.Value; }
                if (tasks.U_Done.HasValue) { udo.Tasks.U_Done = tasks.U_Done.Value; }
                // Row UDFs are copied after the typed fields, so the task row must still be
                // current here.
                UDFsToUdo(udo.Tasks, tasks, true);
                #region Checklists
                // Replaces a missing checklist list on the input model itself, so the caller's
                // object is changed.
                if (tasks.Checklists == null)
                    tasks.Checklists = new List<Checklist>();
                // The per-task flag, not the order-level one, decides whether this task's
                // checklists are cleared.
                if (!tasks.WithDefauls.Value)
                {
                    // List of row positions to delete
                    List<int> indexesToRemove = udo.Checklists.IMasterBean.Childs
                                                          .Where(childBean => (childBean as IChecklist).U_TaskLineNum == udo.Tasks.U_LineNum)
                                                          .Select(childBean => childBean.CurrentLine)
                                                          .OrderByDescending(i => i).ToList();

                    // Iterate through child beans and delete
                    foreach (int index in indexesToRemove)
                    {
                        udo.Checklists.DelRowAtPos(index);
                    }
                }
                // Runs even when the list is empty, in which case it only leaves the deletions
                // above in effect.
                tasks.Checklists.ForEach(checklists =>
                {
                    // Same reuse-or-append rule as for tasks, but on the shared checklist
                    // collection, so a new task's first checklist may land in an empty row left by
                    // an earlier step.
                    udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                    if (udo.Checklists.IsRowFilled())
                    {
                        udo.Checklists.Add();
                        udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                    }
                    // Links the row to the task currently selected in udo.Tasks; this depends on
                    // the task cursor not moving between the task pass above and this line.
                    udo.Checklists.U_TaskLineNum = udo.Tasks.U_LineNum;
                    if (checklists.U_Sequence.HasValue) { udo.Checklists.U_Sequence = checklists.U_Sequence.Value; }
                    if (checklists.U_CheckCode != null) { udo.Checklists.U_CheckCode = checklists.U_CheckCode; }
                    if (checklists.U_CheckScope != null) { udo.Checklists.U_CheckScope = checklists.U_CheckScope; }
                    if (checklists.U_Type.HasValue) { udo.Checklists.U_Type = checklists.U_Type.Value; }
                    if (checklists.U_RequiredEntry.HasValue) { udo.Checklists.U_RequiredEntry = checklists.U_RequiredEntry.Value; }
                    if (checklists.U_Done.HasValue) { udo.Checklists.U_Done = checklists.U_Done.Value; }
                    if (checklists.U_MeterType != null) { udo.Checklists.U_MeterType = checklists.U_MeterType; }
                    if (checklists.U_ReadingDocNo != null) { udo.Checklists.U_ReadingDocNo = checklists.U_ReadingDocNo; }
                    if (checklists.U_InspectionDocNo != null) { udo.Checklists.U_InspectionDocNo = checklists.U_InspectionDocNo; }
                    if (checklists.U_AspectPointId != null) { udo.Checklists.U_AspectPointId = checklists.U_AspectPointId; }
                    if (checklists.U_AspectPointDescription != null) { udo.Checklists.U_AspectPointDescription = checklists.U_AspectPointDescription; }
                    if (checklists.U_MethodCode != null) { udo.Checklists.U_MethodCode = checklists.U_MethodCode; }
                    if (checklists.U_Condition != null) { udo.Checklists.U_Condition = checklists.U_Condition; }
                    // Explicitly converted to double for the bean property; the same conversion is
                    // applied to the inspection value, quantities and hours below.
                    if (checklists.U_EMReading.HasValue) { udo.Checklists.U_EMReading = (double)checklists.U_EMReading.Value; }
                    if (checklists.U_MRStatus.HasValue) { udo.Checklists.U_MRStatus = checklists.U_MRStatus.Value; }
                    if (checklists.U_InspectionValue.HasValue) { udo.Checklists.U_InspectionValue = (double)checklists.U_InspectionValue.Value; }
                    if (checklists.U_InspStatus.HasValue) { udo.Checklists.U_InspStatus = checklists.U_InspStatus.Value; }
                    if (checklists.U_Findings != null) { udo.Checklists.U_Findings = checklists.U_Findings; }
                    if (checklists.U_MICode != null) { udo.Checklists.U_MICode = checklists.U_MICode; }
                    if (checklists.U_FollowUp.HasValue) { udo.Checklists.U_FollowUp = checklists.U_FollowUp.Value; }
                    if (checklists.U_SourceFollowUp.HasValue) { udo.Checklists.U_SourceFollowUp = checklists.U_SourceFollowUp.Value; }
                    if (checklists.U_MemoFollowUp != null) { udo.Checklists.U_MemoFollowUp = checklists.U_MemoFollowUp; }
                    if (checklists.U_Remarks != null) { udo.Checklists.U_Remarks = checklists.U_Remarks; }
                    if (checklists.U_TemplateMO != null) { udo.Checklists.U_TemplateMO = checklists.U_TemplateMO; }
                    if (checklists.U_MainOrderStatus.HasValue) { udo.Checklists.U_MainOrderStatus = checklists.U_MainOrderStatus.Value; }
                    if (checklists.U_MainOrderPriority != null) { udo.Checklists.U_MainOrderPriority = checklists.U_MainOrderPriority; }
                    if (checklists.U_MainOrderDocument != null) { udo.Checklists.U_MainOrderDocument = checklists.U_MainOrderDocument; }
                    if (checklists.U_ConfidenceRating.HasValue) { udo.Checklists.U_ConfidenceRating = checklists.U_ConfidenceRating.Value; }
                    if (checklists.U_Completed.HasValue) { udo.Checklists.U_Completed = checklists.U_Completed.Value; }
                    // Checklist UDFs are copied last, while the checklist row is still current.
                    UDFsToUdo(udo.Checklists, checklists, true);

                });
                #endregion
            });
            #region Materials
            // With a null list and WithDefauls false, the deletion below still removes every
            // existing material row and nothing is added back.
            if (data.Materials == null)
                data.Materials = new List<Material>();
            if (!data.WithDefauls.Value)
            {
                // No filter here: every existing material row is collected, highest position
                // first, so the bean is emptied before the model's rows are written.
                List<int> indexesToRemove = udo.Materials.IMasterBean.Childs
                                                          .Select(childBean => childBean.CurrentLine)
                                                          .OrderByDescending(i => i).ToList();

                // Iterate through child beans and delete
                foreach (int index in indexesToRemove)
                {
                    udo.Materials.DelRowAtPos(index);
                }
            }
            // Each model material fills the last empty row or a newly added one, in list order.
            data.Materials.ForEach(materials =>
            {
                udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                if (udo.Materials.IsRowFilled())
                {
                    udo.Materials.Add();
                    udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                }
                if (materials.U_ItemCode != null) { udo.Materials.U_ItemCode = materials.U_ItemCode; }
                if (materials.U_RevisionCode != null) { udo.Materials.U_RevisionCode = materials.U_RevisionCode; }
                if (materials.U_MICode != null) { udo.Materials.U_MICode = materials.U_MICode; }
                if (materials.U_EquipmentCard != null) { udo.Materials.U_EquipmentCard = materials.U_EquipmentCard; }
                // Quantity, hours and total hours are each converted to double; nulls leave the
                // bean's values in place.
                if (materials.U_Quantity.HasValue) { udo.Materials.U_Quantity = (double)materials.U_Quantity.Value; }
                if (materials.U_WhsCode != null) { udo.Materials.U_WhsCode = materials.U_WhsCode; }
                if (materials.U_IssueType != null) { udo.Materials.U_IssueType = materials.U_IssueType; }
                if (materials.U_Hours.HasValue) { udo.Materials.U_Hours = (double)materials.U_Hours.Value; }
                if (materials.U_TotalHours.HasValue) { udo.Materials.U_TotalHours = (double)materials.U_TotalHours.Value; }
                if (materials.U_Safety.HasValue) { udo.Materials.U_Safety = materials.U_Safety.Value; }
                if (materials.U_Locked.HasValue) { udo.Materials.U_Locked = materials.U_Locked.Value; }
                // Material row UDFs follow the typed fields while the row is still selected.
                UDFsToUdo(udo.Materials, materials, true);
            });
            #endregion
            #region Tools
            // Tools follow the same clear-then-write rule as materials, driven by the order-level
            // flag.
            if (data.Tools == null)
                data.Tools = new List<Tool>();
            if (!data.WithDefauls.Value)
            {
                // Collects every tool row position, highest first, so the deletions do not disturb
                // positions not yet processed.
                List<int> indexesToRemove = udo.Tools.IMasterBean.Childs
                                                          .Select(childBean => childBean.CurrentLine)
                                                          .OrderByDescending(i => i).ToList();

                // Iterate through child beans and delete
                foreach (int index in indexesToRemove)
                {
                    udo.Tools.DelRowAtPos(index);
                }
            }
            // Tools are written in list order into the trailing empty row or a new one.
            data.Tools.ForEach(tools =>
            {
                udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                if (udo.Tools.IsRowFilled())
                {
                    udo.Tools.Add();
                    udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                }
                if (tools.U_ItemCode != null) { udo.Tools.U_ItemCode = tools.U_ItemCode; }
                if (tools.U_RevisionCode != null) { udo.Tools.U_RevisionCode = tools.U_RevisionCode; }
                if (tools.U_MICode != null) { udo.Tools.U_MICode = tools.U_MICode; }
                if (tools.U_EquipmentCard != null) { udo.Tools.U_EquipmentCard = tools.U_EquipmentCard; }
                if (tools.U_Description != null) { udo.Tools.U_Description = tools.U_Description; }
                if (tools.U_Quantity.HasValue) { udo.Tools.U_Quantity = (double)tools.U_Quantity.Value; }
                if (tools.U_WhsCode != null) { udo.Tools.U_WhsCode = tools.U_WhsCode; }
                if (tools.U_IssueType != null) { udo.Tools.U_IssueType = tools.U_IssueType; }
                if (tools.U_Hours.HasValue) { udo.Tools.U_Hours = (double)tools.U_Hours.Value; }
                if (tools.U_TotalHours.HasValue) { udo.Tools.U_TotalHours = (double)tools.U_TotalHours.Value; }
                if (tools.U_MO != null) { udo.Tools.U_MO = tools.U_MO; }
                if (tools.U_Duration.HasValue) { udo.Tools.U_Duration = tools.U_Duration.Value; }
                if (tools.U_Safety.HasValue) { udo.Tools.U_Safety = tools.U_Safety.Value; }
                // Tool UDFs are copied after the typed fields, on the same row.
                UDFsToUdo(udo.Tools, tools, true);
            });
            #endregion
            #region Attachments
            // The model's Attachment type is named in full so it is the one used in the new list.
            if (data.Attachments == null)
                data.Attachments = new List<Models.Models.MaintenanceOrder.Attachment>();
            if (!data.WithDefauls.Value)
            {
                // All existing attachment rows are removed, from the highest position down, when
                // WithDefauls is false.
                List<int> indexesToRemove = udo.Attachments.IMasterBean.Childs
                                                          .Select(childBean => childBean.CurrentLine)
                                                          .OrderByDescending(i => i).ToList();

                // Iterate through child beans and delete
                foreach (int index in indexesToRemove)
                {
                    udo.Attachments.DelRowAtPos(index);
                }
            }
            // Each attachment reuses a trailing empty row or appends one before its fields are
            // set.
            data.Attachments.ForEach(attachments =>
            {
                udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                if (udo.Attachments.IsRowFilled())
                {
                    udo.Attachments.Add();
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                }
                if (attachments.U_FullPath != null) { udo.Attachments.U_FullPath = attachments.U_FullPath; }
                if (attachments.U_Path != null) { udo.Attachments.U_Path = attachments.U_Path; }
                if (attachments.U_FileName != null) { udo.Attachments.U_FileName = attachments.U_FileName; }
                // The attachment date is written only when the model provides one.
                if (attachments.U_AttDate.HasValue) { udo.Attachments.U_AttDate = attachments.U_AttDate.Value; }
                UDFsToUdo(udo.Attachments, attachments, true);
            });
            #endregion
            #region Documents
            // Documents follow the same null-to-empty and clear-then-write rules as the other
            // order-level collections.
            if (data.Documents == null)
                data.Documents = new List<Document>();
            if (!data.WithDefauls.Value)
            {
                // Collects every document row position in descending order for deletion.
                List<int> indexesToRemove = udo.Documents.IMasterBean.Childs
                                                          .Select(childBean => childBean.CurrentLine)
                                                          .OrderByDescending(i => i).ToList();

                // Iterate through child beans and delete
                foreach (int index in indexesToRemove)
                {
                    udo.Documents.DelRowAtPos(index);
                }
            }
            // A row is still positioned or added for each document even though no typed field
            // follows.
            data.Documents.ForEach(documents =>
            {
                udo.Documents.SetCurrentLine(udo.Documents.Count - 1);
                if (udo.Documents.IsRowFilled())
                {
                    udo.Documents.Add();
                    udo.Documents.SetCurrentLine(udo.Documents.Count - 1);
                }
                // Only UDFs are copied for documents; no typed field is set, so a document's data
                // reaches the bean solely through this call.
                UDFsToUdo(udo.Documents, documents, true);
            });
            #endregion
        }
    }
}
