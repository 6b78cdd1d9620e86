/*
 * Builds or updates a ProcessForce maintenance order template bean from the plug-in's model.
 * MapAppEngineToProcessForce supplies the starting bean: either a prototype with defaults or an
 * empty business object, depending on the model's WithDefauls flag. MapProcessForceToAppEngine
 * then copies the model into that bean, despite its name. It fills the Tools lines, then each
 * route template line, and under each template it fills route tasks (with their checklists), route
 * materials and route tools. Nested rows are tied to their parent by copying the parent's
 * U_LineNum into a link field, so each parent's current line must stay selected while its children
 * are written.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Services;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
using doc = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    public partial class MaintenanceOrderTemplateSerializer :
        ProcessForceUdoBeanSerializer<Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate, doc.IMaintenanceOrderTemplate>
    {

        /// <summary>
        /// Writes the model's child collections into the bean. Each collection uses the same
        /// pattern: select the last row, reuse it if empty or append a new one, then copy only the
        /// non-null model values. A field the model leaves null keeps whatever the bean already
        /// holds, such as a prototype default or a loaded value. A null top-level collection skips
        /// that table entirely.
        /// </summary>
        protected override void MapProcessForceToAppEngine(Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate AppEngineModel, doc.IMaintenanceOrderTemplate udo)
        {
            if (AppEngineModel.Tools != null)
            {
                // Each model tool becomes one row of the Tools table, in list order.
                AppEngineModel.Tools.ForEach(tools =>
                {
                    udo.Tools.SetCurrentLine(udo.Tools.Count - 1);

                    if ((udo.Tools as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Tools.Add();
                        udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                    }
                    // Decimal model values are cast to double because the bean properties are
                    // doubles. Nullable flags and numbers are unwrapped with Value, which only
                    // happens after the null check.
                    if (tools.U_ItemCode != null) udo.Tools.U_ItemCode = tools.U_ItemCode;
                    if (tools.U_RevisionCode != null) udo.Tools.U_RevisionCode = tools.U_RevisionCode;
                    if (tools.U_MICode != null) udo.Tools.U_MICode = tools.U_MICode;
                    if (tools.U_Description != null) udo.Tools.U_Description = tools.U_Description;
                    if (tools.U_Quantity != null) udo.Tools.U_Quantity = (double)tools.U_Quantity.Value;
                    if (tools.U_WhsCode != null) udo.Tools.U_WhsCode = tools.U_WhsCode;
                    if (tools.U_IssueType != null) udo.Tools.U_IssueType = tools.U_IssueType;
                    if (tools.U_Hours != null) udo.Tools.U_Hours = (double)tools.U_Hours.Value;
                    if (tools.U_TotalHours != null) udo.Tools.U_TotalHours = (double)tools.U_TotalHours.Value;
                    if (tools.U_MO != null) udo.Tools.U_MO = tools.U_MO;
                    if (tools.U_Duration != null) udo.Tools.U_Duration = tools.U_Duration.Value;
                    if (tools.U_Safety != null) udo.Tools.U_Safety = tools.U_Safety.Value;

                    // Runs last, so it works on the same current row whose fixed fields were just
                    // set.
                    UDFsToUdo(udo.Tools, tools, true);
                });
            }

            #region Fill Route Templates
            // Route templates own three dependent tables (tasks, materials, tools). All three are
            // processed inside this loop while the template's row is still the current line, so
            // that its U_LineNum can be stamped on each child.
            if (AppEngineModel.RouteTemplates != null)
            {
                AppEngineModel.RouteTemplates.ForEach(routeTemplates =>
                {
                    // Same reuse-or-append step as for Tools: an empty trailing row is filled;
                    // otherwise a new row is added and selected.
                    udo.RouteTemplates.SetCurrentLine(udo.RouteTemplates.Count - 1);

                    if ((udo.RouteTemplates as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RouteTemplates.Add();
                        udo.RouteTemplates.SetCurrentLine(udo.RouteTemplates.Count - 1);
                    }
                    if (routeTemplates.U_Sequence != null) udo.RouteTemplates.U_Sequence = routeTemplates.U_Sequence.Value;
                    if (routeTemplates.U_TemplateCode != null) udo.RouteTemplates.U_TemplateCode = routeTemplates.U_TemplateCode;
                    if (routeTemplates.U_JobScope != null) udo.RouteTemplates.U_JobScope = routeTemplates.U_JobScope;
                    if (routeTemplates.U_MOType != null) udo.RouteTemplates.U_MOType = routeTemplates.U_MOType.Value;
                    if (routeTemplates.U_MICode != null) udo.RouteTemplates.U_MICode = routeTemplates.U_MICode;
                    if (routeTemplates.U_MIExclude != null) udo.RouteTemplates.U_MIExclude = routeTemplates.U_MIExclude.Value;
                    if (routeTemplates.U_Dependent != null) udo.RouteTemplates.U_Dependent = routeTemplates.U_Dependent.Value;
                    if (routeTemplates.U_Duration != null) udo.RouteTemplates.U_Duration = routeTemplates.U_Duration.Value;
                    if (routeTemplates.U_HoursPerDay != null) udo.RouteTemplates.U_HoursPerDay = routeTemplates.U_HoursPerDay.Value;
                    if (routeTemplates.U_MOPriority != null) udo.RouteTemplates.U_MOPriority = routeTemplates.U_MOPriority;
                    if (routeTemplates.U_ParentMO != null) udo.RouteTemplates.U_ParentMO = routeTemplates.U_ParentMO;

                    UDFsToUdo(udo.RouteTemplates, routeTemplates, true);

                    // A null task list is replaced with an empty one so the delete step below
                    // still runs. With WithDefauls false, a template sent without tasks therefore
                    // ends up with none of its existing task rows.
                    if (routeTemplates.RouteTasks == null) routeTemplates.RouteTasks = new List<Models.Models.MaintenanceOrderTemplate.RouteTask>();

                    // Takes every RouteTasks row in the master bean, across all templates, so the
                    // filter below can pick out the rows tied to this template.
                    var routeTaskRows = (udo.RouteTasks as IAdvancedUDOChildBean).IMasterBean.Childs;
                    // Without defaults, existing tasks linked to this template's U_LineNum are
                    // removed before the model's tasks are appended. With defaults, those rows are
                    // kept and the new ones are added after them.
                    if (!routeTemplates.WithDefauls.Value)
                    {
                        // Positions are deleted from highest to lowest so earlier positions stay
                        // valid. For example, with matches at 1 and 3, deleting 3 first leaves 1
                        // in place; deleting 1 first would move the old row 3 to position 2.
                        foreach (var rowPosition in routeTaskRows
                            .Where(childBean => (childBean as doc.IRouteTask).U_TemplateLineNo == udo.RouteTemplates.U_LineNum)
                            .Select(childBean => routeTaskRows.IndexOf(childBean))
                            .OrderByDescending(position => position))
                        {
                            udo.RouteTasks.DelRowAtPos(rowPosition);
                        }
                    }

                    // Tasks are written while the template row is still current, and each task's
                    // checklists are written while that task row is current, because both link
                    // fields read the parent's current U_LineNum.
                    routeTemplates.RouteTasks.ForEach(routeTasks =>
                    {
                        udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);

                        if ((udo.RouteTasks as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RouteTasks.Add();
                            udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                        }
                        // Links the task to its template. This is set unconditionally, unlike the
                        // optional fields below, so every task row points to a parent.
                        udo.RouteTasks.U_TemplateLineNo = udo.RouteTemplates.U_LineNum;
                        if (routeTasks.U_Sequence != null) udo.RouteTasks.U_Sequence = routeTasks.U_Sequence.Value;
                        if (routeTasks.U_TaskCode != null) udo.RouteTasks.U_TaskCode = routeTasks.U_TaskCode;
                        if (routeTasks.U_TaskName != null) udo.RouteTasks.U_TaskName = routeTasks.U_TaskName;
                        if (routeTasks.U_Trade != null) udo.RouteTasks.U_Trade = routeTasks.U_Trade;
                        if (routeTasks.U_EstimatedDuration != null) udo.RouteTasks.U_EstimatedDuration = routeTasks.U_EstimatedDuration.Value;
                        if (routeTasks.U_PeopleRequired != null) udo.RouteTasks.U_PeopleRequired = routeTasks.U_PeopleRequired.Value;

                        UDFsToUdo(udo.RouteTasks, routeTasks, true);

                        // An empty list takes the place of a null one for the same reason as for
                        // tasks: the delete step below still runs when no checklists are supplied.
                        if (routeTasks.RouteChecklists == null) routeTasks.RouteChecklists = new List<Models.Models.MaintenanceOrderTemplate.RouteChecklist>();

                        // Covers checklist rows for all tasks. The filter keeps only those whose
                        // U_RouteTaskLineNum equals the current task's U_LineNum.
                        var routeChecklistRows = (udo.RouteChecklists as IAdvancedUDOChildBean).IMasterBean.Childs;
                        // Reads the task's own WithDefauls flag, not the template's, so a task can
                        // keep or clear its existing checklist rows independently.
                        if (!routeTasks.WithDefauls.Value)
                        {
                            // Descending order keeps the remaining positions valid while rows are
                            // removed, as with route tasks.
                            foreach (var rowPosition in routeChecklistRows
                                .Where(childBean => (childBean as doc.IRouteChecklist).U_RouteTaskLineNum == udo.RouteTasks.U_LineNum)
                                .Select(childBean => routeChecklistRows.IndexOf(childBean))
                                .OrderByDescending(position => position))
                            {
                                udo.RouteChecklists.DelRowAtPos(rowPosition);
                            }
                        }

                        // Each model checklist is appended under the current task using the same
                        // reuse-or-append step.
                        routeTasks.RouteChecklists.ForEach(routeChecklists =>
                        {
                            udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);

                            if ((udo.RouteChecklists as IAdvancedUDOChildBean).IsRowFilled())
                            {
                                udo.RouteChecklists.Add();
                                udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                            }
                            // Ties the checklist to the task row selected above. This must happen
                            // before the loop moves to the next task.
                            udo.RouteChecklists.U_RouteTaskLineNum = udo.RouteTasks.U_LineNum;
                            if (routeChecklists.U_Sequence != null) udo.RouteChecklists.U_Sequence = routeChecklists.U_Sequence.Value;
                            if (routeChecklists.U_CheckCode != null) udo.RouteChecklists.U_CheckCode = routeChecklists.U_CheckCode;
                            if (routeChecklists.U_CheckScope != null) udo.RouteChecklists.U_CheckScope = routeChecklists.U_CheckScope;
                            if (routeChecklists.U_RequiredEntry != null) udo.RouteChecklists.U_RequiredEntry = routeChecklists.U_RequiredEntry.Value;
                            if (routeChecklists.U_MeterType != null) udo.RouteChecklists.U_MeterType = routeChecklists.U_MeterType;
                            if (routeChecklists.U_Aspect != null) udo.RouteChecklists.U_Aspect = routeChecklists.U_Aspect;
                            if (routeChecklists.U_PointType != null) udo.RouteChecklists.U_PointType = routeChecklists.U_PointType;
                            if (routeChecklists.U_Findings != null) udo.RouteChecklists.U_Findings = routeChecklists.U_Findings;
                            if (routeChecklists.U_MICode != null) udo.RouteChecklists.U_MICode = routeChecklists.U_MICode;
                            if (routeChecklists.U_FollowUp != null) udo.RouteChecklists.U_FollowUp = routeChecklists.U_FollowUp.Value;
                            if (routeChecklists.U_SourceFollowUp != null) udo.RouteChecklists.U_SourceFollowUp = routeChecklists.U_SourceFollowUp.Value;
                            if (routeChecklists.U_MemoFollowUp != null) udo.RouteChecklists.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                            if (routeChecklists.U_Remarks != null) udo.RouteChecklists.U_Remarks = routeChecklists.U_Remarks;
                            if (routeChecklists.U_TemplateMO != null) udo.RouteChecklists.U_TemplateMO = routeChecklists.U_TemplateMO;
                            if (routeChecklists.U_MainOrderStatus != null) udo.RouteChecklists.U_MainOrderStatus = routeChecklists.U_MainOrderStatus.Value;
                            if (routeChecklists.U_MainOrderPriority != null) udo.RouteChecklists.U_MainOrderPriority = routeChecklists.U_MainOrderPriority;

                            // Applied after the fixed checklist fields, on the same current
                            // checklist row.
                            UDFsToUdo(udo.RouteChecklists, routeChecklists, true);
                        });
                    });

                    // Materials are handled after all tasks of this template. RouteTemplates still
                    // points to the same template row, so the link value below matches the one the
                    // tasks used.
                    if (routeTemplates.RouteMaterials == null) routeTemplates.RouteMaterials = new List<Models.Models.MaintenanceOrderTemplate.RouteMaterial>();

                    // All material rows in the bean; only those tied to the current template line
                    // are chosen for deletion.
                    var routeMaterialRows = (udo.RouteMaterials as IAdvancedUDOChildBean).IMasterBean.Childs;
                    // The template's WithDefauls flag also controls whether its existing material
                    // rows are kept.
                    if (!routeTemplates.WithDefauls.Value)
                    {
                        // Removed from highest position down so each stored position still refers
                        // to the intended row.
                        foreach (var rowPosition in routeMaterialRows
                            .Where(childBean => (childBean as doc.IRouteMaterial).U_TemplateLineNo == udo.RouteTemplates.U_LineNum)
                            .Select(childBean => routeMaterialRows.IndexOf(childBean))
                            .OrderByDescending(position => position))
                        {
                            udo.RouteMaterials.DelRowAtPos(rowPosition);
                        }
                    }

                    // Each model material becomes a new or reused trailing RouteMaterials row.
                    routeTemplates.RouteMaterials.ForEach(routeMaterials =>
                    {
                        udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);

                        if ((udo.RouteMaterials as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RouteMaterials.Add();
                            udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                        }
                        // Links the material row to the current template line. It is always set,
                        // even if the model gives no other values.
                        udo.RouteMaterials.U_TemplateLineNo = udo.RouteTemplates.U_LineNum;
                        if (routeMaterials.U_MaterialListCode != null) udo.RouteMaterials.U_MaterialListCode = routeMaterials.U_MaterialListCode;
                        if (routeMaterials.U_MaterialListDesc != null) udo.RouteMaterials.U_MaterialListDesc = routeMaterials.U_MaterialListDesc;
                        if (routeMaterials.U_MaterialListClass != null) udo.RouteMaterials.U_MaterialListClass = routeMaterials.U_MaterialListClass;
                        if (routeMaterials.U_ItemCode != null) udo.RouteMaterials.U_ItemCode = routeMaterials.U_ItemCode;
                        if (routeMaterials.U_RevisionCode != null) udo.RouteMaterials.U_RevisionCode = routeMaterials.U_RevisionCode;
                        if (routeMaterials.U_MICode != null) udo.RouteMaterials.U_MICode = routeMaterials.U_MICode;
                        if (routeMaterials.U_EquipmentCard != null) udo.RouteMaterials.U_EquipmentCard = routeMaterials.U_EquipmentCard;
                        // Quantity and both hour fields are converted from decimal to double for
                        // the bean.
                        if (routeMaterials.U_Quantity != null) udo.RouteMaterials.U_Quantity = (double)routeMaterials.U_Quantity.Value;
                        if (routeMaterials.U_WhsCode != null) udo.RouteMaterials.U_WhsCode = routeMaterials.U_WhsCode;
                        if (routeMaterials.U_IssueType != null) udo.RouteMaterials.U_IssueType = routeMaterials.U_IssueType;
                        if (routeMaterials.U_Hours != null) udo.RouteMaterials.U_Hours = (double)routeMaterials.U_Hours.Value;
                        if (routeMaterials.U_TotalHours != null) udo.RouteMaterials.U_TotalHours = (double)routeMaterials.U_TotalHours.Value;
                        if (routeMaterials.U_Safety != null) udo.RouteMaterials.U_Safety = routeMaterials.U_Safety.Value;

                        // Applied to the material row just filled.
                        UDFsToUdo(udo.RouteMaterials, routeMaterials, true);
                    });

                    // A null tool list is made empty so that, without defaults, the template's
                    // existing tool rows are still cleared.
                    if (routeTemplates.RouteTools == null) routeTemplates.RouteTools = new List<Models.Models.MaintenanceOrderTemplate.RouteTool>();

                    // Every RouteTools row in the bean; the filter below narrows it to this
                    // template's rows.
                    var routeToolRows = (udo.RouteTools as IAdvancedUDOChildBean).IMasterBean.Childs;
                    // The same template-level flag decides whether existing tool rows are dropped.
                    if (!routeTemplates.WithDefauls.Value)
                    {
                        // Deleting in descending position order keeps lower positions stable
                        // during the loop.
                        foreach (var rowPosition in routeToolRows
                            .Where(childBean => (childBean as doc.IRouteTool).U_TemplateLineNo == udo.RouteTemplates.U_LineNum)
                            .Select(childBean => routeToolRows.IndexOf(childBean))
                            .OrderByDescending(position => position))
                        {
                            udo.RouteTools.DelRowAtPos(rowPosition);
                        }
                    }

                    // Route tools follow the same reuse-or-append and copy-if-not-null rules as
                    // the top-level Tools table.
                    routeTemplates.RouteTools.ForEach(routeTools =>
                    {
                        udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);

                        if ((udo.RouteTools as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RouteTools.Add();
                            udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                        }
                        // Stamps the template's line number so the tool row belongs to the current
                        // template.
                        udo.RouteTools.U_TemplateLineNo = udo.RouteTemplates.U_LineNum;
                        if (routeTools.U_ItemCode != null) udo.RouteTools.U_ItemCode = routeTools.U_ItemCode;
                        if (routeTools.U_RevisionCode != null) udo.RouteTools.U_RevisionCode = routeTools.U_RevisionCode;
                        if (routeTools.U_MICode != null) udo.RouteTools.U_MICode = routeTools.U_MICode;
                        if (routeTools.U_Description != null) udo.RouteTools.U_Description = routeTools.U_Description;
                        if (routeTools.U_Quantity != null) udo.RouteTools.U_Quantity = (double)routeTools.U_Quantity.Value;
                        if (routeTools.U_WhsCode != null) udo.RouteTools.U_WhsCode = routeTools.U_WhsCode;
                        if (routeTools.U_IssueType != null) udo.RouteTools.U_IssueType = routeTools.U_IssueType;
                        if (routeTools.U_Hours != null) udo.RouteTools.U_Hours = (double)routeTools.U_Hours.Value;
                        if (routeTools.U_TotalHours != null) udo.RouteTools.U_TotalHours = (double)routeTools.U_TotalHours.Value;
                        if (routeTools.U_MO != null) udo.RouteTools.U_MO = routeTools.U_MO;
                        if (routeTools.U_Duration != null) udo.RouteTools.U_Duration = routeTools.U_Duration.Value;
                        if (routeTools.U_Safety != null) udo.RouteTools.U_Safety = routeTools.U_Safety.Value;

                        // Runs on the same current tool row after its fixed fields.
                        UDFsToUdo(udo.RouteTools, routeTools, true);
                    });
                });
            }
            #endregion end Fill Route Tempates

        }

        /// <summary>
        /// Chooses the bean that the mapping above then fills.
        /// </summary>
        protected override doc.IMaintenanceOrderTemplate MapAppEngineToProcessForce(Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate AppEngineModel)
        {
            // With WithDefauls true, the bean is a prototype created with the object's default
            // values, so later null model fields keep those defaults. Otherwise it is a fresh
            // business object for the template's UDO type.
            return AppEngineModel.WithDefauls.Value ? ProcessForceCompany.UserObjects.PrototypeForUDO.AddWithDefaults(doc.MaintenanceOrderTemplate.UDOObjectCode) as doc.IMaintenanceOrderTemplate : ProcessForceCompany.GetBusinessObject(doc.MaintenanceOrderTemplate.UDOObjectType) as doc.IMaintenanceOrderTemplate;
        }
    }
}
