/*
 * Copies a maintenance order template model onto its document object, one row collection at a
 * time: tasks, each followed by its checklists, materials and tools, then route tasks with their
 * route checklists, then route materials and route tools. Every row is written by the same
 * pattern: move to the last row, add a new row only if that one is already filled, then set
 * fields, so an empty trailing row is reused. Child rows are tied to their parent by copying the
 * parent's current line number into the child, and with defaults off the parent's existing
 * children are removed first. Collections that are null in the model are skipped, and the method
 * ends by handing the model and document to MapAdditionalModelToUdo.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
using Checklist = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Checklist;
using Material = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Material;
using RouteChecklist = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.RouteChecklist;
using Tool = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Tool;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
using MaintenanceOrderTemplate = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate;
{
using RouteMaterial = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.RouteMaterial;
using RouteTask = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.RouteTask;
using RouteTool = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.RouteTool;
using Task = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.Task;
    public partial class MaintenanceOrderTemplateSerializer : ProcessForceUdoBeanSerializer<Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate, IMaintenanceOrderTemplate>
    {
        #region Overrides of UdoBeanSerializer<Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate,IMaintenanceOrderTemplate>                           

        /// <summary>
        /// Writes into the document's current state rather than building a new one, so rows already
        /// on the document stay unless a WithDefauls branch removes them. The order of the blocks
        /// matters because each child row reads the line number of the parent row that was filled
        /// just before it.
        /// </summary>
        protected override void MapModelToUdo(Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate model, IMaintenanceOrderTemplate udo)
        {
            // A null Tasks list skips the whole task block, including the removal of child rows,
            // so no existing task, checklist, material or tool row is touched; an empty list has
            // the same effect.
            if (model.Tasks != null)
            {
                model.Tasks.ForEach(tasks => {
                    udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                    if (udo.Tasks.IsRowFilled())
                    {
                        udo.Tasks.Add();
                        udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                    }
                    // The line number goes through the indexer with no null check, so it is always
                    // written; the typed fields below are set only when the model has a value and
                    // otherwise keep what the row already holds.
                    udo.Tasks["U_LineNum"] = tasks.U_LineNum;
                    if (tasks.U_Sequence != null) udo.Tasks.U_Sequence = tasks.U_Sequence.Value;
                    if (tasks.U_TaskCode != null) udo.Tasks.U_TaskCode = tasks.U_TaskCode;
                    if (tasks.U_TaskName != null) udo.Tasks.U_TaskName = tasks.U_TaskName;
                    if (tasks.U_Trade != null) udo.Tasks.U_Trade = tasks.U_Trade;
                    if (tasks.U_EstimatedDuration != null) udo.Tasks.U_EstimatedDuration = tasks.U_EstimatedDuration.Value;
                    if (tasks.U_PeopleRequired != null) udo.Tasks.U_PeopleRequired = tasks.U_PeopleRequired.Value;
                    // Called with the task collection while its current line is still the row just
                    // filled.
                    UDFsToUdo(udo.Tasks, tasks);

                    // A null checklist list is replaced on the model itself with an empty one. The
                    // loop below then runs safely, and with defaults off the task's existing
                    // checklist rows are still removed even though none are added back.
                    if (tasks.Checklists == null) tasks.Checklists = new List<Checklist>();
                    // Childs is the sequence that the filter below narrows to this task's rows by
                    // comparing U_TaskLineNum with the current task row.
                    var childs = udo.Checklists.AsAdvanced().IMasterBean.Childs;


                    // An unset WithDefauls counts as false. When it is false,
                    // every checklist row linked to this task is removed before the model's rows
                    // are added, so the record ends up holding only what the model sends. When it
                    // is true, the existing rows stay and the model's rows are appended.
                    if (!tasks.WithDefauls.GetValueOrDefault())
                    {
                        // OrderByDescending reads every matching position before it yields the
                        // first one, so no row is deleted while Childs is still being enumerated.
                        // Deleting from the highest position down also keeps the lower positions
                        // still waiting for deletion pointing at the same rows: for matches at 1
                        // and 4, row 4 goes first and position 1 is still the right row.
                        foreach (var i in childs.Where((childBean) => ((IChecklist)childBean).U_TaskLineNum == udo.Tasks.U_LineNum)
                                                .Select(item => item.GetCurrentLine())
                                                .OrderByDescending(item => item)) // Descending order is safer for line deletion
                        {

                            udo.Checklists.DelRowAtPos(i);
                        }

                    }
                    // Each model checklist either fills the trailing empty row or is appended, in
                    // the model's list order.
                    tasks.Checklists.ForEach(checklists =>
                    {
                        udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                        if (udo.Checklists.IsRowFilled())
                        {
                            udo.Checklists.Add();
                            udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                        }
                        // These six fields are written through the indexer every time, so a null
                        // in the model is passed on as it is; the four typed fields below keep the
                        // row's existing value when the model has none.
                        udo.Checklists["U_LineNum"] = checklists.U_LineNum;
                        udo.Checklists["U_ItemName"] = checklists.U_ItemName;
                        udo.Checklists["U_ItemValue"] = checklists.U_ItemValue;
                        udo.Checklists["U_MIName"] = checklists.U_MIName;
                        udo.Checklists["U_SerialNo"] = checklists.U_SerialNo;
                        udo.Checklists["U_EquipmentCard"] = checklists.U_EquipmentCard;                   
                        // Links the checklist to its task by reading back the line number set on
                        // the current task row above. The removal step uses this same field to
                        // find the task's rows on a later call.
                        udo.Checklists.U_TaskLineNum = udo.Tasks.U_LineNum;
                        if (checklists.U_ItemCode != null) udo.Checklists.U_ItemCode = checklists.U_ItemCode;
                        if (checklists.U_ItemValueText != null) udo.Checklists.U_ItemValueText = checklists.U_ItemValueText;
                        // U_ItemValueTo is nullable in the model and is unwrapped only after the
                        // null check.
                        if (checklists.U_ItemValueTo != null) udo.Checklists.U_ItemValueTo = checklists.U_ItemValueTo.Value;
                        if (checklists.U_MICode != null) udo.Checklists.U_MICode = checklists.U_MICode;
                        UDFsToUdo(udo.Checklists, checklists);
                   });


                    // Materials go through the same steps as checklists: a null list becomes
                    // empty, rows linked by U_TaskLineNum are removed when defaults are off, and
                    // then the model's rows are appended.
                    if (tasks.Materials == null) tasks.Materials = new List<Material>();
                    if (!tasks.WithDefauls.GetValueOrDefault())
                    {
                        // The same removal as for checklists, written as one chain;
                        // OrderByDescending again buffers all positions before the first
                        // DelRowAtPos runs.
                        udo.Materials.AsAdvanced().IMasterBean.Childs.Where((childBean) => ((IMaterial)childBean).U_TaskLineNum == udo.Tasks.U_LineNum).Select(item => item.GetCurrentLine()).OrderByDescending(item => item).ForEach(i => udo.Materials.DelRowAtPos(i));
                    }
                    tasks.Materials.ForEach(materials =>
                    {
                        udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                        if (udo.Materials.IsRowFilled())
                        {
                            udo.Materials.Add();
                            udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                        }
                        // Names, serial number, equipment card, unit and line number are always
                        // written, whether null or not.
                        udo.Materials["U_ItemName"] = materials.U_ItemName;
                        udo.Materials["U_MIName"] = materials.U_MIName;
                        udo.Materials["U_SerialNo"] = materials.U_SerialNo;
                        udo.Materials["U_EquipmentCard"] = materials.U_EquipmentCard;                   
                        udo.Materials["U_UoM"] = materials.U_UoM;
                        udo.Materials["U_LineNum"] = materials.U_LineNum;
                        udo.Materials.U_TaskLineNum = udo.Tasks.U_LineNum;
                        if (materials.U_ItemCode != null) udo.Materials.U_ItemCode = materials.U_ItemCode;
                        if (materials.U_RevisionCode != null) udo.Materials.U_RevisionCode = materials.U_RevisionCode;
                        if (materials.U_MICode != null) udo.Materials.U_MICode = materials.U_MICode;
                        // Quantity and the two hour fields are converted to double before they are
                        // stored.
                        if (materials.U_Quantity != null) udo.Materials.U_Quantity = (double)materials.U_Quantity.Value;
                        if (materials.U_WhsCode != null) udo.Materials.U_WhsCode = materials.U_WhsCode;
                        if (materials.U_IssueType != null) udo.Materials.U_IssueType = materials.U_IssueType;
                        if (materials.U_Hours != null) udo.Materials.U_Hours = (double)materials.U_Hours.Value;
                        if (materials.U_TotalHours != null) udo.Materials.U_TotalHours = (double)materials.U_TotalHours.Value;
                        if (materials.U_Safety != null) udo.Materials.U_Safety = materials.U_Safety.Value;
                        UDFsToUdo(udo.Materials, materials);
                   });


                    // Tools follow the same null, removal and append steps as materials, keyed by
                    // the same task line number.
                    if (tasks.Tools == null) tasks.Tools = new List<Tool>();
                    if (!tasks.WithDefauls.GetValueOrDefault())
                    {
                        udo.Tools.AsAdvanced().IMasterBean.Childs.Where((childBean) => ((ITool)childBean).U_TaskLineNum == udo.Tasks.U_LineNum).Select(item => item.GetCurrentLine()).OrderByDescending(item => item).ForEach(i => udo.Tools.DelRowAtPos(i));
                    }
                    tasks.Tools.ForEach(tools =>
                    {
                        udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                        if (udo.Tools.IsRowFilled())
                        {
                            udo.Tools.Add();
                            udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                        }
                        udo.Tools["U_ItemName"] = tools.U_ItemName;
                        udo.Tools["U_MIName"] = tools.U_MIName;
                        udo.Tools["U_SerialNo"] = tools.U_SerialNo;
                        udo.Tools["U_EquipmentCard"] = tools.U_EquipmentCard;                   
                        udo.Tools["U_UoM"] = tools.U_UoM;
                        udo.Tools["U_LineNum"] = tools.U_LineNum;
                        // The task link comes from the current task row, not from the tool model.
                        udo.Tools.U_TaskLineNum = udo.Tasks.U_LineNum;
                        if (tools.U_ItemCode != null) udo.Tools.U_ItemCode = tools.U_ItemCode;
                        if (tools.U_RevisionCode != null) udo.Tools.U_RevisionCode = tools.U_RevisionCode;
                        if (tools.U_MICode != null) udo.Tools.U_MICode = tools.U_MICode;
                        if (tools.U_Description != null) udo.Tools.U_Description = tools.U_Description;
                        if (tools.U_Quantity != null) udo.Tools.U_Quantity = (double)tools.U_Quantity.Value;
                        if (tools.U_WhsCode != null) udo.Tools.U_WhsCode = tools.U_WhsCode;
                        if (tools.U_IssueType != null) udo.Tools.U_IssueType = tools.U_IssueType;
                        if (tools.U_Hours != null) udo.Tools.U_Hours = (double)tools.U_Hours.Value;
                        if (tools.U_TotalHours != null) udo.Tools.U_TotalHours = (double)tools.U_TotalHours.Value;
                        // This method sets U_MO and U_Duration only for tools, and they follow the
                        // same skip-when-null rule as the other typed fields.
                        if (tools.U_MO != null) udo.Tools.U_MO = tools.U_MO;
                        if (tools.U_Duration != null) udo.Tools.U_Duration = tools.U_Duration.Value;
                        if (tools.U_Safety != null) udo.Tools.U_Safety = tools.U_Safety.Value;
                        UDFsToUdo(udo.Tools, tools);
                   });

                });
            }
            // Route tasks are handled like tasks, except that each row is also tied to a route
            // template and its checklists link through U_RouteTaskLineNum.
            if (model.RouteTasks != null)
            {
                model.RouteTasks.ForEach(routeTasks => {
                    udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                    if (udo.RouteTasks.IsRowFilled())
                    {
                        udo.RouteTasks.Add();
                        udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                    }
                    udo.RouteTasks["U_LineNum"] = routeTasks.U_LineNum;
                    // The route template line number is read from whatever row is current in
                    // RouteTemplates. This method sets no line on RouteTemplates, so the value
                    // depends on where the caller left it.
                    udo.RouteTasks.U_TemplateLineNo = udo.RouteTemplates.U_LineNum;
                    if (routeTasks.U_Sequence != null) udo.RouteTasks.U_Sequence = routeTasks.U_Sequence.Value;
                    if (routeTasks.U_TaskCode != null) udo.RouteTasks.U_TaskCode = routeTasks.U_TaskCode;
                    if (routeTasks.U_TaskName != null) udo.RouteTasks.U_TaskName = routeTasks.U_TaskName;
                    if (routeTasks.U_Trade != null) udo.RouteTasks.U_Trade = routeTasks.U_Trade;
                    if (routeTasks.U_EstimatedDuration != null) udo.RouteTasks.U_EstimatedDuration = routeTasks.U_EstimatedDuration.Value;
                    if (routeTasks.U_PeopleRequired != null) udo.RouteTasks.U_PeopleRequired = routeTasks.U_PeopleRequired.Value;
                    UDFsToUdo(udo.RouteTasks, routeTasks);

                    if (routeTasks.RouteChecklists == null) routeTasks.RouteChecklists = new List<RouteChecklist>();
                    // As for task checklists, this is the child sequence that the filter narrows
                    // to rows whose U_RouteTaskLineNum matches the current route task.
                    var childs = udo.RouteChecklists.AsAdvanced().IMasterBean.Childs;


                    if (!routeTasks.WithDefauls.Value)
                    {
                        // Positions are buffered and deleted from the highest down, as for task
                        // checklists.
                        foreach (var i in childs.Where((childBean) => ((IRouteChecklist)childBean).U_RouteTaskLineNum == udo.RouteTasks.U_LineNum)
                                                .Select(item => item.GetCurrentLine())
                                                .OrderByDescending(item => item)) // Descending order is safer for line deletion
                        {

                            udo.RouteChecklists.DelRowAtPos(i);
                        }

                    }
                    routeTasks.RouteChecklists.ForEach(routeChecklists =>
                    {
                        udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                        if (udo.RouteChecklists.IsRowFilled())
                        {
                            udo.RouteChecklists.Add();
                            udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                        }
                        udo.RouteChecklists["U_LineNum"] = routeChecklists.U_LineNum;
                        udo.RouteChecklists["U_ItemName"] = routeChecklists.U_ItemName;
                        udo.RouteChecklists["U_ItemValue"] = routeChecklists.U_ItemValue;
                        udo.RouteChecklists["U_MIName"] = routeChecklists.U_MIName;
                        udo.RouteChecklists["U_SerialNo"] = routeChecklists.U_SerialNo;
                        udo.RouteChecklists["U_EquipmentCard"] = routeChecklists.U_EquipmentCard;                   
                        // Links the row to its route task through the line number read back from
                        // the current route task row.
                        udo.RouteChecklists.U_RouteTaskLineNum = udo.RouteTasks.U_LineNum;
                        if (routeChecklists.U_ItemCode != null) udo.RouteChecklists.U_ItemCode = routeChecklists.U_ItemCode;
                        if (routeChecklists.U_ItemValueText != null) udo.RouteChecklists.U_ItemValueText = routeChecklists.U_ItemValueText;
                        if (routeChecklists.U_ItemValueTo != null) udo.RouteChecklists.U_ItemValueTo = routeChecklists.U_ItemValueTo.Value;
                        if (routeChecklists.U_MICode != null) udo.RouteChecklists.U_MICode = routeChecklists.U_MICode;
                        UDFsToUdo(udo.RouteChecklists, routeChecklists);
                   });

                });
            }
            // Route materials hang off the route template, not off a route task, so they are
            // written in one flat loop after the route tasks.
            if (model.RouteMaterials != null)
            {
                // The flag lives outside the lambda and is captured by it, so once it is set false
                // after the first item it stays false. With three route materials, only the first
                // one's WithDefauls decides whether rows are removed.
                var routeMaterialsFirstPass = true;
                model.RouteMaterials.ForEach(routeMaterials =>
                    {
                        // This check runs inside the loop, but removes rows only on the first
                        // pass. With defaults off, it removes every route material row of the
                        // current route template before any of the model's rows are added.
                        if (!routeMaterials.WithDefauls.Value && routeMaterialsFirstPass)
                        {
                            // Rows are matched by U_TemplateLineNo against the current route
                            // template line, the same value written into each new row below. An
                            // empty RouteMaterials list never enters this loop, so the existing
                            // rows stay.
                            udo.RouteMaterials.AsAdvanced().IMasterBean.Childs.Where((childBean) => ((IRouteMaterial)childBean).U_TemplateLineNo == udo.RouteTemplates.U_LineNum).Select(item => item.GetCurrentLine()).OrderByDescending(item => item).ForEach(i => udo.RouteMaterials.DelRowAtPos(i));
                        }
                        // Cleared whether or not rows were removed, so a later item with defaults
                        // off cannot remove the rows already added in this loop.
                        routeMaterialsFirstPass = false;


                    // Same reuse-or-append step as for every other collection.
                    udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                    if (udo.RouteMaterials.IsRowFilled())
                    {
                        udo.RouteMaterials.Add();
                        udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                    }
                        udo.RouteMaterials["U_ItemName"] = routeMaterials.U_ItemName;
                        udo.RouteMaterials["U_MIName"] = routeMaterials.U_MIName;
                        udo.RouteMaterials["U_SerialNo"] = routeMaterials.U_SerialNo;
                        udo.RouteMaterials["U_UoM"] = routeMaterials.U_UoM;
                        udo.RouteMaterials["U_LineNum"] = routeMaterials.U_LineNum;
                        udo.RouteMaterials.U_TemplateLineNo = udo.RouteTemplates.U_LineNum;
                        if (routeMaterials.U_MaterialListCode != null) udo.RouteMaterials.U_MaterialListCode = routeMaterials.U_MaterialListCode;
                        if (routeMaterials.U_MaterialListDesc != null) udo.RouteMaterials.U_MaterialListDesc = routeMaterials.U_MaterialListDesc;
                        if (routeMaterials.U_MaterialListClass != null) udo.RouteMaterials.U_MaterialListClass = routeMaterials.U_MaterialListClass;
                        if (routeMaterials.U_ItemCode != null) udo.RouteMaterials.U_ItemCode = routeMaterials.U_ItemCode;
                        if (routeMaterials.U_RevisionCode != null) udo.RouteMaterials.U_RevisionCode = routeMaterials.U_RevisionCode;
                        if (routeMaterials.U_MICode != null) udo.RouteMaterials.U_MICode = routeMaterials.U_MICode;
                        // Unlike task materials, the equipment card here is a typed field that is
                        // set only when it is not null.
                        if (routeMaterials.U_EquipmentCard != null) udo.RouteMaterials.U_EquipmentCard = routeMaterials.U_EquipmentCard;
                        if (routeMaterials.U_Quantity != null) udo.RouteMaterials.U_Quantity = (double)routeMaterials.U_Quantity.Value;
                        if (routeMaterials.U_WhsCode != null) udo.RouteMaterials.U_WhsCode = routeMaterials.U_WhsCode;
                        if (routeMaterials.U_IssueType != null) udo.RouteMaterials.U_IssueType = routeMaterials.U_IssueType;
                        if (routeMaterials.U_Hours != null) udo.RouteMaterials.U_Hours = (double)routeMaterials.U_Hours.Value;
                        if (routeMaterials.U_TotalHours != null) udo.RouteMaterials.U_TotalHours = (double)routeMaterials.U_TotalHours.Value;
                        if (routeMaterials.U_Safety != null) udo.RouteMaterials.U_Safety = routeMaterials.U_Safety.Value;
                        UDFsToUdo(udo.RouteMaterials, routeMaterials);
                   });
                
            }
            // Route tools mirror route materials: one flat loop under the current route template,
            // with removal decided by the first item only.
            if (model.RouteTools != null)
            {
                // Captured by the lambda in the same way as routeMaterialsFirstPass.
                var routeToolsFirstPass = true;
                model.RouteTools.ForEach(routeTools =>
                    {
                        // This check also removes rows only on the first pass. With defaults
                        // off it clears every route tool row under the current route template
                        // before any of the model's rows are added.
                        if (!routeTools.WithDefauls.Value && routeToolsFirstPass)
                        {
                            udo.RouteTools.AsAdvanced().IMasterBean.Childs.Where((childBean) => ((IRouteTool)childBean).U_TemplateLineNo == udo.RouteTemplates.U_LineNum).Select(item => item.GetCurrentLine()).OrderByDescending(item => item).ForEach(i => udo.RouteTools.DelRowAtPos(i));
                        }
                        routeToolsFirstPass = false;


                    udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                    if (udo.RouteTools.IsRowFilled())
                    {
                        udo.RouteTools.Add();
                        udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                    }
                        udo.RouteTools["U_ItemName"] = routeTools.U_ItemName;
                        udo.RouteTools["U_MIName"] = routeTools.U_MIName;
                        udo.RouteTools["U_SerialNo"] = routeTools.U_SerialNo;
                        udo.RouteTools["U_EquipmentCard"] = routeTools.U_EquipmentCard;                   
                        udo.RouteTools["U_UoM"] = routeTools.U_UoM;
                        udo.RouteTools["U_LineNum"] = routeTools.U_LineNum;
                        // Tied to the current route template, the same value the removal above
                        // matched on.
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
                        UDFsToUdo(udo.RouteTools, routeTools);
                   });
                
            }
            // Runs after every collection is written, so it sees the document with all rows in
            // place. It receives the same model, including the empty child lists substituted
            // above.
            MapAdditionalModelToUdo(model, udo);
        }
        #endregion
    }
}
