/*
 * Copies a maintenance order template model onto the UDO document bean, turning the model's nested
 * line lists into row additions, updates and deletions on the UDO's child collections. For each
 * collection it first drops UDO rows that the model no longer lists or that are empty. It then
 * walks the model rows: line number 0 means a new row, which reuses a trailing empty row when
 * there is one, and any other number must match an existing row or NotFoundException is thrown.
 * Route templates carry their own route tasks (with checklists), route materials and route tools,
 * linked to the parent by its line number. Top-level tasks (with checklists), materials and tools
 * follow the same pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
using MaintenanceOrderTemplateModel = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    public partial class MaintenanceOrderTemplateSerializer : ProcessForceUdoBeanSerializer<MaintenanceOrderTemplateModel, IMaintenanceOrderTemplate>
    {
        /// <summary>
        /// Data flows from model into udo here: udo's rows are created, changed and deleted, while
        /// model is only read, except that null nested lists on model rows are replaced with empty
        /// lists. Route templates and everything under them are processed before the top-level
        /// tasks, materials and tools, and each parent row is written before its children because
        /// the children copy the parent's U_LineNum.
        /// </summary>
        public override void UdoToModel(MaintenanceOrderTemplateModel model, IMaintenanceOrderTemplate udo)
        {
            // A row survives only if its U_LineNum appears among the model's route templates and
            // the row is filled. Example: UDO rows 1, 2 and 3 against model rows 1 and 3 leaves
            // rows 1 and 3, which are then updated in place. An unfilled row is removed even if
            // its line number is listed.
            udo.RouteTemplates.Childs.RemoveAll(childBean => !model.RouteTemplates.Any(routeTemplates => ((IRouteTemplate)childBean as IRouteTemplate).U_LineNum == routeTemplates.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());

            // Child list of the master bean, searched by U_LineNum to find existing route template
            // rows for the update branch below.
            var routeTemplatesMasterBean = (udo.RouteTemplates as IAdvancedUDOChildBean).IMasterBean.Childs;

            model.RouteTemplates.ForEach(routeTemplates =>
            {
                IRouteTemplate routeTemplatesItem = null;

                // U_LineNum 0 marks a row that does not exist in the UDO yet. Any other value is
                // treated as a reference to an existing row.
                if (routeTemplates.U_LineNum == 0)
                {
                    // The cursor moves to the last row, and a new row is added only if that row
                    // already holds data. Example: Count 1 with an empty row reuses position 0;
                    // Count 1 with a filled row adds a row, making Count 2, and moves to position
                    // 1.
                    udo.RouteTemplates.SetCurrentLine(udo.RouteTemplates.Count - 1);
                    if ((udo.RouteTemplates as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RouteTemplates.Add();
                        udo.RouteTemplates.SetCurrentLine(udo.RouteTemplates.Count - 1);
                    }
                    // The collection bean itself stands for its current line, so the field writes
                    // below go to the row just selected.
                    routeTemplatesItem = udo.RouteTemplates;
                }
                else
                {
                    // Looks up the existing row by U_LineNum among the master bean's children. The
                    // row found is written to directly, not through the collection's current line.
                    routeTemplatesItem = routeTemplatesMasterBean.FirstOrDefault(childBean => ((IRouteTemplate)childBean as IRouteTemplate).U_LineNum == routeTemplates.U_LineNum) as IRouteTemplate;
                    if (routeTemplatesItem == null)
                    {
                        // A nonzero line number with no matching row stops the whole mapping. The
                        // exception carries the field path and the missing number as text, and
                        // rows already changed stay changed on udo.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate.U_LineNum", $"{routeTemplates.U_LineNum}");
                    }
                }

                // Each field is written only when the model value is non-null, so null means
                // "leave as is" for existing rows and "keep the default" for new ones. The casts
                // unwrap the nullable model values into the UDO's types.
                if (routeTemplates.U_Sequence != null) { routeTemplatesItem.U_Sequence = (int)routeTemplates.U_Sequence; }
                if (routeTemplates.U_TemplateCode != null) { routeTemplatesItem.U_TemplateCode = routeTemplates.U_TemplateCode; }
                if (routeTemplates.U_JobScope != null) { routeTemplatesItem.U_JobScope = routeTemplates.U_JobScope; }
                if (routeTemplates.U_MOType != null) { routeTemplatesItem.U_MOType = (Enums.MaintenanceOrderType)routeTemplates.U_MOType; }
                if (routeTemplates.U_MICode != null) { routeTemplatesItem.U_MICode = routeTemplates.U_MICode; }
                if (routeTemplates.U_MIExclude != null) { routeTemplatesItem.U_MIExclude = (Enums.YesNoType)routeTemplates.U_MIExclude; }
                if (routeTemplates.U_Dependent != null) { routeTemplatesItem.U_Dependent = (Enums.YesNoType)routeTemplates.U_Dependent; }
                if (routeTemplates.U_Duration != null) { routeTemplatesItem.U_Duration = (TimeSpan)routeTemplates.U_Duration; }
                if (routeTemplates.U_HoursPerDay != null) { routeTemplatesItem.U_HoursPerDay = (TimeSpan)routeTemplates.U_HoursPerDay; }
                if (routeTemplates.U_MOPriority != null) { routeTemplatesItem.U_MOPriority = routeTemplates.U_MOPriority; }
                if (routeTemplates.U_ParentMO != null) { routeTemplatesItem.U_ParentMO = routeTemplates.U_ParentMO; }
                // Runs after the standard fields on the same row object, so user-defined fields
                // land on the same line.
                UDFsToUdo(routeTemplatesItem, routeTemplates, true);

                // A null RouteTasks list is treated as empty, so the cleanup below removes every
                // filled route task row linked to this template.
                if (routeTemplates.RouteTasks == null) { routeTemplates.RouteTasks = new List<RouteTask>(); }

                // Setting currentline for UDF's - is escential
                var routeTasksMasterBean = (udo.RouteTasks as IAdvancedUDOChildBean).IMasterBean.Childs;

                // Selects route task rows belonging to this template (U_TemplateLineNo equal to
                // its U_LineNum) that are either missing from the model's task list or unfilled,
                // and takes their LineNum positions. Rows of other templates are untouched.
                foreach(var index in
                    routeTasksMasterBean.Where(childBean => ((IRouteTask)childBean as IRouteTask).U_TemplateLineNo == routeTemplatesItem.U_LineNum
                        && (!routeTemplates.RouteTasks.Any(routeTasks => ((IRouteTask)childBean as IRouteTask).U_LineNum == routeTasks.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                    .Select(childBean => ((IRouteTask)childBean as IRouteTask).LineNum)
                    .OrderByDescending(lineNum => lineNum))
                {
                    // Positions are deleted highest first, so removing one row cannot shift the
                    // position of a lower row still waiting to be deleted. Example: positions 2
                    // and 5 are removed as 5 then 2.
                    udo.RouteTasks.DelRowAtPos(index);
                }

                // Same new-or-existing pattern as the route templates, applied to this template's
                // route tasks.
                routeTemplates.RouteTasks.ForEach(routeTasks =>
                {
                    IRouteTask routeTasksItem = null;

                    // New task rows follow the same reuse-or-add rule on the RouteTasks
                    // collection.
                    if (routeTasks.U_LineNum == 0)
                    {
                        udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                        if ((udo.RouteTasks as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RouteTasks.Add();
                            udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                        }
                        routeTasksItem = udo.RouteTasks;
                    }
                    else
                    {
                        // The lookup searches all route task rows by U_LineNum, not only those of
                        // the current template. The link assignment below then ties the row found
                        // to this template.
                        routeTasksItem = routeTasksMasterBean.FirstOrDefault(childBean => ((IRouteTask)childBean as IRouteTask).U_LineNum == routeTasks.U_LineNum) as IRouteTask;
                        if (routeTasksItem == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask.U_LineNum", $"{routeTasks.U_LineNum}");
                        }
                    }

                    // The link to the parent template is written unconditionally, unlike the
                    // null-guarded fields, so every task processed here ends up under the current
                    // template's U_LineNum.
                    routeTasksItem.U_TemplateLineNo = routeTemplatesItem.U_LineNum;
                    if (routeTasks.U_Sequence != null) { routeTasksItem.U_Sequence = (int)routeTasks.U_Sequence; }
                    if (routeTasks.U_TaskCode != null) { routeTasksItem.U_TaskCode = routeTasks.U_TaskCode; }
                    if (routeTasks.U_TaskName != null) { routeTasksItem.U_TaskName = routeTasks.U_TaskName; }
                    if (routeTasks.U_Trade != null) { routeTasksItem.U_Trade = routeTasks.U_Trade; }
                    if (routeTasks.U_EstimatedDuration != null) { routeTasksItem.U_EstimatedDuration = (TimeSpan)routeTasks.U_EstimatedDuration; }
                    if (routeTasks.U_PeopleRequired != null) { routeTasksItem.U_PeopleRequired = (int)routeTasks.U_PeopleRequired; }
                    UDFsToUdo(routeTasksItem, routeTasks, true);

                    // A null checklist list is treated as empty, which clears this task's filled
                    // checklist rows in the deletion loop below.
                    if (routeTasks.RouteChecklists == null) { routeTasks.RouteChecklists = new List<RouteChecklist>(); }

                    // Setting currentline for UDF's - is escential
                    var routeChecklistsMasterBean = (udo.RouteChecklists as IAdvancedUDOChildBean).IMasterBean.Childs;

                    // Checklist rows linked to this task through U_TaskLineNum are deleted when
                    // the model no longer lists them or they are unfilled. Deletion goes from the
                    // highest position down, as for the tasks.
                    foreach (var index in
                        routeChecklistsMasterBean.Where(childBean => ((IRouteChecklist)childBean as IRouteChecklist).U_TaskLineNum == routeTasksItem.U_LineNum
                            && (!routeTasks.RouteChecklists.Any(routeChecklists => ((IRouteChecklist)childBean as IRouteChecklist).U_LineNum == routeChecklists.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                        .Select(childBean => ((IRouteChecklist)childBean as IRouteChecklist).LineNum)
                        .OrderByDescending(lineNum => lineNum))
                    {
                        udo.RouteChecklists.DelRowAtPos(index);
                    }

                    routeTasks.RouteChecklists.ForEach(routeChecklists =>
                    {
                        IRouteChecklist routeChecklistsItem = null;

                        // New checklist rows reuse a trailing empty row or append one, matching
                        // the parent levels.
                        if (routeChecklists.U_LineNum == 0)
                        {
                            udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                            if ((udo.RouteChecklists as IAdvancedUDOChildBean).IsRowFilled())
                            {
                                udo.RouteChecklists.Add();
                                udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                            }
                            routeChecklistsItem = udo.RouteChecklists;
                        }
                        else
                        {
                            // The search covers every route checklist row, whatever task it
                            // belongs to.
                            routeChecklistsItem = routeChecklistsMasterBean.FirstOrDefault(childBean => ((IRouteChecklist)childBean as IRouteChecklist).U_LineNum == routeChecklists.U_LineNum) as IRouteChecklist;
                            if (routeChecklistsItem == null)
                            {
                                throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist.U_LineNum", $"{routeChecklists.U_LineNum}");
                            }
                        }

                        // Re-links the checklist to the task just written, using the task row's
                        // U_LineNum.
                        routeChecklistsItem.U_TaskLineNum = routeTasksItem.U_LineNum;
                        // From here the fields copy only when non-null, with enum-typed values
                        // cast to the API enums YesNoType, SourceFollowUpType and
                        // MaintenanceOrderStatus.
                        if (routeChecklists.U_Sequence != null) { routeChecklistsItem.U_Sequence = (int)routeChecklists.U_Sequence; }
                        if (routeChecklists.U_CheckCode != null) { routeChecklistsItem.U_CheckCode = routeChecklists.U_CheckCode; }
                        if (routeChecklists.U_CheckScope != null) { routeChecklistsItem.U_CheckScope = routeChecklists.U_CheckScope; }
                        if (routeChecklists.U_RequiredEntry != null) { routeChecklistsItem.U_RequiredEntry = (Enums.YesNoType)routeChecklists.U_RequiredEntry; }
                        if (routeChecklists.U_MeterType != null) { routeChecklistsItem.U_MeterType = routeChecklists.U_MeterType; }
                        if (routeChecklists.U_Aspect != null) { routeChecklistsItem.U_Aspect = routeChecklists.U_Aspect; }
                        if (routeChecklists.U_PointType != null) { routeChecklistsItem.U_PointType = routeChecklists.U_PointType; }
                        if (routeChecklists.U_Findings != null) { routeChecklistsItem.U_Findings = routeChecklists.U_Findings; }
                        if (routeChecklists.U_MICode != null) { routeChecklistsItem.U_MICode = routeChecklists.U_MICode; }
                        if (routeChecklists.U_FollowUp != null) { routeChecklistsItem.U_FollowUp = (Enums.YesNoType)routeChecklists.U_FollowUp; }
                        if (routeChecklists.U_SourceFollowUp != null) { routeChecklistsItem.U_SourceFollowUp = (Enums.SourceFollowUpType)routeChecklists.U_SourceFollowUp; }
                        if (routeChecklists.U_MemoFollowUp != null) { routeChecklistsItem.U_MemoFollowUp = routeChecklists.U_MemoFollowUp; }
                        if (routeChecklists.U_Remarks != null) { routeChecklistsItem.U_Remarks = routeChecklists.U_Remarks; }
                        if (routeChecklists.U_TemplateMO != null) { routeChecklistsItem.U_TemplateMO = routeChecklists.U_TemplateMO; }
                        if (routeChecklists.U_MainOrderStatus != null) { routeChecklistsItem.U_MainOrderStatus = (Enums.MaintenanceOrderStatus)routeChecklists.U_MainOrderStatus; }
                        if (routeChecklists.U_MainOrderPriority != null) { routeChecklistsItem.U_MainOrderPriority = routeChecklists.U_MainOrderPriority; }
                        // User-defined fields are copied last, onto the same checklist row object.
                        UDFsToUdo(routeChecklistsItem, routeChecklists, true);
                    });
                });

                // Route materials are handled after the route tasks of the same template, with a
                // null list treated as empty.
                if (routeTemplates.RouteMaterials == null) { routeTemplates.RouteMaterials = new List<RouteMaterial>(); }

                // Setting currentline for UDF's - is escential
                var routeMaterialsMasterBean = (udo.RouteMaterials as IAdvancedUDOChildBean).IMasterBean.Childs;

                // Removes this template's route material rows, matched by U_TemplateLineNo, that
                // are absent from the model or unfilled, highest position first.
                foreach (var index in
                    routeMaterialsMasterBean.Where(childBean => ((IRouteMaterial)childBean as IRouteMaterial).U_TemplateLineNo == routeTemplatesItem.U_LineNum
                        && (!routeTemplates.RouteMaterials.Any(routeMaterials => ((IRouteMaterial)childBean as IRouteMaterial).U_LineNum == routeMaterials.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                    .Select(childBean => ((IRouteMaterial)childBean as IRouteMaterial).LineNum)
                    .OrderByDescending(lineNum => lineNum))
                {
                    udo.RouteMaterials.DelRowAtPos(index);
                }

                routeTemplates.RouteMaterials.ForEach(routeMaterials =>
                {
                    IRouteMaterial routeMaterialsItem = null;

                    // A zero line number creates or reuses a row. Otherwise the row must already
                    // exist among the route material children.
                    if (routeMaterials.U_LineNum == 0)
                    {
                        udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                        if ((udo.RouteMaterials as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RouteMaterials.Add();
                            udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                        }
                        routeMaterialsItem = udo.RouteMaterials;
                    }
                    else
                    {
                        routeMaterialsItem = routeMaterialsMasterBean.FirstOrDefault(childBean => ((IRouteMaterial)childBean as IRouteMaterial).U_LineNum == routeMaterials.U_LineNum) as IRouteMaterial;
                        if (routeMaterialsItem == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteMaterial.U_LineNum", $"{routeMaterials.U_LineNum}");
                        }
                    }

                    // The parent link is set before the null-guarded fields, so a material moved
                    // from another template is reassigned here.
                    routeMaterialsItem.U_TemplateLineNo = routeTemplatesItem.U_LineNum;
                    if (routeMaterials.U_ItemCode != null) { routeMaterialsItem.U_ItemCode = routeMaterials.U_ItemCode; }
                    if (routeMaterials.U_ItemName != null) { routeMaterialsItem.U_ItemName = routeMaterials.U_ItemName; }
                    // The quantity is unwrapped to double only when supplied. A missing value
                    // keeps the row's current quantity.
                    if (routeMaterials.U_Quantity != null) { routeMaterialsItem.U_Quantity = (double)routeMaterials.U_Quantity; }
                    if (routeMaterials.U_InventoryUOM != null) { routeMaterialsItem.U_InventoryUOM = routeMaterials.U_InventoryUOM; }
                    UDFsToUdo(routeMaterialsItem, routeMaterials, true);
                });

                // Route tools are the last child collection of a template, again treating a null
                // list as empty.
                if (routeTemplates.RouteTools == null) { routeTemplates.RouteTools = new List<RouteTool>(); }

                // Setting currentline for UDF's - is escential
                var routeToolsMasterBean = (udo.RouteTools as IAdvancedUDOChildBean).IMasterBean.Childs;

                // Rows deleted are this template's tool rows that the model omits or that are
                // unfilled, taken in descending position order.
                foreach (var index in
                    routeToolsMasterBean.Where(childBean => ((IRouteTool)childBean as IRouteTool).U_TemplateLineNo == routeTemplatesItem.U_LineNum
                        && (!routeTemplates.RouteTools.Any(routeTools => ((IRouteTool)childBean as IRouteTool).U_LineNum == routeTools.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                    .Select(childBean => ((IRouteTool)childBean as IRouteTool).LineNum)
                    .OrderByDescending(lineNum => lineNum))
                {
                    udo.RouteTools.DelRowAtPos(index);
                }

                routeTemplates.RouteTools.ForEach(routeTools =>
                {
                    IRouteTool routeToolsItem = null;

                    // Same new-row rule: reuse the last row if it is empty, otherwise add one and
                    // move the cursor to it.
                    if (routeTools.U_LineNum == 0)
                    {
                        udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                        if ((udo.RouteTools as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RouteTools.Add();
                            udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                        }
                        routeToolsItem = udo.RouteTools;
                    }
                    else
                    {
                        routeToolsItem = routeToolsMasterBean.FirstOrDefault(childBean => ((IRouteTool)childBean as IRouteTool).U_LineNum == routeTools.U_LineNum) as IRouteTool;
                        if (routeToolsItem == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTool.U_LineNum", $"{routeTools.U_LineNum}");
                        }
                    }

                    // Ties the tool to the current template by its U_LineNum before copying the
                    // optional fields.
                    routeToolsItem.U_TemplateLineNo = routeTemplatesItem.U_LineNum;
                    if (routeTools.U_ToolCode != null) { routeToolsItem.U_ToolCode = routeTools.U_ToolCode; }
                    if (routeTools.U_Stock != null) { routeToolsItem.U_Stock = routeTools.U_Stock; }
                    UDFsToUdo(routeToolsItem, routeTools, true);
                });
            });

            // Top-level tasks get the same pruning as route templates: rows whose U_LineNum is not
            // in model.Tasks, or that are unfilled, are removed from the child list.
            udo.Tasks.Childs.RemoveAll(childBean => !model.Tasks.Any(tasks => ((ITask)childBean as ITask).U_LineNum == tasks.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());

            model.Tasks.ForEach(tasks =>
            {
                // The master child list is read inside the loop, so each task's lookup happens
                // after any rows added for earlier tasks.
                var tasksMasterBean = (udo.Tasks as IAdvancedUDOChildBean).IMasterBean.Childs;
                ITask tasksItem = null;

                // U_LineNum 0 adds or reuses a trailing row. Any other value must match an
                // existing task row.
                if (tasks.U_LineNum == 0)
                {
                    udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                    if ((udo.Tasks as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Tasks.Add();
                        udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                    }
                    tasksItem = udo.Tasks;
                }
                else
                {
                    tasksItem = tasksMasterBean.FirstOrDefault(childBean => ((ITask)childBean as ITask).U_LineNum == tasks.U_LineNum) as ITask;
                    if (tasksItem == null)
                    {
                        // Raised when a nonzero task line number has no matching row.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITask.U_LineNum", $"{tasks.U_LineNum}");
                    }
                }

                if (tasks.U_Sequence != null) { tasksItem.U_Sequence = (int)tasks.U_Sequence; }
                if (tasks.U_TaskCode != null) { tasksItem.U_TaskCode = tasks.U_TaskCode; }
                if (tasks.U_TaskName != null) { tasksItem.U_TaskName = tasks.U_TaskName; }
                if (tasks.U_Trade != null) { tasksItem.U_Trade = tasks.U_Trade; }
                if (tasks.U_EstimatedDuration != null) { tasksItem.U_EstimatedDuration = (TimeSpan)tasks.U_EstimatedDuration; }
                if (tasks.U_PeopleRequired != null) { tasksItem.U_PeopleRequired = (int)tasks.U_PeopleRequired; }
                // Top-level tasks also copy U_TaskProgress, a field the route task mapping above
                // does not set.
                if (tasks.U_TaskProgress != null) { tasksItem.U_TaskProgress = (double)tasks.U_TaskProgress; }
                UDFsToUdo(tasksItem, tasks, true);

                // A null checklist list counts as empty, so all filled checklist rows for this
                // task are deleted.
                if (tasks.Checklists == null) { tasks.Checklists = new List<Checklist>(); }

                // Setting currentline for UDF's - is escential
                var checklistsMasterBean = (udo.Checklists as IAdvancedUDOChildBean).IMasterBean.Childs;

                // Picks checklist rows whose U_TaskLineNum equals this task's U_LineNum and that
                // are unlisted in the model or unfilled, then deletes them from the highest
                // position down.
                foreach (var index in
                    checklistsMasterBean.Where(childBean => ((IChecklist)childBean as IChecklist).U_TaskLineNum == tasksItem.U_LineNum
                        && (!tasks.Checklists.Any(checklists => ((IChecklist)childBean as IChecklist).U_LineNum == checklists.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                    .Select(childBean => ((IChecklist)childBean as IChecklist).LineNum)
                    .OrderByDescending(lineNum => lineNum))
                {
                    udo.Checklists.DelRowAtPos(index);
                }

                tasks.Checklists.ForEach(checklists =>
                {
                    IChecklist checklistsItem = null;

                    // New checklist rows reuse an empty last row or append one and move the cursor
                    // there.
                    if (checklists.U_LineNum == 0)
                    {
                        udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                        if ((udo.Checklists as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.Checklists.Add();
                            udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                        }
                        checklistsItem = udo.Checklists;
                    }
                    else
                    {
                        // Existing checklists are found by U_LineNum across all checklist rows,
                        // whatever task they belong to.
                        checklistsItem = checklistsMasterBean.FirstOrDefault(childBean => ((IChecklist)childBean as IChecklist).U_LineNum == checklists.U_LineNum) as IChecklist;
                        if (checklistsItem == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist.U_LineNum", $"{checklists.U_LineNum}");
                        }
                    }

                    // The task link is always overwritten with the current task's line number.
                    checklistsItem.U_TaskLineNum = tasksItem.U_LineNum;
                    if (checklists.U_Sequence != null) { checklistsItem.U_Sequence = (int)checklists.U_Sequence; }
                    if (checklists.U_CheckCode != null) { checklistsItem.U_CheckCode = checklists.U_CheckCode; }
                    if (checklists.U_CheckScope != null) { checklistsItem.U_CheckScope = checklists.U_CheckScope; }
                    if (checklists.U_RequiredEntry != null) { checklistsItem.U_RequiredEntry = (Enums.YesNoType)checklists.U_RequiredEntry; }
                    if (checklists.U_MeterType != null) { checklistsItem.U_MeterType = checklists.U_MeterType; }
                    if (checklists.U_Aspect != null) { checklistsItem.U_Aspect = checklists.U_Aspect; }
                    if (checklists.U_PointType != null) { checklistsItem.U_PointType = checklists.U_PointType; }
                    if (checklists.U_Findings != null) { checklistsItem.U_Findings = checklists.U_Findings; }
                    if (checklists.U_MICode != null) { checklistsItem.U_MICode = checklists.U_MICode; }
                    if (checklists.U_FollowUp != null) { checklistsItem.U_FollowUp = (Enums.YesNoType)checklists.U_FollowUp; }
                    if (checklists.U_SourceFollowUp != null) { checklistsItem.U_SourceFollowUp = (Enums.SourceFollowUpType)checklists.U_SourceFollowUp; }
                    if (checklists.U_MemoFollowUp != null) { checklistsItem.U_MemoFollowUp = checklists.U_MemoFollowUp; }
                    if (checklists.U_Remarks != null) { checklistsItem.U_Remarks = checklists.U_Remarks; }
                    if (checklists.U_TemplateMO != null) { checklistsItem.U_TemplateMO = checklists.U_TemplateMO; }
                    if (checklists.U_MainOrderStatus != null) { checklistsItem.U_MainOrderStatus = (Enums.MaintenanceOrderStatus)checklists.U_MainOrderStatus; }
                    if (checklists.U_MainOrderPriority != null) { checklistsItem.U_MainOrderPriority = checklists.U_MainOrderPriority; }
                    UDFsToUdo(checklistsItem, checklists, true);
                });
            });

            // Prunes material rows missing from model.Materials or unfilled, in the same way as
            // the tasks.
            udo.Materials.Childs.RemoveAll(childBean => !model.Materials.Any(materials => ((IMaterial)childBean as IMaterial).U_LineNum == materials.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());

            model.Materials.ForEach(materials =>
            {
                var materialsMasterBean = (udo.Materials as IAdvancedUDOChildBean).IMasterBean.Childs;
                IMaterial materialsItem = null;

                // A new material row is written through the collection's current line. An existing
                // one is found by U_LineNum or the mapping throws.
                if (materials.U_LineNum == 0)
                {
                    udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                    if ((udo.Materials as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Materials.Add();
                        udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                    }
                    materialsItem = udo.Materials;
                }
                else
                {
                    materialsItem = materialsMasterBean.FirstOrDefault(childBean => ((IMaterial)childBean as IMaterial).U_LineNum == materials.U_LineNum) as IMaterial;
                    if (materialsItem == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaterial.U_LineNum", $"{materials.U_LineNum}");
                    }
                }

                if (materials.U_ItemCode != null) { materialsItem.U_ItemCode = materials.U_ItemCode; }
                if (materials.U_ItemName != null) { materialsItem.U_ItemName = materials.U_ItemName; }
                // Quantity is copied only when present, as a double.
                if (materials.U_Quantity != null) { materialsItem.U_Quantity = (double)materials.U_Quantity; }
                if (materials.U_InventoryUOM != null) { materialsItem.U_InventoryUOM = materials.U_InventoryUOM; }
                UDFsToUdo(materialsItem, materials, true);
            });

            // Prunes tool rows that the model no longer lists or that are empty.
            udo.Tools.Childs.RemoveAll(childBean => !model.Tools.Any(tools => ((ITool)childBean as ITool).U_LineNum == tools.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());

            model.Tools.ForEach(tools =>
            {
                var toolsMasterBean = (udo.Tools as IAdvancedUDOChildBean).IMasterBean.Childs;
                ITool toolsItem = null;

                // Zero means new, using the same trailing-row reuse as every other collection
                // here.
                if (tools.U_LineNum == 0)
                {
                    udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                    if ((udo.Tools as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Tools.Add();
                        udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                    }
                    toolsItem = udo.Tools;
                }
                else
                {
                    // A nonzero tool line number must match an existing tool row, or
                    // NotFoundException is raised.
                    toolsItem = toolsMasterBean.FirstOrDefault(childBean => ((ITool)childBean as ITool).U_LineNum == tools.U_LineNum) as ITool;
                    if (toolsItem == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.ITool.U_LineNum", $"{tools.U_LineNum}");
                    }
                }

                if (tools.U_ToolCode != null) { toolsItem.U_ToolCode = tools.U_ToolCode; }
                if (tools.U_Stock != null) { toolsItem.U_Stock = tools.U_Stock; }
                // User-defined fields of the tool row are written last, completing the top-level
                // tools.
                UDFsToUdo(toolsItem, tools, true);
            });

        }
    }
}
