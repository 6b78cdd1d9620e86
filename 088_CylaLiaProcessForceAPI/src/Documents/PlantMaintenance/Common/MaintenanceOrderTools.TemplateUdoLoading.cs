/*
 * Copies a maintenance order template, looked up by its code, into the route-template row that is
 * current on another template document. It first deletes that row's tasks, materials and tools,
 * then refills them from the source template. Every copied task, material and tool links back to
 * the route row through U_TemplateLineNo. Each copied checklist links through U_RouteTaskLineNum
 * to the task row it was copied with. Two delete helpers walk the child collections backward so
 * that removing a row never skips another. The loader works on whichever RouteTemplates row is
 * current when it is called, so the caller must select that row first.
 */
using System.Linq;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    [Log]
    internal partial class MaintenanceOrderTools
    {
        /// <summary>
        /// The target route row must already be current on udo.RouteTemplates. Nothing is changed
        /// unless looking up templateCode on the freshly created template returns 0, so an unknown
        /// code leaves udo untouched.
        /// </summary>
        [Log]
        internal static void LoadTemplateOrderDataToUdo(string token, string templateCode, IMaintenanceOrderTemplate udo)
        {
            IMaintenanceOrderTemplate templateUdo = UdoFactoryClass.CreateDocument(token, ObjectTypes.MaintenanceOrderTemplate);
            if (templateUdo.GetByKey(templateCode) == 0)
            {
                // This is read once, before the deletes, so both the deletes and the field copying
                // below act on the row the caller selected.
                var routeLineNum = udo.RouteTemplates.U_LineNum;

                DeleteRouteTasksFromUdo(udo, routeLineNum);
                DeleteRouteMaterialsFromUdo(udo, routeLineNum);
                DeleteRouteToolsFromUdo(udo, routeLineNum);

                // A sequence of 0 is treated as unset.
                if (udo.RouteTemplates.U_Sequence == 0)
                {
                    // The row gets the highest sequence plus 10. For example, rows at 10 and 20
                    // give 30, and if every row is 0 this row gets 10.
                    udo.RouteTemplates.U_Sequence = udo.RouteTemplates.Max(x => x.U_Sequence) + 10;
                }
                var r = ((RouteTemplate)udo.RouteTemplates);

                r.U_TemplateCode = templateCode;
                r.U_JobScope = templateUdo.U_JobScope;
                r.U_MICode = templateUdo.U_MICode;
                r.U_MIName = templateUdo.U_MIName;
                r.U_ProblemCode = templateUdo.U_ProblemCode;
                r.U_MIClassCode = templateUdo.U_MIClassCode;
                r.U_MICategoryCode = templateUdo.U_MICategoryCode;
                r.U_MIExclude = templateUdo.U_MIExclude;
                r.U_MOClassCode = templateUdo.U_MOClassCode;
                r.U_MOCategoryCode = templateUdo.U_MOCategoryCode;
                r.U_MOType = templateUdo.U_MOType;
                r.U_MIExclude = templateUdo.U_MIExclude;
                r.U_Dependent = templateUdo.U_MODependent;
                r.U_Duration = templateUdo.U_Duration;
                r.U_HoursPerDay = templateUdo.U_HoursPerDay;
                r.U_MOPriority = templateUdo.U_MOPriority;

                // This route row key is written into U_TemplateLineNo of every task, material and
                // tool added below.
                var supLineNum = r.U_LineNum;

                // Tasks are copied in ascending U_Sequence order, and each one brings along the
                // checklists attached to it in the source template.
                foreach (var item in templateUdo.Tasks.OrderBy(x => x.U_Sequence))
                {
                    // Move to the last task row and reuse it if it is still empty; if it is
                    // filled, Add supplies a new row to write into.
                    udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                    if (((ChildBeans)(udo.RouteTasks)).IsRowFilled())
                    {
                        udo.RouteTasks.Add();
                    }
                    // This is read before the task fields are written so that the checklists
                    // copied below can point at this task row.
                    var subLineNum = udo.RouteTasks.U_LineNum;
                    // Only checklists whose U_TaskLineNum equals the source task's U_LineNum are
                    // copied. All checklists are scanned once per task, so checklists tied to no
                    // task are never copied.
                    foreach (var checklist in templateUdo.Checklists.OrderBy(x => x.U_Sequence))
                    {
                        if (checklist.U_TaskLineNum == item.U_LineNum)
                        {
                            // The same pattern as for tasks applies: reuse the last checklist row
                            // if it is empty, otherwise add one.
                            udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                            var c = ((RouteChecklist)udo.RouteChecklists);
                            if (c.IsRowFilled())
                            {
                                c.Add();
                            }
                            c.U_Sequence = checklist.U_Sequence;
                            c.U_RouteTaskLineNum = subLineNum;
                            c.U_CheckCode = checklist.U_CheckCode;
                            c.U_CheckScope = checklist.U_CheckScope;
                            c.U_Type = checklist.U_Type;
                            c.U_RequiredEntry = checklist.U_RequiredEntry;
                            c.U_MeterType = checklist.U_MeterType;
                            c.U_MICode = checklist.U_MICode;
                            c.U_Aspect = checklist.U_Aspect;
                            c.U_AspectDescription = checklist.U_AspectDescription;
                            c.U_PointType = checklist.U_PointType;
                            c.U_PointTypeDescription = checklist.U_PointTypeDescription;
                            c.U_FollowUp = checklist.U_FollowUp;
                            c.U_SourceFollowUp = checklist.U_SourceFollowUp;
                            c.U_MemoFollowUp = checklist.U_MemoFollowUp;
                            c.U_Remarks = checklist.U_Remarks;
                            c.U_TemplateMO = checklist.U_TemplateMO;

                            c.U_MainOrderStatus = checklist.U_MainOrderStatus;
                            c.U_MainOrderPriority = checklist.U_MainOrderPriority;
                            // Each filled row is committed with Add. Tasks, materials and tools
                            // follow the same fill-then-Add pattern.
                            c.Add();
                        }
                    }
                    // The task fields are written only after the checklist loop. This relies on
                    // that loop leaving the current RouteTasks row where it was.
                    udo.RouteTasks.U_Sequence = item.U_Sequence;
                    udo.RouteTasks.U_TemplateLineNo = supLineNum;
                    udo.RouteTasks.U_TaskCode = item.U_TaskCode;
                    udo.RouteTasks.U_TaskName = item.U_TaskName;
                    udo.RouteTasks.U_Trade = item.U_Trade;
                    udo.RouteTasks.U_EstimatedDuration = item.U_EstimatedDuration;
                    udo.RouteTasks.U_PeopleRequired = item.U_PeopleRequired;
                    udo.RouteTasks.Add();
                }

                // Materials keep the source template's own order. List code, name and class come
                // from the template header, and every other field comes from each material line.
                foreach (var item in templateUdo.Materials)
                {
                    udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                    var m = ((RouteMaterial)udo.RouteMaterials);
                    if (m.IsRowFilled())
                    {
                        m.Add();
                    }
                    m.U_TemplateLineNo = supLineNum;
                    m.U_MaterialListCode = templateUdo.U_MaterialListCode;
                    m.U_MaterialListDesc = templateUdo.U_MaterialListName;
                    m.U_MaterialListClass = templateUdo.U_MaterialListClass;
                    m.U_ItemCode = item.U_ItemCode;
                    m.U_RevisionCode = item.U_RevisionCode;
                    m.U_ItemName = item.U_ItemName;
                    m.U_MICode = item.U_MICode;
                    m.U_MIName = item.U_MIName;
                    m.U_SerialNo = item.U_SerialNo;
                    m.U_EquipmentCard = item.U_EquipmentCard;
                    m.U_Quantity = item.U_Quantity;
                    m.U_UoM = item.U_UoM;
                    m.U_WhsCode = item.U_WhsCode;
                    m.U_IssueType = item.U_IssueType;
                    m.U_Hours = item.U_Hours;
                    m.U_TotalHours = item.U_TotalHours;
                    m.U_Safety = item.U_Safety;

                    m.Add();
                }
                // Tools are copied the same way as materials, but without any material-list header
                // fields.
                foreach (var item in templateUdo.Tools)
                {
                    udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                    var t = ((RouteTool)udo.RouteTools);
                    if (t.IsRowFilled())
                    {
                        t.Add();
                    }
                    t.U_TemplateLineNo = supLineNum;
                    t.U_ItemCode = item.U_ItemCode;
                    t.U_RevisionCode = item.U_RevisionCode;
                    t.U_ItemName = item.U_ItemName;
                    t.U_MICode = item.U_MICode;
                    t.U_MIName = item.U_MIName;
                    t.U_SerialNo = item.U_SerialNo;
                    t.U_EquipmentCard = item.U_EquipmentCard;
                    t.U_Description = item.U_Description;
                    t.U_Quantity = item.U_Quantity;
                    t.U_UoM = item.U_UoM;
                    t.U_WhsCode = item.U_WhsCode;
                    t.U_IssueType = item.U_IssueType;
                    t.U_Hours = item.U_Hours;
                    t.U_TotalHours = item.U_TotalHours;
                    t.U_MO = item.U_MO;
                    t.U_Duration = item.U_Duration;
                    t.U_Safety = item.U_Safety;

                    t.Add();
                }
            }
        }
        /// <summary>
        /// Removes the template's checklist rows whose U_TaskLineNum equals taskLineNum. Walking
        /// from the last index down means that deleting row i never shifts a row that is still to
        /// be visited.
        /// </summary>
        [Log]
        internal static void DeleteChecklistFromUdo(IMaintenanceOrderTemplate udo, int taskLineNum)
        {
            for (int i = udo.Checklists.Count - 1; i >= 0; i--)
            {
                udo.Checklists.SetCurrentLine(i);
                if (udo.Checklists.U_TaskLineNum == taskLineNum)
                {
                    udo.Checklists.DelRowAtPos(i);
                }
            }
        }
        /// <summary>
        /// Removes every route-template row whose U_LineNum equals routeTemplateLineNum, walking
        /// backward for the same reason. For each match, its tasks, materials and tools are deleted
        /// first, while the row is still current, and then the row itself is removed.
        /// </summary>
        [Log]
        internal static void DeleteRouteTemplateFromUdo(IMaintenanceOrderTemplate udo, int routeTemplateLineNum)
        {
            for (int i = udo.RouteTemplates.Count - 1; i >= 0; i--)
            {
                udo.RouteTemplates.SetCurrentLine(i);
                if (udo.RouteTemplates.U_LineNum == routeTemplateLineNum)
                {
                    DeleteRouteTasksFromUdo(udo, udo.RouteTemplates.U_LineNum);
                    DeleteRouteMaterialsFromUdo(udo, udo.RouteTemplates.U_LineNum);
                    DeleteRouteToolsFromUdo(udo, udo.RouteTemplates.U_LineNum);

                    udo.RouteTemplates.DelRowAtPos(i);
                }
            }
        }
    }
}
