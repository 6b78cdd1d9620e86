/*
 * Converts a task business object (ITask, with its Checklists child rows) to and from the flat
 * model.Task type in both directions. ToModel copies the header fields and every filled checklist
 * row into a fresh model. Update, FillNew and FillNewExtended write a model back onto a udo,
 * assigning only fields whose model value is non-null. Update matches checklist rows by U_LineNum:
 * it deletes rows the model no longer lists, edits matched rows and appends rows whose line number
 * is 0. The two fill methods can clear existing rows, depending on WithDefauls, and then append
 * one row per model checklist. udo.Checklists acts as a cursor over the current row, so the order
 * of SetCurrentLine, Add and the field assignments decides which row gets written.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using model = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Task;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Task
{
    /// <summary>
    /// Specialises the base serializer for the task pair. The alias model keeps the model types
    /// apart from System.Threading.Tasks.Task, which is also imported.
    /// </summary>
    public class TaskSerializer : ProcessForceUdoBeanSerializer<model.Task, ITask>
    {
        /// <summary>
        /// Builds a new model from the udo. Enum fields are converted by casting between the API
        /// and model enum types, which maps by underlying numeric value, so the two enums must keep
        /// matching numbers for each member.
        /// </summary>
        public override model.Task ToModel(ITask udo)
        {
            model.Task model = new model.Task();
            model.Code = udo.Code;
            model.U_Description = udo.U_Description;
            model.U_Class = udo.U_Class;
            model.U_Trade = udo.U_Trade;
            model.U_EstimatedDuration = udo.U_EstimatedDuration;
            model.U_PeopleRequired = udo.U_PeopleRequired;
            // A nullable cast keeps the numeric value as is: a value with no named model member
            // passes through unchanged rather than failing.
            model.U_OutOfService = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_OutOfService);
            model.U_Language = udo.U_Language;
            model.U_PrintWithDocument = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_PrintWithDocument);
            model.U_Instructions = udo.U_Instructions;
            model.U_Remarks = udo.U_Remarks;

            // Runs after the scalar header fields and before the rows, so the header's UDFs are
            // copied onto the same model instance that is returned.
            UDFsToModel(udo, model);
            model.Checklists = new List<model.Checklist>();
            // Only rows for which IsRowFilled is true become model checklists. An empty
            // placeholder row at the end of the collection, for example, is skipped. ToList
            // collects the filtered rows before ForEach runs.
            udo.Checklists.Where((udoChecklists) =>
            {
                return (udoChecklists as IAdvancedUDOChildBean).IsRowFilled();
            })
            .ToList()
            .ForEach((udoChecklists) =>
            {
                model.Checklist i = new model.Checklist();
                // The row is added to the list first and filled afterwards. This works because the
                // list holds the same object that the following lines modify.
                model.Checklists.Add(i);

                i.U_CheckCode = udoChecklists.U_CheckCode;
                i.U_Sequence = udoChecklists.U_Sequence;
                i.U_CheckScope = udoChecklists.U_CheckScope;
                // U_Type and U_Done are cast to non-nullable enums, unlike the other enum fields
                // here, so the model always carries a value for them.
                i.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType)(udoChecklists.U_Type);
                i.U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChecklists.U_RequiredEntry);
                i.U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChecklists.U_Done);
                i.U_MeterType = udoChecklists.U_MeterType;
                i.U_Aspect = udoChecklists.U_Aspect;
                i.U_AspectDescription = udoChecklists.U_AspectDescription;
                i.U_PointType = udoChecklists.U_PointType;
                i.U_PointTypeDescription = udoChecklists.U_PointTypeDescription;
                i.U_Findings = udoChecklists.U_Findings;
                i.U_MICode = udoChecklists.U_MICode;
                i.U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChecklists.U_FollowUp);
                i.U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udoChecklists.U_SourceFollowUp);
                i.U_MemoFollowUp = udoChecklists.U_MemoFollowUp;
                i.U_Remarks = udoChecklists.U_Remarks;
                i.U_TemplateMainOrder = udoChecklists.U_TemplateMainOrder;
                i.U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoChecklists.U_MainOrderStatus);
                i.U_MainOrderPriority = udoChecklists.U_MainOrderPriority;
                i.U_UpdatedBy = udoChecklists.U_UpdatedBy;
                i.U_UpdateDate = udoChecklists.U_UpdateDate;

                // Carrying U_LineNum into the model is what lets Update later find this same row
                // again. A model row sent back with line number 0 is treated as new instead.
                i.U_LineNum = udoChecklists.U_LineNum;
                UDFsToModel(udoChecklists, i);
            });
            return model;
        }

        /// <summary>
        /// Partial update: any model field that is null or has no value leaves the udo's field as
        /// it was. A client therefore cannot clear a field to null through this method, only
        /// overwrite it.
        /// </summary>
        public override ITask Update(ITask udo, model.Task model)
        {
            // Code is assigned here as well when present, so a model with a different Code
            // rewrites the udo's Code.
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }

            if (model.U_Description != null)
            {
                udo.U_Description = model.U_Description;
            }

            if (model.U_Class != null)
            {
                udo.U_Class = model.U_Class;
            }

            if (model.U_Trade != null)
            {
                udo.U_Trade = model.U_Trade;
            }

            if (model.U_EstimatedDuration.HasValue)
            {
                udo.U_EstimatedDuration = model.U_EstimatedDuration.Value;
            }

            if (model.U_PeopleRequired.HasValue)
            {
                udo.U_PeopleRequired = model.U_PeopleRequired.Value;
            }

            if (model.U_OutOfService.HasValue)
            {
                udo.U_OutOfService = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_OutOfService.Value);
            }

            if (model.U_Language != null)
            {
                udo.U_Language = model.U_Language;
            }

            if (model.U_PrintWithDocument.HasValue)
            {
                udo.U_PrintWithDocument = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PrintWithDocument.Value);
            }

            if (model.U_Instructions != null)
            {
                udo.U_Instructions = model.U_Instructions;
            }

            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }

            UDFsToUdo(udo, model, true);
            // A null list becomes empty before the delete pass. With no model rows, the Any check
            // below is false for every child, so all existing checklist rows are deleted.
            if (model.Checklists == null)
            {
                model.Checklists = new List<model.Checklist>();
            }

            // IMasterBean.Childs exposes every child row as a list, so rows can be searched by
            // U_LineNum without moving the udo.Checklists cursor.
            List<IUDOChildBean> checklistsMasterBean = (udo.Checklists as IAdvancedUDOChildBean).IMasterBean.Childs;

            // A row is marked for deletion when no model checklist has its U_LineNum, or when the
            // row is not filled. Example: existing rows with line numbers 1, 2 and 3 and a model
            // listing 2 and 0 give rows 1 and 3 for deletion.
            checklistsMasterBean.Where((childBean) =>
            {
                return !model.Checklists.Any(checklists => (childBean as IChecklist).U_LineNum == checklists.U_LineNum)
                        || !(childBean as IAdvancedUDOChildBean).IsRowFilled();
            })
            .Select(childBean => (childBean as IAdvancedUDOChildBean).CurrentPosition)
            .OrderByDescending(i => i)
            .ToList()
            .ForEach(i => udo.Checklists.DelRowAtPos(i));


            model.Checklists.ForEach((checklists) =>
            {
                API.Documents.PlantMaintenance.Task.IChecklist existingChecklist = null;

                // Line number 0 marks a new row. The cursor moves to the last row, which is reused
                // if it is empty. Otherwise a row is added and the cursor moves onto it.
                // existingChecklist then refers to udo.Checklists, which now stands for that
                // current row.
                if (checklists.U_LineNum == 0)
                {
                    udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                    if ((udo.Checklists as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Checklists.Add();
                        udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                    }
                    existingChecklist = udo.Checklists;
                }
                else
                {
                    // A non-zero line number must match an existing child row. If none matches,
                    // NotFoundException is thrown with the number as text, and rows processed
                    // earlier in this loop keep the changes already made to them.
                    existingChecklist = checklistsMasterBean
                        .FirstOrDefault((childBean) => (childBean as IChecklist).U_LineNum == checklists.U_LineNum) as API.Documents.PlantMaintenance.Task.IChecklist;
                    if (existingChecklist == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task.IChecklist.U_LineNum", String.Format("{0}", checklists.U_LineNum));
                    }
                }

                // Only the fields listed below are written back to a row. Other row fields that
                // ToModel reads, such as U_Type, U_Done, U_Findings or U_LineNum, are not assigned
                // here.
                if (checklists.U_CheckCode != null)
                {
                    existingChecklist.U_CheckCode = checklists.U_CheckCode;
                }

                if (checklists.U_Sequence.HasValue)
                {
                    existingChecklist.U_Sequence = checklists.U_Sequence.Value;
                }

                if (checklists.U_CheckScope != null)
                {
                    existingChecklist.U_CheckScope = checklists.U_CheckScope;
                }

                if (checklists.U_RequiredEntry.HasValue)
                {
                    existingChecklist.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_RequiredEntry.Value);
                }

                if (checklists.U_MICode != null)
                {
                    existingChecklist.U_MICode = checklists.U_MICode;
                }

                if (checklists.U_FollowUp.HasValue)
                {
                    existingChecklist.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_FollowUp.Value);
                }

                if (checklists.U_SourceFollowUp.HasValue)
                {
                    existingChecklist.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(checklists.U_SourceFollowUp.Value);
                }

                if (checklists.U_MemoFollowUp != null)
                {
                    existingChecklist.U_MemoFollowUp = checklists.U_MemoFollowUp;
                }

                if (checklists.U_Remarks != null)
                {
                    existingChecklist.U_Remarks = checklists.U_Remarks;
                }

                if (checklists.U_TemplateMainOrder != null)
                {
                    existingChecklist.U_TemplateMainOrder = checklists.U_TemplateMainOrder;
                }

                if (checklists.U_MainOrderStatus.HasValue)
                {
                    existingChecklist.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(checklists.U_MainOrderStatus.Value);
                }

                if (checklists.U_MainOrderPriority != null)
                {
                    existingChecklist.U_MainOrderPriority = checklists.U_MainOrderPriority;
                }

                // UDFs are copied onto the row object chosen above, whether it is the matched
                // child or the current row behind the cursor.
                UDFsToUdo(existingChecklist, checklists, true);
            });
            return udo;
        }

        /// <summary>
        /// Fills a udo from a model. The header handling is the same as in Update, but there is no
        /// matching by line number: every model checklist is appended as a row, and each model
        /// row's U_LineNum is ignored.
        /// </summary>
        public override ITask FillNew(ITask udo, model.Task model)
        {
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }

            if (model.U_Description != null)
            {
                udo.U_Description = model.U_Description;
            }

            if (model.U_Class != null)
            {
                udo.U_Class = model.U_Class;
            }

            if (model.U_Trade != null)
            {
                udo.U_Trade = model.U_Trade;
            }

            if (model.U_EstimatedDuration.HasValue)
            {
                udo.U_EstimatedDuration = model.U_EstimatedDuration.Value;
            }

            if (model.U_PeopleRequired.HasValue)
            {
                udo.U_PeopleRequired = model.U_PeopleRequired.Value;
            }

            if (model.U_OutOfService.HasValue)
            {
                udo.U_OutOfService = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_OutOfService.Value);
            }

            if (model.U_Language != null)
            {
                udo.U_Language = model.U_Language;
            }

            if (model.U_PrintWithDocument.HasValue)
            {
                udo.U_PrintWithDocument = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PrintWithDocument.Value);
            }

            if (model.U_Instructions != null)
            {
                udo.U_Instructions = model.U_Instructions;
            }

            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }

            UDFsToUdo(udo, model, true);
            // As in Update, a null list is treated as empty. Here that means no rows are appended,
            // and existing rows go only if WithDefauls is false.
            if (model.Checklists == null)
            {
                model.Checklists = new List<model.Checklist>();
            }

            List<IUDOChildBean> checklistsMasterBean = (udo.Checklists as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must hold a value, because .Value on an empty nullable throws
            // InvalidOperationException. When it is false, every existing row is removed before
            // appending. When it is true, rows already on the udo stay and the model rows follow
            // them.
            if(!model.WithDefauls.Value)
            {
                // Every row position is deleted, highest first, for the same index-shifting reason
                // as the delete pass in Update.
                checklistsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                 .OrderByDescending(i => i)
                 .ToList()
                 .ForEach(i => udo.Checklists.DelRowAtPos(i));
            }

            // Each model checklist goes into the last row if that row is empty, or else into a
            // newly added row. Example: a udo with one empty row and two model checklists uses
            // that empty row for the first and calls Add once for the second.
            model.Checklists.ForEach((checklists) =>
            {
                udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                if ((udo.Checklists as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Checklists.Add();
                    udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                }
                // Writes go through udo.Checklists, which is the row selected just above. Moving
                // the cursor between the SetCurrentLine call and these assignments would send the
                // values to a different row.
                if (checklists.U_CheckCode != null)
                {
                    udo.Checklists.U_CheckCode = checklists.U_CheckCode;
                }

                if (checklists.U_Sequence.HasValue)
                {
                    udo.Checklists.U_Sequence = checklists.U_Sequence.Value;
                }

                if (checklists.U_CheckScope != null)
                {
                    udo.Checklists.U_CheckScope = checklists.U_CheckScope;
                }

                if (checklists.U_RequiredEntry.HasValue)
                {
                    udo.Checklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_RequiredEntry.Value);
                }

                if (checklists.U_MICode != null)
                {
                    udo.Checklists.U_MICode = checklists.U_MICode;
                }

                if (checklists.U_FollowUp.HasValue)
                {
                    udo.Checklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_FollowUp.Value);
                }

                if (checklists.U_SourceFollowUp.HasValue)
                {
                    udo.Checklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(checklists.U_SourceFollowUp.Value);
                }

                if (checklists.U_MemoFollowUp != null)
                {
                    udo.Checklists.U_MemoFollowUp = checklists.U_MemoFollowUp;
                }

                if (checklists.U_Remarks != null)
                {
                    udo.Checklists.U_Remarks = checklists.U_Remarks;
                }

                if (checklists.U_TemplateMainOrder != null)
                {
                    udo.Checklists.U_TemplateMainOrder = checklists.U_TemplateMainOrder;
                }

                if (checklists.U_MainOrderStatus.HasValue)
                {
                    udo.Checklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(checklists.U_MainOrderStatus.Value);
                }

                if (checklists.U_MainOrderPriority != null)
                {
                    udo.Checklists.U_MainOrderPriority = checklists.U_MainOrderPriority;
                }

                // UDFs are written to the current row after its fields, before the next iteration
                // moves the cursor.
                UDFsToUdo(udo.Checklists, checklists, true);
            });
            return udo;
        }

        /// <summary>
        /// Protected variant whose body follows FillNew statement for statement: the same header
        /// copy, the same WithDefauls clearing and the same append-per-model-row behaviour. A
        /// change to the row handling in one would need the same change in the other for the two to
        /// stay identical.
        /// </summary>
        protected override ITask FillNewExtended(ITask udo, model.Task model)
        {
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }

            if (model.U_Description != null)
            {
                udo.U_Description = model.U_Description;
            }

            if (model.U_Class != null)
            {
                udo.U_Class = model.U_Class;
            }

            if (model.U_Trade != null)
            {
                udo.U_Trade = model.U_Trade;
            }

            if (model.U_EstimatedDuration.HasValue)
            {
                udo.U_EstimatedDuration = model.U_EstimatedDuration.Value;
            }

            if (model.U_PeopleRequired.HasValue)
            {
                udo.U_PeopleRequired = model.U_PeopleRequired.Value;
            }

            if (model.U_OutOfService.HasValue)
            {
                udo.U_OutOfService = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_OutOfService.Value);
            }

            if (model.U_Language != null)
            {
                udo.U_Language = model.U_Language;
            }

            if (model.U_PrintWithDocument.HasValue)
            {
                udo.U_PrintWithDocument = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PrintWithDocument.Value);
            }

            if (model.U_Instructions != null)
            {
                udo.U_Instructions = model.U_Instructions;
            }

            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }

            UDFsToUdo(udo, model, true);
            if (model.Checklists == null)
            {
                model.Checklists = new List<model.Checklist>();
            }

            List<IUDOChildBean> checklistsMasterBean = (udo.Checklists as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same precondition as in FillNew: WithDefauls must have a value, and false clears
            // every existing row from the highest position down.
            if (!model.WithDefauls.Value)
            {
                checklistsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                 .OrderByDescending(i => i)
                 .ToList()
                 .ForEach(i => udo.Checklists.DelRowAtPos(i));
            }

            // Rows are appended in the order of model.Checklists, reusing an empty last row before
            // calling Add.
            model.Checklists.ForEach((checklists) =>
            {
                udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                if ((udo.Checklists as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Checklists.Add();
                    udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                }
                if (checklists.U_CheckCode != null)
                {
                    udo.Checklists.U_CheckCode = checklists.U_CheckCode;
                }

                if (checklists.U_Sequence.HasValue)
                {
                    udo.Checklists.U_Sequence = checklists.U_Sequence.Value;
                }

                if (checklists.U_CheckScope != null)
                {
                    udo.Checklists.U_CheckScope = checklists.U_CheckScope;
                }

                if (checklists.U_RequiredEntry.HasValue)
                {
                    udo.Checklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_RequiredEntry.Value);
                }

                if (checklists.U_MICode != null)
                {
                    udo.Checklists.U_MICode = checklists.U_MICode;
                }

                if (checklists.U_FollowUp.HasValue)
                {
                    udo.Checklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_FollowUp.Value);
                }

                if (checklists.U_SourceFollowUp.HasValue)
                {
                    udo.Checklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(checklists.U_SourceFollowUp.Value);
                }

                if (checklists.U_MemoFollowUp != null)
                {
                    udo.Checklists.U_MemoFollowUp = checklists.U_MemoFollowUp;
                }

                if (checklists.U_Remarks != null)
                {
                    udo.Checklists.U_Remarks = checklists.U_Remarks;
                }

                if (checklists.U_TemplateMainOrder != null)
                {
                    udo.Checklists.U_TemplateMainOrder = checklists.U_TemplateMainOrder;
                }

                if (checklists.U_MainOrderStatus.HasValue)
                {
                    udo.Checklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(checklists.U_MainOrderStatus.Value);
                }

                if (checklists.U_MainOrderPriority != null)
                {
                    udo.Checklists.U_MainOrderPriority = checklists.U_MainOrderPriority;
                }

                // The current row receives the UDFs of the model row just copied, matching the
                // order used in FillNew.
                UDFsToUdo(udo.Checklists, checklists, true);
            });
            return udo;
        }
    }
}
