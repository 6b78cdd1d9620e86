/*
 * Converts maintenance order template route task rows to and from the RouteTask model, along with
 * the route checklist rows that belong to each task. Checklist rows are not held under the task
 * bean. They sit in a separate child section of the parent template, and each one points to its
 * task by storing the task's U_LineNum in U_RouteTaskLineNum. ToModel reads a task and collects
 * its filled checklist rows. Update, FillNew and FillNewExtended write the task's non-null model
 * values, then delete and rewrite that task's rows in the parent's RouteChecklists section. Field
 * writes on that section go to its current row, so the writers move its cursor before assigning.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    /// <summary>
    /// Maps one IRouteTask child bean to a RouteTask model and back; the base class decides when
    /// Update, FillNew or FillNewExtended is called.
    /// </summary>
    public class RouteTaskSerializer : ProcessForceUdoChildBeanSerializer<RouteTask, IRouteTask>
    {
        /// <summary>
        /// Builds a model from the task bean and attaches the checklist rows from the parent
        /// template whose U_RouteTaskLineNum equals this task's U_LineNum.
        /// </summary>
        public override RouteTask ToModel(IRouteTask udoChild)
        {
            // Checklists are a sibling section of the template, so the parent document is needed
            // to reach them; the cast assumes the bean is an IAdvancedUDOChildBean whose parent is
            // an IMaintenanceOrderTemplate.
            var rowParent = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrderTemplate;
            var model = new RouteTask();
            model.U_LineNum = udoChild.U_LineNum;
            model.U_Sequence = udoChild.U_Sequence;
            model.U_TaskCode = udoChild.U_TaskCode;
            model.U_TaskName = udoChild.U_TaskName;
            model.U_Trade = udoChild.U_Trade;
            model.U_EstimatedDuration = udoChild.U_EstimatedDuration;
            model.U_PeopleRequired = udoChild.U_PeopleRequired;
            UDFsToModel(udoChild, model);
            // The list is always created, so a task with no linked checklists yields an empty list
            // rather than null.
            model.RouteChecklists = new System.Collections.Generic.List<RouteChecklist>();
            // Keeps only rows linked to this task that are filled, so an empty placeholder row in
            // the section never appears in the model; for a task with U_LineNum 3, rows linked to
            // 1 or 2 are skipped.
            rowParent.RouteChecklists.Where(udoRouteChecklists => udoChild.U_LineNum == udoRouteChecklists.U_RouteTaskLineNum && (udoRouteChecklists as IAdvancedUDOChildBean).IsRowFilled()).ToList()
                .ForEach(udoRouteChecklists =>
                {
                    var newModel = new RouteChecklist();
                    // The model is added before its fields are set; since it is a reference, the
                    // later assignments still show up in the list.
                    model.RouteChecklists.Add(newModel);
                    newModel.U_Sequence = udoRouteChecklists.U_Sequence;
                    newModel.U_CheckCode = udoRouteChecklists.U_CheckCode;
                    newModel.U_CheckScope = udoRouteChecklists.U_CheckScope;
                    // Enum-to-enum casts convert by underlying numeric value, so the API and model
                    // enums must keep matching numeric members.
                    newModel.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType)(udoRouteChecklists.U_Type);
                    // The model side is nullable here, while U_Type and U_Done above are cast to
                    // non-nullable model enums.
                    newModel.U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteChecklists.U_RequiredEntry);
                    newModel.U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoRouteChecklists.U_Done);
                    newModel.U_MeterType = udoRouteChecklists.U_MeterType;
                    newModel.U_Aspect = udoRouteChecklists.U_Aspect;
                    newModel.U_AspectDescription = udoRouteChecklists.U_AspectDescription;
                    newModel.U_PointType = udoRouteChecklists.U_PointType;
                    newModel.U_PointTypeDescription = udoRouteChecklists.U_PointTypeDescription;
                    newModel.U_Findings = udoRouteChecklists.U_Findings;
                    newModel.U_MICode = udoRouteChecklists.U_MICode;
                    newModel.U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRouteChecklists.U_FollowUp);
                    newModel.U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udoRouteChecklists.U_SourceFollowUp);
                    newModel.U_MemoFollowUp = udoRouteChecklists.U_MemoFollowUp;
                    newModel.U_Remarks = udoRouteChecklists.U_Remarks;
                    newModel.U_TemplateMO = udoRouteChecklists.U_TemplateMO;
                    newModel.U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoRouteChecklists.U_MainOrderStatus);
                    newModel.U_MainOrderPriority = udoRouteChecklists.U_MainOrderPriority;
                    // The row's own line number is copied so Update can later find this exact row
                    // again by U_LineNum.
                    newModel.U_LineNum = udoRouteChecklists.U_LineNum;
                    UDFsToModel(udoRouteChecklists, newModel);
                });

            return model;
        }

        /// <summary>
        /// Writes an edited model back onto an existing task, then brings this task's checklist
        /// rows in line with model.RouteChecklists: unlisted or empty rows are deleted, rows with
        /// U_LineNum 0 are appended, and the rest are edited in place.
        /// </summary>
        public override IRouteTask Update(IRouteTask udoChild, RouteTask model)
        {

            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrderTemplate;
            // Ties the task to the line number of whichever RouteTemplates row is current on the
            // parent when this runs.
            udoChild.U_TemplateLineNo = udo.RouteTemplates.U_LineNum;

            // Null model values mean "leave unchanged", so only supplied fields overwrite the
            // bean; the casts unwrap the nullable values after the null check.
            if (model.U_Sequence != null)
                udoChild.U_Sequence = (int)model.U_Sequence;
            if (model.U_TaskCode != null)
                udoChild.U_TaskCode = model.U_TaskCode;
            if (model.U_TaskName != null)
                udoChild.U_TaskName = model.U_TaskName;
            if (model.U_Trade != null)
                udoChild.U_Trade = model.U_Trade;
            if (model.U_EstimatedDuration != null)
                udoChild.U_EstimatedDuration = (System.TimeSpan)model.U_EstimatedDuration;
            if (model.U_PeopleRequired != null)
                udoChild.U_PeopleRequired = (int)model.U_PeopleRequired;

            // Runs after the standard fields so the task bean is complete before its checklists
            // are processed.
            UDFsToUdo(udoChild, model, true);

            // A null list is treated as empty, which makes the deletion step below remove every
            // checklist row linked to this task.
            if (model.RouteChecklists == null)
                model.RouteChecklists = new System.Collections.Generic.List<RouteChecklist>();
            // The master bean's Childs gives every row of the checklist section, so rows can be
            // matched by line number and position without moving the section's cursor.
            var routeChecklistsMasterBean = (udo.RouteChecklists as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Selects this task's rows that the model no longer lists, or that are empty, and
            // deletes them by position from highest to lowest; with positions 2 and 5, deleting 5
            // first keeps position 2 valid, while deleting 2 first would shift the other row to 4.
            routeChecklistsMasterBean.Where(childBean =>
                                        (childBean as IRouteChecklist).U_RouteTaskLineNum == udoChild.U_LineNum &&
                                        (!model.RouteChecklists.Any(routeChecklists => childBean.U_LineNum == routeChecklists.U_LineNum)
                                        || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                                    ).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList()
                                    .ForEach(i => udo.RouteChecklists.DelRowAtPos(i));
            // Each model checklist either creates a new row (U_LineNum 0) or edits the existing
            // row with that line number.
            model.RouteChecklists.ForEach(routeChecklists =>
            {
                IRouteChecklist udoRouteChecklists = null;
                // U_LineNum 0 marks a checklist not yet stored, so a row has to be provided for
                // it.
                if (routeChecklists.U_LineNum == 0)
                {
                    udo.RouteChecklists.SetCurrentLine(((IUDOChildBean)udo.RouteChecklists).Count - 1);
                    if ((udo.RouteChecklists as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RouteChecklists.Add();
                        udo.RouteChecklists.SetCurrentLine(((IUDOChildBean)udo.RouteChecklists).Count - 1);
                    }
                    // The section bean itself serves as the row, so the writes below go to
                    // whatever row is current.
                    udoRouteChecklists = udo.RouteChecklists;
                }
                else
                {
                    // Existing rows are looked up across the whole section by line number, so an
                    // id that belongs to another task is still found and is linked to this task by
                    // the next step.
                    udoRouteChecklists = routeChecklistsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == routeChecklists.U_LineNum) as IRouteChecklist;
                    if (udoRouteChecklists == null)
                    {
                        // An unknown line number stops the update with NotFoundException naming
                        // the field and value; rows already written in this loop stay changed.
                        throw new NotFoundException($"{typeof(IRouteChecklist).FullName}.{nameof(IRouteChecklist.U_LineNum)}", $"{routeChecklists.U_LineNum}");
                    }
                }
                // Setting the link on every row, existing ones included, is what makes ToModel and
                // the deletion filters treat the row as belonging to this task.
                udoRouteChecklists.U_RouteTaskLineNum = udoChild.U_LineNum;


                if (routeChecklists.U_Sequence != null)
                    udoRouteChecklists.U_Sequence = (int)routeChecklists.U_Sequence;
                if (routeChecklists.U_CheckCode != null)
                    udoRouteChecklists.U_CheckCode = routeChecklists.U_CheckCode;
                if (routeChecklists.U_CheckScope != null)
                    udoRouteChecklists.U_CheckScope = routeChecklists.U_CheckScope;
                // Each model enum is cast to its API counterpart by numeric value, so both enums
                // need the same numbers.
                if (routeChecklists.U_RequiredEntry != null)
                    udoRouteChecklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)routeChecklists.U_RequiredEntry;
                if (routeChecklists.U_MeterType != null)
                    udoRouteChecklists.U_MeterType = routeChecklists.U_MeterType;
                if (routeChecklists.U_Aspect != null)
                    udoRouteChecklists.U_Aspect = routeChecklists.U_Aspect;
                if (routeChecklists.U_PointType != null)
                    udoRouteChecklists.U_PointType = routeChecklists.U_PointType;
                if (routeChecklists.U_Findings != null)
                    udoRouteChecklists.U_Findings = routeChecklists.U_Findings;
                if (routeChecklists.U_MICode != null)
                    udoRouteChecklists.U_MICode = routeChecklists.U_MICode;
                if (routeChecklists.U_FollowUp != null)
                    udoRouteChecklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)routeChecklists.U_FollowUp;
                if (routeChecklists.U_SourceFollowUp != null)
                    udoRouteChecklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)routeChecklists.U_SourceFollowUp;
                if (routeChecklists.U_MemoFollowUp != null)
                    udoRouteChecklists.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                if (routeChecklists.U_Remarks != null)
                    udoRouteChecklists.U_Remarks = routeChecklists.U_Remarks;
                if (routeChecklists.U_TemplateMO != null)
                    udoRouteChecklists.U_TemplateMO = routeChecklists.U_TemplateMO;
                if (routeChecklists.U_MainOrderStatus != null)
                    udoRouteChecklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)routeChecklists.U_MainOrderStatus;
                if (routeChecklists.U_MainOrderPriority != null)
                    udoRouteChecklists.U_MainOrderPriority = routeChecklists.U_MainOrderPriority;

                // Done last so the standard fields are already set on the same row.
                UDFsToUdo(udoRouteChecklists, routeChecklists, true);
            });

            return udoChild;
        }

        /// <summary>
        /// Fills a newly added task and appends every model checklist as a new row; the row
        /// U_LineNum values in the model are not used for lookup here.
        /// </summary>
        public override IRouteTask FillNew(IRouteTask udoChild, RouteTask model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrderTemplate;
            // As in Update, the task is tied to the parent's current RouteTemplates line.
            udoChild.U_TemplateLineNo = udo.RouteTemplates.U_LineNum;
            if (model.U_Sequence != null)
                udoChild.U_Sequence = (int)model.U_Sequence;
            if (model.U_TaskCode != null)
                udoChild.U_TaskCode = model.U_TaskCode;
            if (model.U_TaskName != null)
                udoChild.U_TaskName = model.U_TaskName;
            if (model.U_Trade != null)
                udoChild.U_Trade = model.U_Trade;
            if (model.U_EstimatedDuration != null)
                udoChild.U_EstimatedDuration = (System.TimeSpan)model.U_EstimatedDuration;
            if (model.U_PeopleRequired != null)
                udoChild.U_PeopleRequired = (int)model.U_PeopleRequired;

            UDFsToUdo(udoChild, model, true);

            // A null list is replaced by an empty one, so the loop below does nothing.
            if (model.RouteChecklists == null)
                model.RouteChecklists = new System.Collections.Generic.List<RouteChecklist>();
            // Captured so the deletion step can read each row's position from the section's full
            // row list.
            var routeChecklistsMasterBean = (udo.RouteChecklists as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every existing checklist row linked to this task's line
            // number is deleted before appending, so the task ends up with only the model's rows;
            // when true, those rows are kept and the model's rows are added after them.
            if (!model.WithDefauls.Value)
            {
                // Unlike Update, this filter ignores the model and whether a row is filled;
                // deletion again runs from highest position down so the collected positions stay
                // valid.
                routeChecklistsMasterBean.Where(childBean =>
                                            (childBean as IRouteChecklist).U_RouteTaskLineNum == udoChild.U_LineNum
                                        ).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList()
                                       .ForEach(i => udo.RouteChecklists.DelRowAtPos(i));
            }
            // Every checklist takes the append path used for U_LineNum 0 in Update, whatever line
            // number the model holds.
            model.RouteChecklists.ForEach(routeChecklists =>
            {
                // Reuses an empty last row or adds a new one, the same rule as in Update, so
                // repeated calls do not leave blank rows between entries.
                udo.RouteChecklists.SetCurrentLine(((IUDOChildBean)udo.RouteChecklists).Count - 1);
                if ((udo.RouteChecklists as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RouteChecklists.Add();
                    udo.RouteChecklists.SetCurrentLine(((IUDOChildBean)udo.RouteChecklists).Count - 1);
                }
                // Links the new row to the task's current U_LineNum.
                udo.RouteChecklists.U_RouteTaskLineNum = udoChild.U_LineNum;
                if (routeChecklists.U_Sequence != null)
                    udo.RouteChecklists.U_Sequence = (int)routeChecklists.U_Sequence;
                if (routeChecklists.U_CheckCode != null)
                    udo.RouteChecklists.U_CheckCode = routeChecklists.U_CheckCode;
                if (routeChecklists.U_CheckScope != null)
                    udo.RouteChecklists.U_CheckScope = routeChecklists.U_CheckScope;
                if (routeChecklists.U_RequiredEntry != null)
                    udo.RouteChecklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)routeChecklists.U_RequiredEntry;
                if (routeChecklists.U_MeterType != null)
                    udo.RouteChecklists.U_MeterType = routeChecklists.U_MeterType;
                if (routeChecklists.U_Aspect != null)
                    udo.RouteChecklists.U_Aspect = routeChecklists.U_Aspect;
                if (routeChecklists.U_PointType != null)
                    udo.RouteChecklists.U_PointType = routeChecklists.U_PointType;
                if (routeChecklists.U_Findings != null)
                    udo.RouteChecklists.U_Findings = routeChecklists.U_Findings;
                if (routeChecklists.U_MICode != null)
                    udo.RouteChecklists.U_MICode = routeChecklists.U_MICode;
                if (routeChecklists.U_FollowUp != null)
                    udo.RouteChecklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)routeChecklists.U_FollowUp;
                if (routeChecklists.U_SourceFollowUp != null)
                    udo.RouteChecklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)routeChecklists.U_SourceFollowUp;
                if (routeChecklists.U_MemoFollowUp != null)
                    udo.RouteChecklists.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                if (routeChecklists.U_Remarks != null)
                    udo.RouteChecklists.U_Remarks = routeChecklists.U_Remarks;
                if (routeChecklists.U_TemplateMO != null)
                    udo.RouteChecklists.U_TemplateMO = routeChecklists.U_TemplateMO;
                if (routeChecklists.U_MainOrderStatus != null)
                    udo.RouteChecklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)routeChecklists.U_MainOrderStatus;
                if (routeChecklists.U_MainOrderPriority != null)
                    udo.RouteChecklists.U_MainOrderPriority = routeChecklists.U_MainOrderPriority;

                // Writes to the section's current row, the one positioned at the start of this
                // iteration.
                UDFsToUdo(udo.RouteChecklists, routeChecklists, true);
            });

            return udoChild;
        }
        /// <summary>
        /// Same as FillNew, except that the task's line number comes from the model instead of
        /// being left as it is on the new row.
        /// </summary>
        protected override IRouteTask FillNewExtended(IRouteTask udoChild, RouteTask model)
        {
            // The indexer writes model.U_LineNum into the task before anything else, so the
            // deletion filter and the U_RouteTaskLineNum links below read that line number.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrderTemplate;
            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;
            // Tied to the parent's current RouteTemplates line, as in the other writers.
            udoChild.U_TemplateLineNo = udo.RouteTemplates.U_LineNum;
            if (model.U_Sequence != null)
                udoChild.U_Sequence = (int)model.U_Sequence;
            if (model.U_TaskCode != null)
                udoChild.U_TaskCode = model.U_TaskCode;
            if (model.U_TaskName != null)
                udoChild.U_TaskName = model.U_TaskName;
            if (model.U_Trade != null)
                udoChild.U_Trade = model.U_Trade;
            if (model.U_EstimatedDuration != null)
                udoChild.U_EstimatedDuration = (System.TimeSpan)model.U_EstimatedDuration;
            if (model.U_PeopleRequired != null)
                udoChild.U_PeopleRequired = (int)model.U_PeopleRequired;

            UDFsToUdo(udoChild, model, true);

            if (model.RouteChecklists == null)
                model.RouteChecklists = new System.Collections.Generic.List<RouteChecklist>();
            var routeChecklistsMasterBean = (udo.RouteChecklists as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same WithDefauls rule as FillNew, but matched against the line number taken from the
            // model.
            if (!model.WithDefauls.Value)
            {
                routeChecklistsMasterBean.Where(childBean =>
                                           (childBean as IRouteChecklist).U_RouteTaskLineNum == udoChild.U_LineNum
                                       ).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList()
                                      .ForEach(i => udo.RouteChecklists.DelRowAtPos(i));
            }
            // Each model checklist is appended or placed in a reused empty last row, as in
            // FillNew.
            model.RouteChecklists.ForEach(routeChecklists =>
            {
                udo.RouteChecklists.SetCurrentLine(((IUDOChildBean)udo.RouteChecklists).Count - 1);
                if ((udo.RouteChecklists as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RouteChecklists.Add();
                    udo.RouteChecklists.SetCurrentLine(((IUDOChildBean)udo.RouteChecklists).Count - 1);
                }
                // Checklists point to the task by the line number supplied in the model.
                udo.RouteChecklists.U_RouteTaskLineNum = udoChild.U_LineNum;
                if (routeChecklists.U_Sequence != null)
                    udo.RouteChecklists.U_Sequence = (int)routeChecklists.U_Sequence;
                if (routeChecklists.U_CheckCode != null)
                    udo.RouteChecklists.U_CheckCode = routeChecklists.U_CheckCode;
                if (routeChecklists.U_CheckScope != null)
                    udo.RouteChecklists.U_CheckScope = routeChecklists.U_CheckScope;
                if (routeChecklists.U_RequiredEntry != null)
                    udo.RouteChecklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)routeChecklists.U_RequiredEntry;
                if (routeChecklists.U_MeterType != null)
                    udo.RouteChecklists.U_MeterType = routeChecklists.U_MeterType;
                if (routeChecklists.U_Aspect != null)
                    udo.RouteChecklists.U_Aspect = routeChecklists.U_Aspect;
                if (routeChecklists.U_PointType != null)
                    udo.RouteChecklists.U_PointType = routeChecklists.U_PointType;
                if (routeChecklists.U_Findings != null)
                    udo.RouteChecklists.U_Findings = routeChecklists.U_Findings;
                if (routeChecklists.U_MICode != null)
                    udo.RouteChecklists.U_MICode = routeChecklists.U_MICode;
                if (routeChecklists.U_FollowUp != null)
                    udo.RouteChecklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)routeChecklists.U_FollowUp;
                if (routeChecklists.U_SourceFollowUp != null)
                    udo.RouteChecklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)routeChecklists.U_SourceFollowUp;
                if (routeChecklists.U_MemoFollowUp != null)
                    udo.RouteChecklists.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                if (routeChecklists.U_Remarks != null)
                    udo.RouteChecklists.U_Remarks = routeChecklists.U_Remarks;
                if (routeChecklists.U_TemplateMO != null)
                    udo.RouteChecklists.U_TemplateMO = routeChecklists.U_TemplateMO;
                if (routeChecklists.U_MainOrderStatus != null)
                    udo.RouteChecklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)routeChecklists.U_MainOrderStatus;
                if (routeChecklists.U_MainOrderPriority != null)
                    udo.RouteChecklists.U_MainOrderPriority = routeChecklists.U_MainOrderPriority;

                // Writes to the current row, after its standard fields are set.
                UDFsToUdo(udo.RouteChecklists, routeChecklists, true);
            });

            // The same bean passed in is returned, now filled in.
            return udoChild;
        }
    }
}
