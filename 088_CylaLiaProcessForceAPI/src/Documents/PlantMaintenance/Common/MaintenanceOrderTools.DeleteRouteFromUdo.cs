/*
 * Removes a route line from a maintenance order and cascades the removal down through its child
 * collections. The top method scans the route lines. For each match it first deletes the tasks,
 * materials and tools whose main order line number equals the route's line number. Each task's
 * checklists are deleted through the task's own line number. Only then is the route row itself
 * deleted. Every method walks its collection from the last index down, selects the row with
 * SetCurrentLine and reads fields from that current line.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal partial class MaintenanceOrderTools
    {
        internal static void DeleteRouteTemplateFromUdo(IMaintenanceOrder udo, int routeMaintenanceOrderLineNum)
        {
            try
            {
                // Walking backwards keeps unvisited indices stable: in rows A, B, C, deleting B at
                // index 1 shifts only C, which index 2 already checked. Every matching row is
                // removed, not just the first.
                for (int i = udo.RouteMaintenanceOrders.Count - 1; i >= 0; i--)
                {
                    // U_LineNum is read from whichever row is current, so this row must be
                    // selected first.
                    udo.RouteMaintenanceOrders.SetCurrentLine(i);
                    if (udo.RouteMaintenanceOrders.U_LineNum == routeMaintenanceOrderLineNum)
                    {
                        //delete tasks
                        DeleteRouteTasksFromUdo(udo, udo.RouteMaintenanceOrders.U_LineNum);
                        //delete materials
                        DeleteRouteMaterialsFromUdo(udo, udo.RouteMaintenanceOrders.U_LineNum);
                        //delete tools
                        DeleteRouteToolsFromUdo(udo, udo.RouteMaintenanceOrders.U_LineNum);
                        // The children are removed before this row, so no task, material or tool
                        // is left pointing at a route line number that is gone.
                        udo.RouteMaintenanceOrders.DelRowAtPos(i);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        internal static void DeleteRouteTasksFromUdo(IMaintenanceOrder udo, int routeMainOrderLineNum)
        {
            try
            {
                for (int i = udo.RouteTasks.Count - 1; i >= 0; i--)
                {
                    udo.RouteTasks.SetCurrentLine(i);
                    // Tasks link to their route through U_MainOrderLineNo, while checklists link
                    // to the task's own U_LineNum.
                    if (udo.RouteTasks.U_MainOrderLineNo == routeMainOrderLineNum)
                    {
                        //delete checklists
                        DeleteRouteChecklistFromUdo(udo, udo.RouteTasks.U_LineNum);
                        udo.RouteTasks.DelRowAtPos(i);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        internal static void DeleteRouteChecklistFromUdo(IMaintenanceOrder udo, int routeTaskLineNum)
        {
            try
            {
                for (int i = udo.RouteChecklists.Count - 1; i >= 0; i--)
                {
                    udo.RouteChecklists.SetCurrentLine(i);
                    // Checklists belong to tasks rather than routes, so they are matched on the
                    // task line number passed in.
                    if (udo.RouteChecklists.U_RouteTaskLineNum == routeTaskLineNum)
                    {
                        udo.RouteChecklists.DelRowAtPos(i);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        internal static void DeleteRouteMaterialsFromUdo(IMaintenanceOrder udo, int routeMainOrderLineNum)
        {
            try
            {
                for (int i = udo.RouteMaterials.Count - 1; i >= 0; i--)
                {
                    udo.RouteMaterials.SetCurrentLine(i);
                    if (udo.RouteMaterials.U_MainOrderLineNo == routeMainOrderLineNum)
                    {
                        udo.RouteMaterials.DelRowAtPos(i);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        internal static void DeleteRouteToolsFromUdo(IMaintenanceOrder udo, int routeMainOrderLineNum)
        {
            try
            {
                // With an empty collection, Count 0 starts i at -1 and the loop body never runs.
                for (int i = udo.RouteTools.Count - 1; i >= 0; i--)
                {
                    udo.RouteTools.SetCurrentLine(i);
                    if (udo.RouteTools.U_MainOrderLineNo == routeMainOrderLineNum)
                    {
                        udo.RouteTools.DelRowAtPos(i);
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
