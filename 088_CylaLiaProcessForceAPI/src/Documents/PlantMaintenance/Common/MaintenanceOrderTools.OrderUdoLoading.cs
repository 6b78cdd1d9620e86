/*
 * Copies a maintenance order template into the route section of a maintenance order that is
 * already open, writing to whichever route order line is current on the document. The template is
 * loaded by code through the document factory. The current route line's header fields are then
 * overwritten. Tasks are appended in sequence order, each followed by its checklists, then
 * materials and tools. Child rows are tied back to their parents by line numbers captured before
 * writing. TemplateInfo is a small data holder declared alongside.
 */
using System;
using System.Linq;
using CylaLia.Core;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    partial class MaintenanceOrderTools
    {
        /// <summary>
        /// Works on the udo's current RouteMaintenanceOrders line, so callers must position that
        /// line first; every child row written here points back to it.
        /// </summary>
        internal static void LoadTemplateOrderDataToUdo(string token, string templateCode, IMaintenanceOrder udo)
        {
            try
            {
                // The template document is created per call with the caller's token, so it runs
                // under the same session as the order.
                IMaintenanceOrderTemplate template = UdoFactoryClass.CreateDocument(token, ObjectTypes.MaintenanceOrderTemplate) as IMaintenanceOrderTemplate;
                // Any nonzero result from GetByKey ends the method silently, leaving the order
                // exactly as it was; no exception reports a missing template.
                if (template.GetByKey(templateCode) != 0)
                    return;

                // Existing task, material and tool rows are removed by the current route line's
                // number before anything is written, so loading a template onto a route line
                // replaces its rows rather than stacking a second copy.
                int lineNum = udo.RouteMaintenanceOrders.U_LineNum;
                DeleteRouteTasksFromUdo(udo, lineNum);
                DeleteRouteMaterialsFromUdo(udo, lineNum);
                DeleteRouteToolsFromUdo(udo, lineNum);
                // A sequence of zero means the route line has none yet, so it is placed after the
                // highest existing one: with sequences 10, 20 and 0 the maximum is 20 and the line
                // gets 30.
                if (udo.RouteMaintenanceOrders.U_Sequence == 0)
                    udo.RouteMaintenanceOrders.U_Sequence = udo.RouteMaintenanceOrders.Select(x => x.U_Sequence).Max() + 10;
                #region RouteMaintenanceOrders
                // The route line records the template code it was filled from, and the header
                // fields below are copied straight from the template header.
                udo.RouteMaintenanceOrders.U_Code = templateCode;
                udo.RouteMaintenanceOrders.U_JobScope = template.U_JobScope;
                udo.RouteMaintenanceOrders.U_MICode = template.U_MICode;
                udo.RouteMaintenanceOrders.U_MIName = template.U_MIName;
                udo.RouteMaintenanceOrders.U_ProblemCode = template.U_ProblemCode;
                udo.RouteMaintenanceOrders.U_MIClassCode = template.U_MIClassCode;
                udo.RouteMaintenanceOrders.U_MICategoryCode = template.U_MICategoryCode;
                udo.RouteMaintenanceOrders.U_MIExclude = template.U_MIExclude;
                udo.RouteMaintenanceOrders.U_MOClassCode = template.U_MOClassCode;
                udo.RouteMaintenanceOrders.U_MOCategoryCode = template.U_MOCategoryCode;
                udo.RouteMaintenanceOrders.U_MOType = template.U_MOType;
                udo.RouteMaintenanceOrders.U_MIExclude = template.U_MIExclude;
                udo.RouteMaintenanceOrders.U_Dependent = template.U_MODependent;
                udo.RouteMaintenanceOrders.U_Duration = template.U_Duration;
                udo.RouteMaintenanceOrders.U_HoursPerDay = template.U_HoursPerDay;
                udo.RouteMaintenanceOrders.U_MOPriority = template.U_MOPriority;
                #endregion
                #region RouteTasks
                // Captured once so every task, material and tool row links to this route line even
                // after the child collections move their own cursors.
                int routeMaintenanceOrderLineNum = udo.RouteMaintenanceOrders.U_LineNum;
                // Tasks are written in template sequence order, so checklists appended inside the
                // loop follow the task they belong to.
                foreach (MaintenanceOrderTemplate.ITask tempTask in template.Tasks.OrderBy(x => x.U_Sequence))
                {
                    // Each child collection uses the same cursor pattern: jump to the last row,
                    // add a new one only if that row already holds data, fill it, then call Add.
                    // For example, with one filled row, a new row is added, filled, and Add leaves
                    // a blank row that the next pass reuses.
                    udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                    if ((udo.RouteTasks as ChildBeans).IsRowFilled())
                        udo.RouteTasks.Add();
                    // Read before the trailing Add so that checklists point at the task row just
                    // filled and not at the blank row Add creates.
                    int routeTaskLineNum = udo.RouteTasks.U_LineNum;
                    udo.RouteTasks.U_Sequence = tempTask.U_Sequence;
                    udo.RouteTasks.U_MainOrderLineNo = routeMaintenanceOrderLineNum;
                    udo.RouteTasks.U_TaskCode = tempTask.U_TaskCode;
                    udo.RouteTasks.U_TaskName = tempTask.U_TaskName;
                    udo.RouteTasks.U_Trade = tempTask.U_Trade;
                    udo.RouteTasks.U_EstimatedDuration = tempTask.U_EstimatedDuration;
                    udo.RouteTasks.U_PeopleRequired = tempTask.U_PeopleRequired;
                    udo.RouteTasks.Add();
                    #region RouteChecklists
                    // Every template checklist is scanned for each task and filtered by the
                    // template task's own line number, so a checklist is copied only under the
                    // task it was attached to in the template.
                    foreach (MaintenanceOrderTemplate.IChecklist tempCheck in template.Checklists.OrderBy(x => x.U_Sequence))
                    {
                        // This is the template's line number, not the order's; the order-side link
                        // is written as routeTaskLineNum below.
                        if (tempCheck.U_TaskLineNum != tempTask.U_LineNum)
                            continue;
                        udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                        if ((udo.RouteChecklists as ChildBeans).IsRowFilled())
                            udo.RouteChecklists.Add();

                        udo.RouteChecklists.U_Sequence = tempCheck.U_Sequence;
                        udo.RouteChecklists.U_RouteTaskLineNum = routeTaskLineNum;
                        udo.RouteChecklists.U_CheckCode = tempCheck.U_CheckCode;
                        udo.RouteChecklists.U_CheckScope = tempCheck.U_CheckScope;
                        udo.RouteChecklists.U_Type = tempCheck.U_Type;
                        udo.RouteChecklists.U_RequiredEntry = tempCheck.U_RequiredEntry;
                        udo.RouteChecklists.U_MeterType = tempCheck.U_MeterType;
                        udo.RouteChecklists.U_MICode = tempCheck.U_MICode;
                        udo.RouteChecklists.U_Aspect = tempCheck.U_Aspect;
                        udo.RouteChecklists.U_AspectDescription = tempCheck.U_AspectDescription;
                        udo.RouteChecklists.U_PointType = tempCheck.U_PointType;
                        udo.RouteChecklists.U_PointTypeDescription = tempCheck.U_PointTypeDescription;
                        udo.RouteChecklists.U_FollowUp = tempCheck.U_FollowUp;
                        udo.RouteChecklists.U_SourceFollowUp = tempCheck.U_SourceFollowUp;
                        udo.RouteChecklists.U_MemoFollowUp = tempCheck.U_MemoFollowUp;
                        udo.RouteChecklists.U_Remarks = tempCheck.U_Remarks;
                        udo.RouteChecklists.U_TemplateMO = tempCheck.U_TemplateMO;
                        udo.RouteChecklists.U_MainOrderStatus = tempCheck.U_MainOrderStatus;
                        udo.RouteChecklists.U_MainOrderPriority = tempCheck.U_MainOrderPriority;
                        udo.RouteChecklists.Add();
                    }
                    #endregion
                }
                #endregion
                #region RouteMaterials
                // Materials and tools keep the template's collection order, since only tasks and
                // checklists are sorted.
                foreach (MaintenanceOrderTemplate.IMaterial tempMat in template.Materials)
                {
                    udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                    if ((udo.RouteMaterials as ChildBeans).IsRowFilled())
                        udo.RouteMaterials.Add();
                    udo.RouteMaterials.U_MainOrderLineNo = routeMaintenanceOrderLineNum;
                    // The material list code, name and class come from the template header, so
                    // every copied material row carries the same list values.
                    udo.RouteMaterials.U_MaterialListCode = template.U_MaterialListCode;
                    udo.RouteMaterials.U_MaterialListDesc = template.U_MaterialListName;
                    udo.RouteMaterials.U_MaterialListClass = template.U_MaterialListClass;
                    udo.RouteMaterials.U_ItemCode = tempMat.U_ItemCode;
                    udo.RouteMaterials.U_RevisionCode = tempMat.U_RevisionCode;
                    udo.RouteMaterials.U_ItemName = tempMat.U_ItemName;
                    udo.RouteMaterials.U_MICode = tempMat.U_MICode;
                    udo.RouteMaterials.U_MIName = tempMat.U_MIName;
                    udo.RouteMaterials.U_SerialNo = tempMat.U_SerialNo;
                    udo.RouteMaterials.U_EquipmentCard = tempMat.U_EquipmentCard;
                    udo.RouteMaterials.U_Quantity = tempMat.U_Quantity;
                    udo.RouteMaterials.U_UoM = tempMat.U_UoM;
                    udo.RouteMaterials.U_WhsCode = tempMat.U_WhsCode;
                    udo.RouteMaterials.U_IssueType = tempMat.U_IssueType;
                    udo.RouteMaterials.U_Hours = tempMat.U_Hours;
                    udo.RouteMaterials.U_TotalHours = tempMat.U_TotalHours;
                    udo.RouteMaterials.U_Safety = tempMat.U_Safety;
                    udo.RouteMaterials.Add();
                }
                #endregion
                #region RouteTools
                // Tools follow the same blank-row cursor pattern and route-line link as materials.
                foreach (MaintenanceOrderTemplate.ITool tempTool in template.Tools)
                {
                    udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                    if ((udo.RouteTools as ChildBeans).IsRowFilled())
                        udo.RouteTools.Add();

                    udo.RouteTools.U_MainOrderLineNo = routeMaintenanceOrderLineNum;
                    udo.RouteTools.U_ItemCode = tempTool.U_ItemCode;
                    udo.RouteTools.U_RevisionCode = tempTool.U_RevisionCode;
                    udo.RouteTools.U_ItemName = tempTool.U_ItemName;
                    udo.RouteTools.U_MICode = tempTool.U_MICode;
                    udo.RouteTools.U_MIName = tempTool.U_MIName;
                    udo.RouteTools.U_SerialNo = tempTool.U_SerialNo;
                    udo.RouteTools.U_EquipmentCard = tempTool.U_EquipmentCard;
                    udo.RouteTools.U_Description = tempTool.U_Description;
                    udo.RouteTools.U_Quantity = tempTool.U_Quantity;
                    udo.RouteTools.U_UoM = tempTool.U_UoM;
                    udo.RouteTools.U_WhsCode = tempTool.U_WhsCode;
                    udo.RouteTools.U_IssueType = tempTool.U_IssueType;
                    udo.RouteTools.U_Hours = tempTool.U_Hours;
                    udo.RouteTools.U_TotalHours = tempTool.U_TotalHours;
                    udo.RouteTools.U_MO = tempTool.U_MO;
                    udo.RouteTools.U_Duration = tempTool.U_Duration;
                    udo.RouteTools.U_Safety = tempTool.U_Safety;
                    udo.RouteTools.Add();
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Holds a template name with a level, an id and a parent id.
        /// </summary>
        internal class TemplateInfo
        {
            public string TemplateName { get; set; }
            public int Level { get; set; }
            public int Id { get; set; }
            public int ParentId { get; set; }

            /// <summary>
            /// The constructor takes id and parentId before level, which is a different order from
            /// the property declarations, so positional calls must follow this signature.
            /// </summary>
            public TemplateInfo(string templateName, int id, int parentId, int level)
            {
                TemplateName = templateName;
                Level = level;
                Id = id;
                ParentId = parentId;
            }
        }

    }
}
