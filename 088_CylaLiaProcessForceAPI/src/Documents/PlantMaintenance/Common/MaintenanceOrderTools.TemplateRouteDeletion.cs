using CylaLia.Core;
using CylaLia.ProcessForce.API;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal partial class MaintenanceOrderTools
    {
        /// <summary>
        /// Delete route tasks and checklists by specified route template line number
        /// </summary>
        /// <param name="udo">Maintenance Order of Maintenance Order Template</param>
        /// <param name="routeTemplateLineNum">U_TemplateLineNo</param>
        internal static void DeleteRouteTasksFromUdo(MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo, int routeTemplateLineNum)
        {
            // Walks from the last row down so that deleting row i leaves the positions of rows
            // 0..i-1 unchanged; a forward loop would skip the row that shifts into i after each
            // delete.
            for (int i = udo.RouteTasks.Count - 1; i >= 0; i--)
            {
                // DelRowAtPos and the U_ fields act on the current line, so it must be set before
                // reading the filter field.
                udo.RouteTasks.SetCurrentLine(i);
                if (udo.RouteTasks.U_TemplateLineNo == routeTemplateLineNum)
                {
                    // Checklists are removed before the task row because U_LineNum is read from
                    // the current task line, which no longer exists once the row is deleted.
                    MaintenanceOrderTools.DeleteRouteChecklistFromUdo(udo, udo.RouteTasks.U_LineNum);
                    udo.RouteTasks.DelRowAtPos(i);
                }
            }
        }

        /// <summary>
        /// Delete route checklists by specified route task line number
        /// </summary>
        /// <param name="udo">Maintenance Order of Maintenance Order Template</param>
        /// <param name="routeTaskLineNum">U_RouteTaskLineNum</param>
        internal static void DeleteRouteChecklistFromUdo(MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo, int routeTaskLineNum)
        {
            // Backward loop for the same reason as in DeleteRouteTasksFromUdo; every checklist
            // whose U_RouteTaskLineNum matches is removed, and none is removed when nothing
            // matches or the collection is empty.
            for (int i = udo.RouteChecklists.Count - 1; i >= 0; i--)
            {
                udo.RouteChecklists.SetCurrentLine(i);
                if (udo.RouteChecklists.U_RouteTaskLineNum == routeTaskLineNum)
                {
                    udo.RouteChecklists.DelRowAtPos(i);
                }
            }
        }

        /// <summary>
        /// Delete route materials by specified route template line number
        /// </summary>
        /// <param name="udo">Maintenance Order of Maintenance Order Template</param>
        /// <param name="routeTemplateLineNum">U_TemplateLineNo</param>
        internal static void DeleteRouteMaterialsFromUdo(MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo, int routeTemplateLineNum)
        {

            // Reverse order keeps unvisited row positions stable while rows are deleted.
            for (int i = udo.RouteMaterials.Count - 1; i >= 0; i--)
            {
                udo.RouteMaterials.SetCurrentLine(i);
                if (udo.RouteMaterials.U_TemplateLineNo == routeTemplateLineNum)
                {
                    udo.RouteMaterials.DelRowAtPos(i);
                }
            }

        }

        /// <summary>
        /// Delete route tools by specified route template line number
        /// </summary>
        /// <param name="udo">Maintenance Order of Maintenance Order Template</param>
        /// <param name="routeTemplateLineNum">U_TemplateLineNo</param>
        internal static void DeleteRouteToolsFromUdo(MaintenanceOrderTemplate.IMaintenanceOrderTemplate udo, int routeTemplateLineNum)
        {
            // Reverse order keeps unvisited row positions stable while rows are deleted.
            for (int i = udo.RouteTools.Count - 1; i >= 0; i--)
            {
                udo.RouteTools.SetCurrentLine(i);
                if (udo.RouteTools.U_TemplateLineNo == routeTemplateLineNum)
                {
                    udo.RouteTools.DelRowAtPos(i);
                }
            }

        }

        /// <summary>
        /// Delete maintenance order checklists by specified maintenance order task line number
        /// </summary>
        /// <param name="udo">Maintenance Order</param>
        /// <param name="taskLineNum">U_TaskLineNum</param>
        internal static void DeleteChecklistFromUdo(MaintenanceOrder.IMaintenanceOrder udo, int taskLineNum)
        {
            // Reverse order keeps unvisited row positions stable while rows are deleted; all
            // matching checklists go, not just the first.
            for (int i = udo.Checklists.Count - 1; i >= 0; i--)
            {
                udo.Checklists.SetCurrentLine(i);
                if (udo.Checklists.U_TaskLineNum == taskLineNum)
                {
                    udo.Checklists.DelRowAtPos(i);
                }
            }
        }
    }
}
