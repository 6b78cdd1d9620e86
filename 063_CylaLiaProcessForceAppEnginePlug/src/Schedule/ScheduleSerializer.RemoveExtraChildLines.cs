/*
 * Merges a schedule model's child lines into the matching child collections of the schedule UDO.
 * It covers serviced MIs, tasks, checklists, route templates and route tasks, and each collection
 * follows the same path. First, rows in the passed-in master bean list are dropped when no model
 * line has the same U_LineNum or when they are not filled. Then each model line is written either
 * to a new or reused trailing row (U_LineNum 0) or to the existing row with its line number, which
 * throws NotFoundException if no such row is left. Only non-null model values are copied, so unset
 * values keep what the row already holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    public partial class ScheduleSerializer : ProcessForceUdoBeanSerializer<Models.Models.Schedule.Schedule, ISchedule>
    {
        /// <summary>
        /// Each master bean list is changed in place, and the later lookups by line number search
        /// only what survives the pruning. The method returns false on every path that does not
        /// throw.
        /// </summary>
        protected override bool RemoveExtraChildLines(Models.Models.Schedule.Schedule model, ISchedule udo, List<IUDOChildBean> servicedMIsMasterBean, List<IUDOChildBean> tasksMasterBean, List<IUDOChildBean> checklistsMasterBean, List<IUDOChildBean> routeTemplatesMasterBean, List<IUDOChildBean> routeTasksMasterBean, List<IUDOChildBean> routeChecklistsMasterBean, List<IUDOChildBean> routeMaterialsMasterBean, List<IUDOChildBean> routeToolsMasterBean, List<IUDOChildBean> materialsMasterBean, List<IUDOChildBean> toolsMasterBean)
        {
            //ServicedMIs
            servicedMIsMasterBean.RemoveAll(childBean => !model.ServicedMIs.Any(servicedMIs => ((IServicedMI)childBean).U_LineNum == servicedMIs.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled());
            model.ServicedMIs.ForEach(servicedMIs =>
            {
                // Declared outside the branches because both the new-line path and the
                // existing-line path assign it, and the shared field copying below then writes
                // through it.
                IServicedMI servicedMIsUDO = null;
                // A line number of 0 marks a model line that does not exist in the document yet,
                // so it is placed on the last row instead of being looked up.
                if (servicedMIs.U_LineNum == 0)
                {
                    ((IUDOChildBean)udo.ServicedMIs).SetCurrentLine(((IUDOChildBean)udo.ServicedMIs).Count - 1);
                    // The cursor is moved to the last row first, so IsRowFilled checks that row. A
                    // filled last row gets a fresh row appended and selected. An unfilled one is
                    // reused, so an empty trailing row is not left behind beside a new one.
                    if (((IAdvancedUDOChildBean)udo.ServicedMIs).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.ServicedMIs).Add();
                        ((IUDOChildBean)udo.ServicedMIs).SetCurrentLine(((IUDOChildBean)udo.ServicedMIs).Count - 1);
                    }
                    // The child collection itself is used as the row to write to, so every
                    // assignment below lands on whatever line SetCurrentLine selected. The cursor
                    // move must therefore come before the copying.
                    servicedMIsUDO = udo.ServicedMIs;
                }
                else
                {
                    // Searches the pruned list rather than the UDO collection. A row that was
                    // removed for being unfilled cannot match, even if its line number is in the
                    // model.
                    servicedMIsUDO = servicedMIsMasterBean.FirstOrDefault(childBean => ((IServicedMI)childBean).U_LineNum == servicedMIs.U_LineNum) as IServicedMI;
                    if (servicedMIsUDO == null)
                    {
                        throw new NotFoundException(typeof(IServicedMI).FullName + ".U_LineNum", string.Format("{0}", servicedMIs.U_LineNum));
                    }
                }
                // Each field is copied only when the model value is non-null. A null in the model
                // means "leave the row unchanged", not "clear it", so callers can send partial
                // lines.
                if (servicedMIs.U_LineCode != null) servicedMIsUDO.U_LineCode = servicedMIs.U_LineCode;
                // Nullable values are unwrapped with .Value only after the null check, so the
                // unwrap cannot throw here.
                if (servicedMIs.U_PMType != null) servicedMIsUDO.U_PMType = servicedMIs.U_PMType.Value;
                if (servicedMIs.U_MICode != null) servicedMIsUDO.U_MICode = servicedMIs.U_MICode;
                if (servicedMIs.U_Description != null) servicedMIsUDO.U_Description = servicedMIs.U_Description;
                if (servicedMIs.U_MIClassCode != null) servicedMIsUDO.U_MIClassCode = servicedMIs.U_MIClassCode;
                if (servicedMIs.U_MICategoryCode != null) servicedMIsUDO.U_MICategoryCode = servicedMIs.U_MICategoryCode;
                if (servicedMIs.U_EMType != null) servicedMIsUDO.U_EMType = servicedMIs.U_EMType;
                if (servicedMIs.U_MeterUnit != null) servicedMIsUDO.U_MeterUnit = servicedMIs.U_MeterUnit;
                if (servicedMIs.U_MOTemplate != null) servicedMIsUDO.U_MOTemplate = servicedMIs.U_MOTemplate;
                if (servicedMIs.U_MOClassCode != null) servicedMIsUDO.U_MOClassCode = servicedMIs.U_MOClassCode;
                if (servicedMIs.U_MOCategoryCode != null) servicedMIsUDO.U_MOCategoryCode = servicedMIs.U_MOCategoryCode;
                if (servicedMIs.U_MOType != null) servicedMIsUDO.U_MOType = servicedMIs.U_MOType.Value;
                if (servicedMIs.U_MOStatus != null) servicedMIsUDO.U_MOStatus = servicedMIs.U_MOStatus.Value;
                if (servicedMIs.U_MOPriority != null) servicedMIsUDO.U_MOPriority = servicedMIs.U_MOPriority;
                // Numeric model values are converted to double on assignment. The cast runs after
                // the null check, so a missing value never reaches it.
                if (servicedMIs.U_MODuration != null) servicedMIsUDO.U_MODuration = (double)servicedMIs.U_MODuration;
                if (servicedMIs.U_HoursPerDay != null) servicedMIsUDO.U_HoursPerDay = (double)servicedMIs.U_HoursPerDay;
                if (servicedMIs.U_TimeBased != null) servicedMIsUDO.U_TimeBased = servicedMIs.U_TimeBased.Value;
                // Dates and times are separate fields. Setting a date does not touch its matching
                // time, and each one is copied only when it is present.
                if (servicedMIs.U_StartingDate != null) servicedMIsUDO.U_StartingDate = (DateTime)servicedMIs.U_StartingDate;
                if (servicedMIs.U_StartingTime != null) servicedMIsUDO.U_StartingTime = (DateTime)servicedMIs.U_StartingTime;
                if (servicedMIs.U_RequiredDate != null) servicedMIsUDO.U_RequiredDate = (DateTime)servicedMIs.U_RequiredDate;
                if (servicedMIs.U_RequiredTime != null) servicedMIsUDO.U_RequiredTime = (DateTime)servicedMIs.U_RequiredTime;
                if (servicedMIs.U_CurrentTriggerDate != null) servicedMIsUDO.U_CurrentTriggerDate = (DateTime)servicedMIs.U_CurrentTriggerDate;
                if (servicedMIs.U_CurrentTriggerTime != null) servicedMIsUDO.U_CurrentTriggerTime = (DateTime)servicedMIs.U_CurrentTriggerTime;
                if (servicedMIs.U_LastTriggerDate != null) servicedMIsUDO.U_LastTriggerDate = (DateTime)servicedMIs.U_LastTriggerDate;
                if (servicedMIs.U_LastTriggerTime != null) servicedMIsUDO.U_LastTriggerTime = (DateTime)servicedMIs.U_LastTriggerTime;
                if (servicedMIs.U_LastServiceEndDate != null) servicedMIsUDO.U_LastServiceEndDate = (DateTime)servicedMIs.U_LastServiceEndDate;
                if (servicedMIs.U_LastServiceEndTime != null) servicedMIsUDO.U_LastServiceEndTime = (DateTime)servicedMIs.U_LastServiceEndTime;
                if (servicedMIs.U_PerformEvery != null) servicedMIsUDO.U_PerformEvery = servicedMIs.U_PerformEvery.Value;
                if (servicedMIs.U_PerformEveryType != null) servicedMIsUDO.U_PerformEveryType = servicedMIs.U_PerformEveryType.Value;
                if (servicedMIs.U_FreqWarning != null) servicedMIsUDO.U_FreqWarning = servicedMIs.U_FreqWarning.Value;
                if (servicedMIs.U_FreqWarningType != null) servicedMIsUDO.U_FreqWarningType = servicedMIs.U_FreqWarningType.Value;
                if (servicedMIs.U_MeterBased != null) servicedMIsUDO.U_MeterBased = servicedMIs.U_MeterBased.Value;
                if (servicedMIs.U_Extluding != null) servicedMIsUDO.U_Extluding = servicedMIs.U_Extluding.Value;
                if (servicedMIs.U_TriggeredBy != null) servicedMIsUDO.U_TriggeredBy = servicedMIs.U_TriggeredBy.Value;
                if (servicedMIs.U_StartingValue != null) servicedMIsUDO.U_StartingValue = (double)servicedMIs.U_StartingValue;
                if (servicedMIs.U_RequiredMeterValue != null) servicedMIsUDO.U_RequiredMeterValue = (double)servicedMIs.U_RequiredMeterValue;
                if (servicedMIs.U_CurrentTriggerValue != null) servicedMIsUDO.U_CurrentTriggerValue = (double)servicedMIs.U_CurrentTriggerValue;
                if (servicedMIs.U_LastTriggerValue != null) servicedMIsUDO.U_LastTriggerValue = (double)servicedMIs.U_LastTriggerValue;
                if (servicedMIs.U_MeterReading != null) servicedMIsUDO.U_MeterReading = (double)servicedMIs.U_MeterReading;
                if (servicedMIs.U_LastServiceEndValue != null) servicedMIsUDO.U_LastServiceEndValue = (double)servicedMIs.U_LastServiceEndValue;
                if (servicedMIs.U_LastServiceEndMeterReading != null) servicedMIsUDO.U_LastServiceEndMeterReading = (double)servicedMIs.U_LastServiceEndMeterReading;
                if (servicedMIs.U_MeterInterval != null) servicedMIsUDO.U_MeterInterval = (double)servicedMIs.U_MeterInterval;
                if (servicedMIs.U_MeterWarning != null) servicedMIsUDO.U_MeterWarning = (double)servicedMIs.U_MeterWarning;
                if (servicedMIs.U_AssignedTo != null) servicedMIsUDO.U_AssignedTo = servicedMIs.U_AssignedTo;
                if (servicedMIs.U_LastMODocEntry != null) servicedMIsUDO.U_LastMODocEntry = servicedMIs.U_LastMODocEntry.Value;
                if (servicedMIs.U_DeactivatedDate != null) servicedMIsUDO.U_DeactivatedDate = (DateTime)servicedMIs.U_DeactivatedDate;
                if (servicedMIs.U_OutOfService != null) servicedMIsUDO.U_OutOfService = servicedMIs.U_OutOfService.Value;
                // Runs after the standard fields for the same row, with true as the third
                // argument. The same call with true follows the tasks, checklists and route
                // templates.
                UDFsToUdo(servicedMIsUDO, servicedMIs, true);
            });
            //Tasks
            tasksMasterBean.RemoveAll(childBean => !model.Tasks.Any(tasks => ((ITask)childBean).U_LineNum == tasks.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled());
            // Tasks repeat the serviced-MI pattern. tasksMasterBean has already been pruned to
            // rows whose line number appears in model.Tasks and which are filled.
            model.Tasks.ForEach(tasks =>
            {
                ITask tasksUDO = null;
                // As for serviced MIs, line number 0 selects the trailing row rather than a
                // lookup. Two new task lines in a row both go through this branch, and whether the
                // second one appends depends on IsRowFilled seeing the first as filled.
                if (tasks.U_LineNum == 0)
                {
                    ((IUDOChildBean)udo.Tasks).SetCurrentLine(((IUDOChildBean)udo.Tasks).Count - 1);
                    // Appending only when the last row is filled means the first new line after a
                    // load reuses an empty trailing row, if there is one.
                    if (((IAdvancedUDOChildBean)udo.Tasks).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.Tasks).Add();
                        ((IUDOChildBean)udo.Tasks).SetCurrentLine(((IUDOChildBean)udo.Tasks).Count - 1);
                    }
                    // Writes go through the Tasks collection's current line, as set just above.
                    tasksUDO = udo.Tasks;
                }
                else
                {
                    // The cast to ITask is needed because the list holds IUDOChildBean items. `as`
                    // yields null when no row matches, and the check below handles that.
                    tasksUDO = tasksMasterBean.FirstOrDefault(childBean => ((ITask)childBean).U_LineNum == tasks.U_LineNum) as ITask;
                    if (tasksUDO == null)
                    {
                        // Same error shape as for serviced MIs, naming ITask so the failing
                        // collection is clear from the field name.
                        throw new NotFoundException(typeof(ITask).FullName + ".U_LineNum", string.Format("{0}", tasks.U_LineNum));
                    }
                }
                // Only non-null task values overwrite the row. Duration and people required are
                // converted to double before assignment.
                if (tasks.U_TaskCode != null) tasksUDO.U_TaskCode = tasks.U_TaskCode;
                if (tasks.U_TaskName != null) tasksUDO.U_TaskName = tasks.U_TaskName;
                if (tasks.U_Trade != null) tasksUDO.U_Trade = tasks.U_Trade;
                if (tasks.U_EstimatedDuration != null) tasksUDO.U_EstimatedDuration = (double)tasks.U_EstimatedDuration;
                if (tasks.U_PeopleRequired != null) tasksUDO.U_PeopleRequired = (double)tasks.U_PeopleRequired;
                // Applied after the task fields, with the same true argument as for the serviced
                // MIs.
                UDFsToUdo(tasksUDO, tasks, true);
            });
            //Checklists
            checklistsMasterBean.RemoveAll(childBean => !model.Checklists.Any(checklists => ((IChecklist)childBean).U_LineNum == checklists.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled());
            // Checklists follow the same prune, add-or-find and copy sequence, against
            // udo.Checklists and checklistsMasterBean.
            model.Checklists.ForEach(checklists =>
            {
                IChecklist checklistsUDO = null;
                // A checklist line with number 0 is treated as new. Any other number must match a
                // surviving row in checklistsMasterBean, or the lookup below throws.
                if (checklists.U_LineNum == 0)
                {
                    ((IUDOChildBean)udo.Checklists).SetCurrentLine(((IUDOChildBean)udo.Checklists).Count - 1);
                    // Reuses an empty last checklist row, or appends one when the last row already
                    // holds data.
                    if (((IAdvancedUDOChildBean)udo.Checklists).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.Checklists).Add();
                        ((IUDOChildBean)udo.Checklists).SetCurrentLine(((IUDOChildBean)udo.Checklists).Count - 1);
                    }
                    checklistsUDO = udo.Checklists;
                }
                else
                {
                    // Looks up the surviving checklist row whose U_LineNum matches the model line.
                    checklistsUDO = checklistsMasterBean.FirstOrDefault(childBean => ((IChecklist)childBean).U_LineNum == checklists.U_LineNum) as IChecklist;
                    if (checklistsUDO == null)
                    {
                        throw new NotFoundException(typeof(IChecklist).FullName + ".U_LineNum", string.Format("{0}", checklists.U_LineNum));
                    }
                }
                // Values wrapped in Nullable are unwrapped with .Value. Reference-typed ones such
                // as strings are assigned directly, each only when non-null.
                if (checklists.U_TaskLineNum != null) checklistsUDO.U_TaskLineNum = checklists.U_TaskLineNum.Value;
                if (checklists.U_Sequence != null) checklistsUDO.U_Sequence = checklists.U_Sequence.Value;
                if (checklists.U_CheckCode != null) checklistsUDO.U_CheckCode = checklists.U_CheckCode;
                if (checklists.U_CheckScope != null) checklistsUDO.U_CheckScope = checklists.U_CheckScope;
                if (checklists.U_Type != null) checklistsUDO.U_Type = checklists.U_Type.Value;
                if (checklists.U_RequiredEntry != null) checklistsUDO.U_RequiredEntry = checklists.U_RequiredEntry.Value;
                if (checklists.U_Done != null) checklistsUDO.U_Done = checklists.U_Done.Value;
                if (checklists.U_MeterType != null) checklistsUDO.U_MeterType = checklists.U_MeterType;
                if (checklists.U_Findings != null) checklistsUDO.U_Findings = checklists.U_Findings;
                if (checklists.U_MICode != null) checklistsUDO.U_MICode = checklists.U_MICode;
                if (checklists.U_FollowUp != null) checklistsUDO.U_FollowUp = checklists.U_FollowUp.Value;
                if (checklists.U_SourceFollowUp != null) checklistsUDO.U_SourceFollowUp = checklists.U_SourceFollowUp.Value;
                if (checklists.U_MemoFollowUp != null) checklistsUDO.U_MemoFollowUp = checklists.U_MemoFollowUp;
                if (checklists.U_Remarks != null) checklistsUDO.U_Remarks = checklists.U_Remarks;
                // The checklist row's remaining fields are handed to UDFsToUdo once the standard
                // ones are set.
                UDFsToUdo(checklistsUDO, checklists, true);
            });
            //RouteTemplates
            routeTemplatesMasterBean.RemoveAll(childBean => !model.RouteTemplates.Any(routeTemplates => ((IRouteTemplate)childBean).U_LineNum == routeTemplates.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled());
            // Route templates use the same pattern, pruned against model.RouteTemplates by line
            // number and filled state.
            model.RouteTemplates.ForEach(routeTemplates =>
            {
                IRouteTemplate routeTemplatesUDO = null;
                // Line number 0 again means append or reuse the trailing route template row.
                if (routeTemplates.U_LineNum == 0)
                {
                    ((IUDOChildBean)udo.RouteTemplates).SetCurrentLine(((IUDOChildBean)udo.RouteTemplates).Count - 1);
                    if (((IAdvancedUDOChildBean)udo.RouteTemplates).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.RouteTemplates).Add();
                        ((IUDOChildBean)udo.RouteTemplates).SetCurrentLine(((IUDOChildBean)udo.RouteTemplates).Count - 1);
                    }
                    routeTemplatesUDO = udo.RouteTemplates;
                }
                else
                {
                    // Finds the existing route template row. It throws below when pruning removed
                    // it or it never existed.
                    routeTemplatesUDO = routeTemplatesMasterBean.FirstOrDefault(childBean => ((IRouteTemplate)childBean).U_LineNum == routeTemplates.U_LineNum) as IRouteTemplate;
                    if (routeTemplatesUDO == null)
                    {
                        throw new NotFoundException(typeof(IRouteTemplate).FullName + ".U_LineNum", string.Format("{0}", routeTemplates.U_LineNum));
                    }
                }
                // Sequence, flags and numeric values are unwrapped or converted only after their
                // null checks. Text values are copied as they are.
                if (routeTemplates.U_Sequence != null) routeTemplatesUDO.U_Sequence = routeTemplates.U_Sequence.Value;
                if (routeTemplates.U_TemplateCode != null) routeTemplatesUDO.U_TemplateCode = routeTemplates.U_TemplateCode;
                if (routeTemplates.U_JobScope != null) routeTemplatesUDO.U_JobScope = routeTemplates.U_JobScope;
                if (routeTemplates.U_MICode != null) routeTemplatesUDO.U_MICode = routeTemplates.U_MICode;
                if (routeTemplates.U_Description != null) routeTemplatesUDO.U_Description = routeTemplates.U_Description;
                if (routeTemplates.U_MIExclude != null) routeTemplatesUDO.U_MIExclude = routeTemplates.U_MIExclude.Value;
                if (routeTemplates.U_Dependent != null) routeTemplatesUDO.U_Dependent = routeTemplates.U_Dependent.Value;
                if (routeTemplates.U_HasAdvRelation != null) routeTemplatesUDO.U_HasAdvRelation = routeTemplates.U_HasAdvRelation.Value;
                if (routeTemplates.U_AdvRelationType != null) routeTemplatesUDO.U_AdvRelationType = routeTemplates.U_AdvRelationType;
                // Duration and hours per day are converted to double, the same way as the serviced
                // MI fields with these names.
                if (routeTemplates.U_Duration != null) routeTemplatesUDO.U_Duration = (double)routeTemplates.U_Duration;
                if (routeTemplates.U_HoursPerDay != null) routeTemplatesUDO.U_HoursPerDay = (double)routeTemplates.U_HoursPerDay;
                if (routeTemplates.U_MOPriority != null) routeTemplatesUDO.U_MOPriority = routeTemplates.U_MOPriority;
                if (routeTemplates.U_ParentMO != null) routeTemplatesUDO.U_ParentMO = routeTemplates.U_ParentMO;
                // The route template row gets the same trailing UDFsToUdo call with true as the
                // earlier collections.
                UDFsToUdo(routeTemplatesUDO, routeTemplates, true);
            });
            //RouteTasks
            routeTasksMasterBean.RemoveAll(childBean => !model.RouteTasks.Any(routeTasks => ((IRouteTask)childBean).U_LineNum == routeTasks.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled());
            // Route tasks use a foreach and follow the same add-or-update rules as the
            // collections above.
            foreach (var routeTasks in model.RouteTasks)
            {
                // A fresh variable per iteration, assigned on both branches before any field is
                // written.
                IRouteTask routeTasksUDO = null;
                // Same line-number-0 rule as above, applied to udo.RouteTasks.
                if (routeTasks.U_LineNum == 0)
                {
                    ((IUDOChildBean)udo.RouteTasks).SetCurrentLine(((IUDOChildBean)udo.RouteTasks).Count - 1);
                    // Checks the last route task row, and appends and selects a new row only if
                    // that one is filled.
                    if (((IAdvancedUDOChildBean)udo.RouteTasks).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.RouteTasks).Add();
                        ((IUDOChildBean)udo.RouteTasks).SetCurrentLine(((IUDOChildBean)udo.RouteTasks).Count - 1);
                    }
                    // The route task collection serves as the write target at its current line.
                    routeTasksUDO = udo.RouteTasks;
                }
                else
                {
                    // Searches the pruned routeTasksMasterBean. A missing match leaves null, which
                    // the next check turns into NotFoundException.
                    routeTasksUDO = routeTasksMasterBean.FirstOrDefault(childBean => ((IRouteTask)childBean).U_LineNum == routeTasks.U_LineNum) as IRouteTask;
                    if (routeTasksUDO == null)
                    {
                        throw new NotFoundException(typeof(IRouteTask).FullName + ".U_LineNum", string.Format("{0}", routeTasks.U_LineNum));
                    }
                }
                // Four standard route task fields are copied, each only when the model supplies a
                // value.
                if (routeTasks.U_TaskName != null) routeTasksUDO.U_TaskName = routeTasks.U_TaskName;
                if (routeTasks.U_Trade != null) routeTasksUDO.U_Trade = routeTasks.U_Trade;
                if (routeTasks.U_EstimatedDuration != null) routeTasksUDO.U_EstimatedDuration = (double)routeTasks.U_EstimatedDuration;
                if (routeTasks.U_PeopleRequired != null) routeTasksUDO.U_PeopleRequired = (double)routeTasks.U_PeopleRequired;
                // Called with only the row and the model line, unlike the calls with true for the
                // other collections.
                UDFsToUdo(routeTasksUDO, routeTasks);
            }
            // The result does not depend on how many lines were added or updated.
            return false;
        }
    }
}
