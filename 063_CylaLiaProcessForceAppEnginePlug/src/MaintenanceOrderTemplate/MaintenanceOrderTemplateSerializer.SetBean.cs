/*
 * Copies a maintenance order template model onto a ProcessForce UDO bean. The copy covers header
 * user-defined fields, tasks and their checklists, materials, and route templates with their route
 * tasks, route checklists, route materials and route tools. Each child row is written by moving
 * the bean's cursor to its last row, adding a row if that one is already filled, and then copying
 * only the model values that are not null. Route child rows with a nonzero line number instead
 * update an existing bean row found by that number. Nested rows are tied to their parent through
 * link fields set from the parent row's line number.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
using System.Collections.Generic;
using System.Linq;
using API = CylaLia.ProcessForce.API;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    public partial class MaintenanceOrderTemplateSerializer : ProcessForceUdoBeanSerializer<Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate, IMaintenanceOrderTemplate>
    {
        /// <summary>
        /// Walks the model depth-first and writes each row into the matching child collection of
        /// the bean. Parent rows are always written before their children because each child's link
        /// field is read from the parent row that is current at that moment. Null model collections
        /// are skipped, which leaves the bean's existing rows for them untouched. A route row whose
        /// nonzero line number matches no bean row stops the whole copy with a NotFoundException,
        /// and rows already written stay as they are.
        /// </summary>
        public override void SetBean(IMaintenanceOrderTemplate udo)
        {
            // Header user-defined fields are copied before any child collection is touched.
            this.UDFsToUdo(udo, this.model);

            // Task rows are only ever appended here; there is no lookup by line number as there is
            // for route rows.
            if (this.model.Tasks != null)
            {
                this.model.Tasks.ForEach(tasks =>
                {
                    // Reuses an empty trailing row when there is one. With Count 1 and an empty
                    // row, that row at position 0 is written. With Count 3 and a filled last row,
                    // Add brings Count to 4 and the cursor moves to position 3.
                    udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);

                    if ((udo.Tasks as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Tasks.Add();
                        udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                    }

                    // Only values present in the model are written, so a null model value keeps
                    // whatever the bean row already holds. The same rule holds for every field
                    // below and in the other collections.
                    if (tasks.U_Sequence != null)
                        udo.Tasks.U_Sequence = tasks.U_Sequence.Value;
                    if (tasks.U_TaskCode != null)
                        udo.Tasks.U_TaskCode = tasks.U_TaskCode;
                    if (tasks.U_TaskName != null)
                        udo.Tasks.U_TaskName = tasks.U_TaskName;
                    if (tasks.U_Trade != null)
                        udo.Tasks.U_Trade = tasks.U_Trade;
                    if (tasks.U_EstimatedDuration != null)
                        udo.Tasks.U_EstimatedDuration = tasks.U_EstimatedDuration.Value;
                    if (tasks.U_PeopleRequired != null)
                        udo.Tasks.U_PeopleRequired = tasks.U_PeopleRequired.Value;

                    // User-defined fields of the task row are copied after the standard fields,
                    // while the cursor is still on this task.
                    this.UDFsToUdo(udo.Tasks, tasks, true);

                    // Replacing a null list with an empty one changes the caller's model and lets
                    // the checklist loop run without a null check.
                    if (tasks.Checklists == null) tasks.Checklists = new List<Models.Models.MaintenanceOrderTemplate.Checklist>();

                    // Holds every checklist row of the bean across all tasks, so the filter below
                    // has to narrow it to the current task through U_TaskLineNum.
                    var checklistsMasterBean = (udo.Checklists as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;

                    // Unless WithDefauls is true, checklist rows already linked to this task's
                    // line number are removed before the model's checklists are written. Rows are
                    // deleted from the highest position down, so each deletion leaves the
                    // positions still queued pointing at the same rows.
                    if (!tasks.WithDefauls.GetValueOrDefault())
                        foreach (var rowPos in checklistsMasterBean.Where(childBean => (childBean as IChecklist).U_TaskLineNum == udo.Tasks.U_LineNum)
                            .Select(childBean => childBean.U_LineId).OrderByDescending(rowPos => rowPos))
                            udo.Checklists.DelRowAtPos(rowPos);
                    // Each checklist in the model is appended to the bean's shared checklist
                    // collection. No existing row is looked up.
                    tasks.Checklists.ForEach(checklists =>
                    {
                        // The same reuse-or-append step as for tasks, applied to the checklist
                        // collection.
                        udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);

                        if ((udo.Checklists as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.Checklists.Add();
                            udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                        }

                        // Ties the checklist to its task. The value is read from the task row that
                        // is current at this point, so the task cursor must not move while its
                        // checklists are written.
                        udo.Checklists.U_TaskLineNum = udo.Tasks.U_LineNum;
                        if (checklists.U_Sequence != null)
                            udo.Checklists.U_Sequence = checklists.U_Sequence.Value;
                        if (checklists.U_CheckCode != null)
                            udo.Checklists.U_CheckCode = checklists.U_CheckCode;
                        if (checklists.U_CheckScope != null)
                            udo.Checklists.U_CheckScope = checklists.U_CheckScope;
                        if (checklists.U_RequiredEntry != null)
                            udo.Checklists.U_RequiredEntry = checklists.U_RequiredEntry.Value;
                        if (checklists.U_MeterType != null)
                            udo.Checklists.U_MeterType = checklists.U_MeterType;
                        if (checklists.U_Aspect != null)
                            udo.Checklists.U_Aspect = checklists.U_Aspect;
                        if (checklists.U_PointType != null)
                            udo.Checklists.U_PointType = checklists.U_PointType;
                        if (checklists.U_Findings != null)
                            udo.Checklists.U_Findings = checklists.U_Findings;
                        if (checklists.U_MICode != null)
                            udo.Checklists.U_MICode = checklists.U_MICode;
                        if (checklists.U_FollowUp != null)
                            udo.Checklists.U_FollowUp = checklists.U_FollowUp.Value;
                        if (checklists.U_SourceFollowUp != null)
                            udo.Checklists.U_SourceFollowUp = checklists.U_SourceFollowUp.Value;
                        if (checklists.U_MemoFollowUp != null)
                            udo.Checklists.U_MemoFollowUp = checklists.U_MemoFollowUp;
                        if (checklists.U_Remarks != null)
                            udo.Checklists.U_Remarks = checklists.U_Remarks;
                        if (checklists.U_TemplateMO != null)
                            udo.Checklists.U_TemplateMO = checklists.U_TemplateMO;
                        if (checklists.U_MainOrderStatus != null)
                            udo.Checklists.U_MainOrderStatus = checklists.U_MainOrderStatus.Value;
                        if (checklists.U_MainOrderPriority != null)
                            udo.Checklists.U_MainOrderPriority = checklists.U_MainOrderPriority;

                        // Copies the checklist's user-defined fields onto the checklist row that
                        // is current.
                        this.UDFsToUdo(udo.Checklists, checklists, true);
                    });
                });
            }

            // Materials follow the append pattern used for tasks. They have no nested collections
            // and no deletion step.
            if (this.model.Materials != null)
            {
                this.model.Materials.ForEach(materials =>
                {
                    // An empty last row is reused; otherwise a row is added and becomes current.
                    udo.Materials.SetCurrentLine(udo.Materials.Count - 1);

                    if ((udo.Materials as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Materials.Add();
                        udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                    }

                    if (materials.U_ItemCode != null)
                        udo.Materials.U_ItemCode = materials.U_ItemCode;
                    if (materials.U_RevisionCode != null)
                        udo.Materials.U_RevisionCode = materials.U_RevisionCode;
                    if (materials.U_MICode != null)
                        udo.Materials.U_MICode = materials.U_MICode;
                    if (materials.U_Quantity != null)
                        udo.Materials.U_Quantity = materials.U_Quantity.Value;
                    if (materials.U_WhsCode != null)
                        udo.Materials.U_WhsCode = materials.U_WhsCode;
                    if (materials.U_IssueType != null)
                        udo.Materials.U_IssueType = materials.U_IssueType;
                    if (materials.U_Hours != null)
                        udo.Materials.U_Hours = materials.U_Hours.Value;
                    if (materials.U_TotalHours != null)
                        udo.Materials.U_TotalHours = materials.U_TotalHours.Value;
                    if (materials.U_Safety != null)
                        udo.Materials.U_Safety = materials.U_Safety.Value;

                    // The material's user-defined fields are copied last, onto the row just
                    // written.
                    this.UDFsToUdo(udo.Materials, materials, true);
                });
            }

            // If the model has no route templates, none of the four route child collections is
            // read or changed.
            if (this.model.RouteTemplates != null)
            {
                // All route task rows of the bean, read once before any template is processed. It
                // is used later to find existing route tasks by line number.
                var routeTasksMasterBean = (udo.RouteTasks as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
                this.model.RouteTemplates.ForEach(routeTemplates =>
                {
                    // Route template rows are always appended or reuse an empty last row. Unlike
                    // their children, they are never matched by line number.
                    udo.RouteTemplates.SetCurrentLine(udo.RouteTemplates.Count - 1);

                    if ((udo.RouteTemplates as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RouteTemplates.Add();
                        udo.RouteTemplates.SetCurrentLine(udo.RouteTemplates.Count - 1);
                    }

                    // Keeps a reference to the route template bean. Its U_LineNum is read later to
                    // stamp the link fields of route tasks, route materials and route tools.
                    var routeTemplatesItem = udo.RouteTemplates;

                    if (routeTemplates.U_Sequence != null)
                        udo.RouteTemplates.U_Sequence = routeTemplates.U_Sequence.Value;
                    if (routeTemplates.U_TemplateCode != null)
                        udo.RouteTemplates.U_TemplateCode = routeTemplates.U_TemplateCode;
                    if (routeTemplates.U_TemplateDesc != null)
                        udo.RouteTemplates.U_TemplateDesc = routeTemplates.U_TemplateDesc;
                    if (routeTemplates.U_ConflictType != null)
                        udo.RouteTemplates.U_ConflictType = routeTemplates.U_ConflictType;
                    if (routeTemplates.U_RevisionCode != null)
                        udo.RouteTemplates.U_RevisionCode = routeTemplates.U_RevisionCode;
                    if (routeTemplates.U_Status != null)
                        udo.RouteTemplates.U_Status = routeTemplates.U_Status.Value;

                    // Copies the template's user-defined fields before any of its children are
                    // written.
                    this.UDFsToUdo(udo.RouteTemplates, routeTemplates, true);

                    // A null route task list becomes empty, which changes the model. No route
                    // tasks are then written for this template.
                    if (routeTemplates.RouteTasks == null) routeTemplates.RouteTasks = new List<RouteTask>();

                    routeTemplates.RouteTasks.ForEach(routeTasks =>
                    {
                        // Points either at the route task collection's current row or at an
                        // existing row found by line number. All field writes below go through
                        // this reference.
                        API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask routeTasksItem = null;

                        // A line number of 0 marks a new route task, which is appended with the
                        // reuse-or-add step. Any other value names an existing row to update.
                        if (routeTasks.U_LineNum == 0)
                        {
                            udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);

                            if ((udo.RouteTasks as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                            {
                                udo.RouteTasks.Add();
                                udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                            }

                            routeTasksItem = udo.RouteTasks;
                        }
                        else
                        {
                            // The search covers every route task row in the bean, not only those
                            // of the current template. A match is updated in place, and its link
                            // field is reset to this template just below.
                            routeTasksItem = routeTasksMasterBean.FirstOrDefault(childBean => (childBean as IRouteTask).U_LineNum == routeTasks.U_LineNum) as IRouteTask;
                            // The exception names the interface property that was searched and the
                            // line number that was missing, for example 7 when no route task row
                            // has U_LineNum 7.
                            if (routeTasksItem == null)
                                throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask.U_LineNum", $"{routeTasks.U_LineNum}");
                        }

                        // Links the route task to the template row that is current when this line
                        // runs.
                        routeTasksItem.U_RouteTemplateLineNum = routeTemplatesItem.U_LineNum;
                        if (routeTasks.U_Sequence != null)
                            routeTasksItem.U_Sequence = routeTasks.U_Sequence.Value;
                        if (routeTasks.U_TaskCode != null)
                            routeTasksItem.U_TaskCode = routeTasks.U_TaskCode;
                        if (routeTasks.U_TaskName != null)
                            routeTasksItem.U_TaskName = routeTasks.U_TaskName;
                        if (routeTasks.U_Trade != null)
                            routeTasksItem.U_Trade = routeTasks.U_Trade;
                        if (routeTasks.U_Duration != null)
                            routeTasksItem.U_Duration = routeTasks.U_Duration.Value;
                        if (routeTasks.U_PeopleRequired != null)
                            routeTasksItem.U_PeopleRequired = routeTasks.U_PeopleRequired.Value;
                        if (routeTasks.U_MO != null)
                            routeTasksItem.U_MO = routeTasks.U_MO;

                        // Copies the route task's user-defined fields onto the row that was
                        // chosen, whether it was new or existing.
                        this.UDFsToUdo(routeTasksItem, routeTasks, true);

                        // A null route checklist list becomes an empty list. Because of that, the
                        // clean-up below deletes every route checklist row linked to this route
                        // task.
                        if (routeTasks.RouteChecklists == null) routeTasks.RouteChecklists = new List<RouteChecklist>();

                        // All route checklist rows in the bean, read again for each route task so
                        // that rows deleted or added for earlier tasks are taken into account.
                        var routeChecklistsMasterBean = (udo.RouteChecklists as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
                        // Deletes rows linked to this route task whose line number is not listed
                        // in the model, and also linked rows that are unfilled. For example, take
                        // linked rows with line numbers 1, 2 and 3, and model entries 2 and 0.
                        // Rows 1 and 3 are deleted, row 2 is updated and a new row is appended.
                        // ToList fixes the positions before any deletion, and the descending order
                        // keeps those positions valid.
                        routeChecklistsMasterBean.Where(childBean => (childBean as IRouteChecklist).U_RouteTaskLineNum == routeTasksItem.U_LineNum && (!routeTasks.RouteChecklists.Any(routeChecklists => (childBean as IRouteChecklist).U_LineNum == routeChecklists.U_LineNum) || !(childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled()))
                            .Select(childBean => childBean.U_LineId).OrderByDescending(rowPos => rowPos)
                            .ToList().ForEach(rowPos => udo.RouteChecklists.DelRowAtPos(rowPos));
                        routeTasks.RouteChecklists.ForEach(routeChecklists =>
                        {
                            // Points either at the collection's current row or at an existing
                            // route checklist found by line number.
                            API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist routeChecklistsSetTarget = null;

                            // Line number 0 means append, using the reuse-or-add step. Any other
                            // value means update the row with that line number.
                            if (routeChecklists.U_LineNum == 0)
                            {
                                udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);

                                if ((udo.RouteChecklists as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                                {
                                    udo.RouteChecklists.Add();
                                    udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                                }

                                routeChecklistsSetTarget = udo.RouteChecklists;
                            }
                            else
                            {
                                // The lookup spans every route checklist row. A row found under
                                // another route task is relinked to the current one by the
                                // assignment that follows.
                                routeChecklistsSetTarget = routeChecklistsMasterBean.FirstOrDefault(childBean => (childBean as IRouteChecklist).U_LineNum == routeChecklists.U_LineNum) as IRouteChecklist;
                                if (routeChecklistsSetTarget == null)
                                    throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist.U_LineNum", $"{routeChecklists.U_LineNum}");
                            }

                            // Links the checklist to the route task through the route task's own
                            // line number, which may belong to a row that was just appended.
                            routeChecklistsSetTarget.U_RouteTaskLineNum = routeTasksItem.U_LineNum;
                            if (routeChecklists.U_Sequence != null)
                                routeChecklistsSetTarget.U_Sequence = routeChecklists.U_Sequence.Value;
                            if (routeChecklists.U_CheckCode != null)
                                routeChecklistsSetTarget.U_CheckCode = routeChecklists.U_CheckCode;
                            if (routeChecklists.U_CheckScope != null)
                                routeChecklistsSetTarget.U_CheckScope = routeChecklists.U_CheckScope;
                            if (routeChecklists.U_RequiredEntry != null)
                                routeChecklistsSetTarget.U_RequiredEntry = routeChecklists.U_RequiredEntry.Value;
                            if (routeChecklists.U_MeterType != null)
                                routeChecklistsSetTarget.U_MeterType = routeChecklists.U_MeterType;
                            if (routeChecklists.U_Aspect != null)
                                routeChecklistsSetTarget.U_Aspect = routeChecklists.U_Aspect;
                            if (routeChecklists.U_PointType != null)
                                routeChecklistsSetTarget.U_PointType = routeChecklists.U_PointType;
                            if (routeChecklists.U_Findings != null)
                                routeChecklistsSetTarget.U_Findings = routeChecklists.U_Findings;
                            if (routeChecklists.U_MICode != null)
                                routeChecklistsSetTarget.U_MICode = routeChecklists.U_MICode;
                            if (routeChecklists.U_FollowUp != null)
                                routeChecklistsSetTarget.U_FollowUp = routeChecklists.U_FollowUp.Value;
                            if (routeChecklists.U_SourceFollowUp != null)
                                routeChecklistsSetTarget.U_SourceFollowUp = routeChecklists.U_SourceFollowUp.Value;
                            if (routeChecklists.U_MemoFollowUp != null)
                                routeChecklistsSetTarget.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                            if (routeChecklists.U_Remarks != null)
                                routeChecklistsSetTarget.U_Remarks = routeChecklists.U_Remarks;
                            if (routeChecklists.U_TemplateMO != null)
                                routeChecklistsSetTarget.U_TemplateMO = routeChecklists.U_TemplateMO;
                            if (routeChecklists.U_MainOrderStatus != null)
                                routeChecklistsSetTarget.U_MainOrderStatus = routeChecklists.U_MainOrderStatus.Value;
                            if (routeChecklists.U_MainOrderPriority != null)
                                routeChecklistsSetTarget.U_MainOrderPriority = routeChecklists.U_MainOrderPriority;

                            // Copies the route checklist's user-defined fields onto the row that
                            // was chosen.
                            this.UDFsToUdo(routeChecklistsSetTarget, routeChecklists, true);
                        });
                    });

                    // All route material rows, read once for each template. It is used only for
                    // the line number lookup below.
                    var routeMaterialsMasterBean = (udo.RouteMaterials as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;

                    // There is no deletion step for route materials. Existing rows that the model
                    // does not mention stay in the bean.
                    if (routeTemplates.RouteMaterials == null) routeTemplates.RouteMaterials = new List<RouteMaterial>();

                    routeTemplates.RouteMaterials.ForEach(routeMaterials =>
                    {
                        API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteMaterial routeMaterialsSetTarget = null;

                        // Line number 0 appends or reuses an empty last row. Any other value
                        // selects an existing route material to update.
                        if (routeMaterials.U_LineNum == 0)
                        {
                            udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);

                            if ((udo.RouteMaterials as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                            {
                                udo.RouteMaterials.Add();
                                udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                            }

                            routeMaterialsSetTarget = udo.RouteMaterials;
                        }
                        else
                        {
                            // The search covers every route material row. A missing line number
                            // raises NotFoundException with that number.
                            routeMaterialsSetTarget = routeMaterialsMasterBean.FirstOrDefault(childBean => (childBean as IRouteMaterial).U_LineNum == routeMaterials.U_LineNum) as IRouteMaterial;
                            if (routeMaterialsSetTarget == null)
                                throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteMaterial.U_LineNum", $"{routeMaterials.U_LineNum}");
                        }

                        // Route materials link to their template through U_TemplateLineNo rather
                        // than a field named after the template.
                        routeMaterialsSetTarget.U_TemplateLineNo = routeTemplatesItem.U_LineNum;
                        if (routeMaterials.U_MaterialListCode != null)
                            routeMaterialsSetTarget.U_MaterialListCode = routeMaterials.U_MaterialListCode;
                        if (routeMaterials.U_MaterialListDesc != null)
                            routeMaterialsSetTarget.U_MaterialListDesc = routeMaterials.U_MaterialListDesc;
                        if (routeMaterials.U_MaterialListClass != null)
                            routeMaterialsSetTarget.U_MaterialListClass = routeMaterials.U_MaterialListClass;
                        if (routeMaterials.U_ItemCode != null)
                            routeMaterialsSetTarget.U_ItemCode = routeMaterials.U_ItemCode;
                        if (routeMaterials.U_RevisionCode != null)
                            routeMaterialsSetTarget.U_RevisionCode = routeMaterials.U_RevisionCode;
                        if (routeMaterials.U_MICode != null)
                            routeMaterialsSetTarget.U_MICode = routeMaterials.U_MICode;
                        if (routeMaterials.U_EquipmentCard != null)
                            routeMaterialsSetTarget.U_EquipmentCard = routeMaterials.U_EquipmentCard;
                        if (routeMaterials.U_Quantity != null)
                            routeMaterialsSetTarget.U_Quantity = routeMaterials.U_Quantity.Value;
                        if (routeMaterials.U_WhsCode != null)
                            routeMaterialsSetTarget.U_WhsCode = routeMaterials.U_WhsCode;
                        if (routeMaterials.U_IssueType != null)
                            routeMaterialsSetTarget.U_IssueType = routeMaterials.U_IssueType;
                        if (routeMaterials.U_Hours != null)
                            routeMaterialsSetTarget.U_Hours = routeMaterials.U_Hours.Value;
                        if (routeMaterials.U_TotalHours != null)
                            routeMaterialsSetTarget.U_TotalHours = routeMaterials.U_TotalHours.Value;
                        if (routeMaterials.U_Safety != null)
                            routeMaterialsSetTarget.U_Safety = routeMaterials.U_Safety.Value;

                        // Copies the route material's user-defined fields onto the row that was
                        // chosen.
                        this.UDFsToUdo(routeMaterialsSetTarget, routeMaterials, true);
                    });

                    // All route tool rows in the bean, used both by the clean-up query and by the
                    // line number lookup below.
                    var routeToolsMasterBean = (udo.RouteTools as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;

                    // A null tool list becomes empty, so the next statement removes every tool row
                    // linked to this template.
                    if (routeTemplates.RouteTools == null) routeTemplates.RouteTools = new List<RouteTool>();

                    // Removes tool rows linked to this template that are absent from the model or
                    // unfilled. Positions are collected in descending order before deleting, as
                    // for route checklists.
                    routeToolsMasterBean.Where(childBean => (childBean as IRouteTool).U_TemplateLineNo == routeTemplatesItem.U_LineNum && (!routeTemplates.RouteTools.Any(routeTools => (childBean as IRouteTool).U_LineNum == routeTools.U_LineNum) || !(childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled()))
                        .Select(childBean => childBean.U_LineId).OrderByDescending(rowPos => rowPos)
                        .ToList().ForEach(rowPos => udo.RouteTools.DelRowAtPos(rowPos));
                    routeTemplates.RouteTools.ForEach(routeTools =>
                    {
                        API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTool routeToolsSetTarget = null;

                        // Line number 0 appends or reuses an empty last row. Any other value
                        // selects an existing route tool to update.
                        if (routeTools.U_LineNum == 0)
                        {
                            udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);

                            if ((udo.RouteTools as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                            {
                                udo.RouteTools.Add();
                                udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                            }

                            routeToolsSetTarget = udo.RouteTools;
                        }
                        else
                        {
                            // The lookup spans all route tool rows, and a matched row is relinked
                            // to the current template just below.
                            routeToolsSetTarget = routeToolsMasterBean.FirstOrDefault(childBean => (childBean as IRouteTool).U_LineNum == routeTools.U_LineNum) as IRouteTool;
                            if (routeToolsSetTarget == null)
                                throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTool.U_LineNum", $"{routeTools.U_LineNum}");
                        }

                        // Stamps the current template's line number into the tool's
                        // U_TemplateLineNo link field.
                        routeToolsSetTarget.U_TemplateLineNo = routeTemplatesItem.U_LineNum;
                        if (routeTools.U_ItemCode != null)
                            routeToolsSetTarget.U_ItemCode = routeTools.U_ItemCode;
                        if (routeTools.U_RevisionCode != null)
                            routeToolsSetTarget.U_RevisionCode = routeTools.U_RevisionCode;
                        if (routeTools.U_MICode != null)
                            routeToolsSetTarget.U_MICode = routeTools.U_MICode;
                        if (routeTools.U_Description != null)
                            routeToolsSetTarget.U_Description = routeTools.U_Description;
                        if (routeTools.U_Quantity != null)
                            routeToolsSetTarget.U_Quantity = routeTools.U_Quantity.Value;
                        if (routeTools.U_WhsCode != null)
                            routeToolsSetTarget.U_WhsCode = routeTools.U_WhsCode;
                        if (routeTools.U_IssueType != null)
                            routeToolsSetTarget.U_IssueType = routeTools.U_IssueType;
                        if (routeTools.U_Hours != null)
                            routeToolsSetTarget.U_Hours = routeTools.U_Hours.Value;
                        if (routeTools.U_TotalHours != null)
                            routeToolsSetTarget.U_TotalHours = routeTools.U_TotalHours.Value;
                        if (routeTools.U_MO != null)
                            routeToolsSetTarget.U_MO = routeTools.U_MO;
                        if (routeTools.U_Duration != null)
                            routeToolsSetTarget.U_Duration = routeTools.U_Duration.Value;
                        if (routeTools.U_Safety != null)
                            routeToolsSetTarget.U_Safety = routeTools.U_Safety.Value;

                        // Copies the tool's user-defined fields onto the row that was chosen.
                        this.UDFsToUdo(routeToolsSetTarget, routeTools, true);
                    });
                });
            }
        }

        /// <summary>
        /// Passes the model to the base serializer, and SetBean later reads it as this.model.
        /// </summary>
        public MaintenanceOrderTemplateSerializer(Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate model) : base(model)
        { }
    }
}
