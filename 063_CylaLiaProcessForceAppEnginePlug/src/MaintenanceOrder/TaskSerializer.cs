/*
 * Maps a maintenance order task row, together with the checklist rows linked to it, between the
 * ProcessForce document objects and the plugin's Task and Checklist models. Checklists are not
 * nested under the task in the document. They live in the parent order's Checklists collection and
 * belong to a task when their U_TaskLineNum equals the task's U_LineNum, so every method first
 * reaches the parent order through the child bean's Parent. ToModel reads in that direction.
 * Update, FillNew and FillNewExtended write the model back, copying only fields the model carries,
 * and then sync the task's checklist rows in the order's collection.
 */
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
    /// <summary>
    /// Enum fields cross between the model and API enum types by plain casts, which keep only the
    /// underlying number. Each pair of enums, such as the two YesNoType types, must therefore share
    /// numeric values for a round trip to keep its meaning.
    /// </summary>
    public class TaskSerializer : ProcessForceUdoChildBeanSerializer<Task, ITask>
    {
        public override Task ToModel(ITask udoChild)
        {
            // The checklists read below belong to the whole order, not to this task, so the parent
            // is needed to reach them.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;

            // Fields are copied as they are, nulls included; only U_Done changes type, by numeric
            // cast between the two YesNoType enums.
            var model = new Task
            {
                U_LineNum = udoChild.U_LineNum,
                U_Sequence = udoChild.U_Sequence,
                U_TaskCode = udoChild.U_TaskCode,
                U_TaskName = udoChild.U_TaskName,
                U_Trade = udoChild.U_Trade,
                U_EstimatedDuration = udoChild.U_EstimatedDuration,
                U_PeopleRequired = udoChild.U_PeopleRequired,
                U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Done),
            };

            // User-defined fields are copied after the fixed fields through the base class helper,
            // for the task row itself.
            UDFsToModel(udoChild, model);

            // The list is created even when no checklist matches, so callers always get an empty
            // list rather than null.
            model.Checklists = new System.Collections.Generic.List<Checklist>();
            // The filter scans every checklist of the order once per task, and ToList gathers the
            // matches before ForEach adds them to the model.
            udo.Checklists.Where(udoChecklists =>
                    udoChild.U_LineNum == udoChecklists.U_TaskLineNum
                    && (udoChecklists as IAdvancedUDOChildBean).IsRowFilled()
            ).ToList().ForEach(udoChecklists =>
            {
                // Copies one checklist row field by field; each enum-typed field is cast by value
                // into the matching model enum type.
                var snapshootModel = new Checklist
                {
                    U_LineNum = udoChecklists.U_LineNum,
                    U_Sequence = udoChecklists.U_Sequence,
                    U_CheckCode = udoChecklists.U_CheckCode,
                    U_CheckScope = udoChecklists.U_CheckScope,
                    U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType?)(udoChecklists.U_Type),
                    U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChecklists.U_RequiredEntry),
                    U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChecklists.U_Done),
                    U_MeterType = udoChecklists.U_MeterType,
                    U_ReadingDocNo = udoChecklists.U_ReadingDocNo,
                    U_InspectionDocNo = udoChecklists.U_InspectionDocNo,
                    U_AspectPointId = udoChecklists.U_AspectPointId,
                    U_AspectPointDescription = udoChecklists.U_AspectPointDescription,
                    U_MethodCode = udoChecklists.U_MethodCode,
                    U_Condition = udoChecklists.U_Condition,
                    U_EMReading = udoChecklists.U_EMReading,
                    U_MRStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MeterReadingStatus?)(udoChecklists.U_MRStatus),
                    U_InspectionValue = udoChecklists.U_InspectionValue,
                    U_InspStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.InspectionReadingStatus?)(udoChecklists.U_InspStatus),
                    U_Findings = udoChecklists.U_Findings,
                    U_MICode = udoChecklists.U_MICode,
                    U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChecklists.U_FollowUp),
                    U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udoChecklists.U_SourceFollowUp),
                    U_MemoFollowUp = udoChecklists.U_MemoFollowUp,
                    U_Remarks = udoChecklists.U_Remarks,
                    U_TemplateMO = udoChecklists.U_TemplateMO,
                    U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoChecklists.U_MainOrderStatus),
                    U_MainOrderPriority = udoChecklists.U_MainOrderPriority,
                    U_MainOrderDocument = udoChecklists.U_MainOrderDocument,
                    U_ConfidenceRating = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConfidenceRating?)(udoChecklists.U_ConfidenceRating),
                    U_Completed = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChecklists.U_Completed),

                };

                // UDFs
                UDFsToModel(udoChecklists, snapshootModel);

                // Models are appended in the order the rows appear in the order's collection.
                model.Checklists.Add(snapshootModel);
            });

            // The checklist line numbers set above are the keys Update matches against when this
            // model comes back.
            return model;
        }

        /// <summary>
        /// Applies a model to an existing task row as a partial update: a null string or an empty
        /// nullable leaves the stored value untouched, so no field can be cleared through this
        /// path. The task's own U_LineNum is never written. Checklists are then reconciled: this
        /// task's rows that are missing from the model or not filled are deleted, model checklists
        /// with a line number edit that row, and those at the default line number are appended.
        /// </summary>
        public override ITask Update(ITask udoChild, Task model)
        {
            // Checklist rows are deleted, added and edited through the parent order's collection,
            // not through the task.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;

            if (model.U_Sequence.HasValue)
            {
                udoChild.U_Sequence = model.U_Sequence.Value;
            }
            if (model.U_TaskCode != null)
            {
                udoChild.U_TaskCode = model.U_TaskCode;
            }
            if (model.U_TaskName != null)
            {
                udoChild.U_TaskName = model.U_TaskName;
            }
            if (model.U_Trade != null)
            {
                udoChild.U_Trade = model.U_Trade;
            }
            if (model.U_EstimatedDuration.HasValue)
            {
                udoChild.U_EstimatedDuration = model.U_EstimatedDuration.Value;
            }
            if (model.U_PeopleRequired.HasValue)
            {
                udoChild.U_PeopleRequired = model.U_PeopleRequired.Value;
            }
            // The model's YesNoType is cast to the API's YesNoType by its numeric value.
            if (model.U_Done.HasValue)
            {
                udoChild.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);
            }

            // UDFs
            UDFsToUdo(udoChild, model, true);

            // A null list is treated as empty, which makes the deletion step below remove every
            // checklist row of this task, since no model line number can match.
            if (model.Checklists is null)
            {
                model.Checklists = new System.Collections.Generic.List<Checklist>();
            }

            // Childs is read once and reused both by the deletion query and by the line-number
            // lookup further down.
            var checklistsMasterBean = (udo.Checklists as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row is deleted when it belongs to this task and either its U_LineNum matches no
            // model checklist or it is not filled. Positions are deleted from highest to lowest so
            // that one deletion cannot shift a position still waiting: with rows at 1, 4 and 6,
            // deleting 6, then 4, then 1 hits the right rows, while deleting 4 first would move 6
            // to 5. OrderByDescending also reads the whole source before yielding, so Childs is
            // fully read before the first delete.
            foreach (var i in checklistsMasterBean
                .Where(childBean => (childBean as IChecklist).U_TaskLineNum == udoChild.U_LineNum
                    && (!model.Checklists.Any(checklists => (childBean as IChecklist).U_LineNum == checklists.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                ).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i)
            )
            {
                // Each position is the CurrentPosition gathered in the query above.
                udo.Checklists.DelRowAtPos(i);
            }

            // Model checklists are applied in list order, one row each; a line number at its
            // default means a new row, and any other value must name an existing row.
            model.Checklists.ForEach(checklists =>
            {
                IChecklist udoChecklists = null;

                // A line number equal to its type's default marks the model checklist as new.
                if (checklists.U_LineNum == default)
                {
                    // Selects the last row and reuses it when it is empty, otherwise adds a row
                    // and selects that one. With Count 3 and row 2 empty, row 2 is written; with
                    // row 2 filled, Add makes Count 4 and row 3 is selected.
                    udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                    if ((udo.Checklists as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Checklists.Add();
                        udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                    }

                    // The field writes below go through the collection object itself, which the
                    // code relies on to target the row just selected.
                    udoChecklists = udo.Checklists;
                }
                else
                {
                    // The lookup searches all of the order's checklists, not only this task's, by
                    // checklist line number.
                    udoChecklists = checklistsMasterBean.FirstOrDefault(childBean => (childBean as IChecklist).U_LineNum == checklists.U_LineNum) as IChecklist;

                    if (udoChecklists is null)
                    {
                        // An unknown line number stops the whole update with NotFoundException;
                        // deletions and edits already made above stay on the document object.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IChecklist.U_LineNum", $"{checklists.U_LineNum}");
                    }
                }

                // The row is always linked to this task, so a checklist found by line number under
                // another task is moved under this one.
                udoChecklists.U_TaskLineNum = udoChild.U_LineNum;

                // From here each checklist field follows the same rule as the task fields: null or
                // empty model values leave the row's value as it is.
                if (checklists.U_Sequence.HasValue)
                {
                    udoChecklists.U_Sequence = checklists.U_Sequence.Value;
                }
                if (checklists.U_CheckCode != null)
                {
                    udoChecklists.U_CheckCode = checklists.U_CheckCode;
                }
                if (checklists.U_CheckScope != null)
                {
                    udoChecklists.U_CheckScope = checklists.U_CheckScope;
                }
                if (checklists.U_Type.HasValue)
                {
                    // Model enums are cast by numeric value into the API enum types here and in
                    // the other enum fields below.
                    udoChecklists.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(checklists.U_Type.Value);
                }
                if (checklists.U_RequiredEntry.HasValue)
                {
                    udoChecklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_RequiredEntry.Value);
                }
                if (checklists.U_Done.HasValue)
                {
                    udoChecklists.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_Done.Value);
                }
                if (checklists.U_MeterType != null)
                {
                    udoChecklists.U_MeterType = checklists.U_MeterType;
                }
                if (checklists.U_ReadingDocNo != null)
                {
                    udoChecklists.U_ReadingDocNo = checklists.U_ReadingDocNo;
                }
                if (checklists.U_InspectionDocNo != null)
                {
                    udoChecklists.U_InspectionDocNo = checklists.U_InspectionDocNo;
                }
                if (checklists.U_AspectPointId != null)
                {
                    udoChecklists.U_AspectPointId = checklists.U_AspectPointId;
                }
                if (checklists.U_AspectPointDescription != null)
                {
                    udoChecklists.U_AspectPointDescription = checklists.U_AspectPointDescription;
                }
                if (checklists.U_MethodCode != null)
                {
                    udoChecklists.U_MethodCode = checklists.U_MethodCode;
                }
                if (checklists.U_Condition != null)
                {
                    udoChecklists.U_Condition = checklists.U_Condition;
                }
                if (checklists.U_EMReading.HasValue)
                {
                    udoChecklists.U_EMReading = checklists.U_EMReading.Value;
                }
                if (checklists.U_MRStatus.HasValue)
                {
                    udoChecklists.U_MRStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MeterReadingStatus)(checklists.U_MRStatus.Value);
                }
                if (checklists.U_InspectionValue.HasValue)
                {
                    udoChecklists.U_InspectionValue = checklists.U_InspectionValue.Value;
                }
                if (checklists.U_InspStatus.HasValue)
                {
                    udoChecklists.U_InspStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.InspectionReadingStatus)(checklists.U_InspStatus.Value);
                }
                if (checklists.U_Findings != null)
                {
                    udoChecklists.U_Findings = checklists.U_Findings;
                }
                if (checklists.U_MICode != null)
                {
                    udoChecklists.U_MICode = checklists.U_MICode;
                }
                if (checklists.U_FollowUp.HasValue)
                {
                    udoChecklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_FollowUp.Value);
                }
                if (checklists.U_SourceFollowUp.HasValue)
                {
                    udoChecklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(checklists.U_SourceFollowUp.Value);
                }
                if (checklists.U_MemoFollowUp != null)
                {
                    udoChecklists.U_MemoFollowUp = checklists.U_MemoFollowUp;
                }
                if (checklists.U_Remarks != null)
                {
                    udoChecklists.U_Remarks = checklists.U_Remarks;
                }
                if (checklists.U_TemplateMO != null)
                {
                    udoChecklists.U_TemplateMO = checklists.U_TemplateMO;
                }
                if (checklists.U_MainOrderStatus.HasValue)
                {
                    udoChecklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(checklists.U_MainOrderStatus.Value);
                }
                if (checklists.U_MainOrderPriority != null)
                {
                    udoChecklists.U_MainOrderPriority = checklists.U_MainOrderPriority;
                }
                if (checklists.U_MainOrderDocument != null)
                {
                    udoChecklists.U_MainOrderDocument = checklists.U_MainOrderDocument;
                }
                if (checklists.U_ConfidenceRating.HasValue)
                {
                    udoChecklists.U_ConfidenceRating = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.ConfidenceRating)(checklists.U_ConfidenceRating.Value);
                }
                if (checklists.U_Completed.HasValue)
                {
                    udoChecklists.U_Completed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_Completed.Value);
                }

                // UDFs
                UDFsToUdo(udoChecklists, checklists, true);

            });

            // The same task object passed in is returned, now changed in place.
            return udoChild;
        }

        /// <summary>
        /// Fills a newly created task row from the model. Unlike Update, every model checklist
        /// becomes a new row whatever its line number, and no line number is written. When
        /// WithDefauls is false, checklist rows already tied to this task's line number are deleted
        /// first; when true they are kept and the model's checklists are added after them.
        /// </summary>
        public override ITask FillNew(ITask udoChild, Task model)
        {
            // Checklists are written through the parent order's collection, as in Update.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;

            if (model.U_Sequence.HasValue)
            {
                udoChild.U_Sequence = model.U_Sequence.Value;
            }
            if (model.U_TaskCode != null)
            {
                udoChild.U_TaskCode = model.U_TaskCode;
            }
            if (model.U_TaskName != null)
            {
                udoChild.U_TaskName = model.U_TaskName;
            }
            if (model.U_Trade != null)
            {
                udoChild.U_Trade = model.U_Trade;
            }
            if (model.U_EstimatedDuration.HasValue)
            {
                udoChild.U_EstimatedDuration = model.U_EstimatedDuration.Value;
            }
            if (model.U_PeopleRequired.HasValue)
            {
                udoChild.U_PeopleRequired = model.U_PeopleRequired.Value;
            }
            if (model.U_Done.HasValue)
            {
                // Cast by numeric value between the model and API YesNoType enums.
                udoChild.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);
            }

            // UDFs
            UDFsToUdo(udoChild, model, true);

            // With a null list no checklist rows are added, but the deletion step below can still
            // run.
            if (model.Checklists is null)
            {
                model.Checklists = new System.Collections.Generic.List<Checklist>();
            }

            var checklistsMasterBean = (udo.Checklists as IAdvancedUDOChildBean).IMasterBean.Childs;
            // .Value throws when WithDefauls has no value, so callers must set it before calling.
            if (!model.WithDefauls.Value)
            {
                // Deletes every row of this task, with no filled-row or line-number test, highest
                // position first so earlier positions stay valid while rows are removed.
                foreach (var i in checklistsMasterBean
                    .Where(childBean => (childBean as IChecklist).U_TaskLineNum == udoChild.U_LineNum)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i)
                )
                {
                    udo.Checklists.DelRowAtPos(i);
                }
            }

            // Every model checklist is appended; the model's U_LineNum is ignored here.
            model.Checklists.ForEach(checklists =>
            {
                // Same reuse-or-append of the last row as in Update: an empty last row is written,
                // a filled one gets a new row after it.
                udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                if ((udo.Checklists as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Checklists.Add();
                    udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                }

                // Task
                udo.Checklists.U_TaskLineNum = udoChild.U_LineNum;

                // Fields are written through udo.Checklists, relying on the row just selected;
                // null or empty model values are skipped.
                if (checklists.U_Sequence.HasValue)
                {
                    udo.Checklists.U_Sequence = checklists.U_Sequence.Value;
                }
                if (checklists.U_CheckCode != null)
                {
                    udo.Checklists.U_CheckCode = checklists.U_CheckCode;
                }
                if (checklists.U_CheckScope != null)
                {
                    udo.Checklists.U_CheckScope = checklists.U_CheckScope;
                }
                if (checklists.U_Type.HasValue)
                {
                    udo.Checklists.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(checklists.U_Type.Value);
                }
                if (checklists.U_RequiredEntry.HasValue)
                {
                    udo.Checklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_RequiredEntry.Value);
                }
                if (checklists.U_Done.HasValue)
                {
                    udo.Checklists.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_Done.Value);
                }
                if (checklists.U_MeterType != null)
                {
                    udo.Checklists.U_MeterType = checklists.U_MeterType;
                }
                if (checklists.U_ReadingDocNo != null)
                {
                    udo.Checklists.U_ReadingDocNo = checklists.U_ReadingDocNo;
                }
                if (checklists.U_InspectionDocNo != null)
                {
                    udo.Checklists.U_InspectionDocNo = checklists.U_InspectionDocNo;
                }
                if (checklists.U_AspectPointId != null)
                {
                    udo.Checklists.U_AspectPointId = checklists.U_AspectPointId;
                }
                if (checklists.U_AspectPointDescription != null)
                {
                    udo.Checklists.U_AspectPointDescription = checklists.U_AspectPointDescription;
                }
                if (checklists.U_MethodCode != null)
                {
                    udo.Checklists.U_MethodCode = checklists.U_MethodCode;
                }
                if (checklists.U_Condition != null)
                {
                    udo.Checklists.U_Condition = checklists.U_Condition;
                }
                if (checklists.U_EMReading.HasValue)
                {
                    udo.Checklists.U_EMReading = checklists.U_EMReading.Value;
                }
                if (checklists.U_MRStatus.HasValue)
                {
                    // Cast by numeric value into the API meter reading status enum.
                    udo.Checklists.U_MRStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MeterReadingStatus)(checklists.U_MRStatus.Value);
                }
                if (checklists.U_InspectionValue.HasValue)
                {
                    udo.Checklists.U_InspectionValue = checklists.U_InspectionValue.Value;
                }
                if (checklists.U_InspStatus.HasValue)
                {
                    udo.Checklists.U_InspStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.InspectionReadingStatus)(checklists.U_InspStatus.Value);
                }
                if (checklists.U_Findings != null)
                {
                    udo.Checklists.U_Findings = checklists.U_Findings;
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
                if (checklists.U_TemplateMO != null)
                {
                    udo.Checklists.U_TemplateMO = checklists.U_TemplateMO;
                }
                if (checklists.U_MainOrderStatus.HasValue)
                {
                    udo.Checklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(checklists.U_MainOrderStatus.Value);
                }
                if (checklists.U_MainOrderPriority != null)
                {
                    udo.Checklists.U_MainOrderPriority = checklists.U_MainOrderPriority;
                }
                if (checklists.U_MainOrderDocument != null)
                {
                    udo.Checklists.U_MainOrderDocument = checklists.U_MainOrderDocument;
                }
                if (checklists.U_ConfidenceRating.HasValue)
                {
                    udo.Checklists.U_ConfidenceRating = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.ConfidenceRating)(checklists.U_ConfidenceRating.Value);
                }
                if (checklists.U_Completed.HasValue)
                {
                    udo.Checklists.U_Completed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_Completed.Value);
                }

                // UDFs
                UDFsToUdo(udo.Checklists, checklists, true);
            });

            // The same task object passed in is returned, now filled.
            return udoChild;
        }

        /// <summary>
        /// Works like FillNew, but also writes U_LineNum on the task and on each new checklist row
        /// through the string indexer, so rows keep the model's line numbers instead of the default
        /// ones. Model checklists are still always appended as new rows, and the WithDefauls test
        /// decides whether existing rows of this task are deleted first.
        /// </summary>
        protected override ITask FillNewExtended(ITask udoChild, Task model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;

            // Written before anything reads udoChild.U_LineNum, so the deletion filter and each
            // U_TaskLineNum below see the model's value; this relies on the indexer and the
            // property naming the same field.
            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_Sequence.HasValue)
            {
                udoChild.U_Sequence = model.U_Sequence.Value;
            }
            if (model.U_TaskCode != null)
            {
                udoChild.U_TaskCode = model.U_TaskCode;
            }
            if (model.U_TaskName != null)
            {
                udoChild.U_TaskName = model.U_TaskName;
            }
            if (model.U_Trade != null)
            {
                udoChild.U_Trade = model.U_Trade;
            }
            if (model.U_EstimatedDuration.HasValue)
            {
                udoChild.U_EstimatedDuration = model.U_EstimatedDuration.Value;
            }
            if (model.U_PeopleRequired.HasValue)
            {
                udoChild.U_PeopleRequired = model.U_PeopleRequired.Value;
            }
            if (model.U_Done.HasValue)
            {
                udoChild.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);
            }

            // UDFs
            UDFsToUdo(udoChild, model, true);

            // A null list means no checklist rows are added.
            if (model.Checklists is null)
            {
                model.Checklists = new System.Collections.Generic.List<Checklist>();
            }

            var checklistsMasterBean = (udo.Checklists as IAdvancedUDOChildBean).IMasterBean.Childs;
            // .Value throws when WithDefauls has no value, so callers must set it; false deletes
            // the task's existing rows first.
            if (!model.WithDefauls.Value)
            {
                // Matches on the line number just written at the top, deleting from the highest
                // position down.
                foreach (var i in checklistsMasterBean
                    .Where(childBean => (childBean as IChecklist).U_TaskLineNum == udoChild.U_LineNum)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i)
                )
                {
                    udo.Checklists.DelRowAtPos(i);
                }
            }

            model.Checklists.ForEach(checklists =>
            {
                // Reuses an empty last row or appends one, as in FillNew.
                udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                if ((udo.Checklists as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Checklists.Add();
                    udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                }

                // Task
                udo.Checklists["U_LineNum"] = checklists.U_LineNum;
                // Links the row to the task line number written at the top of this method.
                udo.Checklists.U_TaskLineNum = udoChild.U_LineNum;

                if (checklists.U_Sequence.HasValue)
                {
                    udo.Checklists.U_Sequence = checklists.U_Sequence.Value;
                }
                if (checklists.U_CheckCode != null)
                {
                    udo.Checklists.U_CheckCode = checklists.U_CheckCode;
                }
                if (checklists.U_CheckScope != null)
                {
                    udo.Checklists.U_CheckScope = checklists.U_CheckScope;
                }
                if (checklists.U_Type.HasValue)
                {
                    // Cast by numeric value into the API checkpoint type enum.
                    udo.Checklists.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(checklists.U_Type.Value);
                }
                if (checklists.U_RequiredEntry.HasValue)
                {
                    udo.Checklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_RequiredEntry.Value);
                }
                if (checklists.U_Done.HasValue)
                {
                    udo.Checklists.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_Done.Value);
                }
                if (checklists.U_MeterType != null)
                {
                    udo.Checklists.U_MeterType = checklists.U_MeterType;
                }
                if (checklists.U_ReadingDocNo != null)
                {
                    udo.Checklists.U_ReadingDocNo = checklists.U_ReadingDocNo;
                }
                if (checklists.U_InspectionDocNo != null)
                {
                    udo.Checklists.U_InspectionDocNo = checklists.U_InspectionDocNo;
                }
                if (checklists.U_AspectPointId != null)
                {
                    udo.Checklists.U_AspectPointId = checklists.U_AspectPointId;
                }
                if (checklists.U_AspectPointDescription != null)
                {
                    udo.Checklists.U_AspectPointDescription = checklists.U_AspectPointDescription;
                }
                if (checklists.U_MethodCode != null)
                {
                    udo.Checklists.U_MethodCode = checklists.U_MethodCode;
                }
                if (checklists.U_Condition != null)
                {
                    udo.Checklists.U_Condition = checklists.U_Condition;
                }
                if (checklists.U_EMReading.HasValue)
                {
                    udo.Checklists.U_EMReading = checklists.U_EMReading.Value;
                }
                if (checklists.U_MRStatus.HasValue)
                {
                    udo.Checklists.U_MRStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MeterReadingStatus)(checklists.U_MRStatus.Value);
                }
                if (checklists.U_InspectionValue.HasValue)
                {
                    udo.Checklists.U_InspectionValue = checklists.U_InspectionValue.Value;
                }
                if (checklists.U_InspStatus.HasValue)
                {
                    udo.Checklists.U_InspStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.InspectionReadingStatus)(checklists.U_InspStatus.Value);
                }
                if (checklists.U_Findings != null)
                {
                    udo.Checklists.U_Findings = checklists.U_Findings;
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
                if (checklists.U_TemplateMO != null)
                {
                    udo.Checklists.U_TemplateMO = checklists.U_TemplateMO;
                }
                if (checklists.U_MainOrderStatus.HasValue)
                {
                    udo.Checklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(checklists.U_MainOrderStatus.Value);
                }
                if (checklists.U_MainOrderPriority != null)
                {
                    udo.Checklists.U_MainOrderPriority = checklists.U_MainOrderPriority;
                }
                if (checklists.U_MainOrderDocument != null)
                {
                    udo.Checklists.U_MainOrderDocument = checklists.U_MainOrderDocument;
                }
                if (checklists.U_ConfidenceRating.HasValue)
                {
                    udo.Checklists.U_ConfidenceRating = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.ConfidenceRating)(checklists.U_ConfidenceRating.Value);
                }
                if (checklists.U_Completed.HasValue)
                {
                    udo.Checklists.U_Completed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_Completed.Value);
                }

                // UDFs
                UDFsToUdo(udo.Checklists, checklists, true);
            });

            // The same task object passed in is returned, now filled.
            return udoChild;
        }
    }
}
