/*
 * Copies a maintenance order model's route material and route tool lines onto the order bean, then
 * hands the rest to the base Update and returns its result. Both line sets follow one pattern. For
 * each model line, a row is picked at the end of the bean's collection. The line number and
 * maintenance order link are written, each model field that is not null overwrites the row's
 * field, and the line goes through UDFsToUdo. After each set, the list of model line numbers is
 * passed to the matching DeleteMissing method on the bean.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    public partial class MaintenanceOrderSerializer : ProcessForceUdoBeanSerializer<Models.Models.MaintenanceOrder.MaintenanceOrder, API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder>
    {
        /// <summary>
        /// Rows are addressed through a cursor. SetCurrentLine selects a row, and the typed
        /// properties and the string indexer then read and write that row, so every assignment
        /// inside each loop lands on the row chosen at the loop body's start.
        /// </summary>
        public override API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder Update(API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder udo, Models.Models.MaintenanceOrder.MaintenanceOrder model)
        {
            udo.RouteMaterials.Clear();
            udo.RouteTools.Clear();
            // List.ForEach runs over the model lines in model order. With an empty list nothing is
            // written here, and DeleteMissingRouteMaterials receives an empty list.
            model.RouteMaterials.ForEach(routeMaterials =>
            {
                // Moves to the last row, index Count - 1. An unfilled last row is reused as is,
                // while a filled one gets a new row appended after it. For example, with Count 3
                // and row 2 filled, Add makes Count 4 and the cursor moves to index 3.
                udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                if (udo.RouteMaterials.IsRowFilled())
                {
                    udo.RouteMaterials.Add();
                    udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                }

                // The line number goes in through the string indexer rather than a typed property,
                // and it is written before any other field of the row.
                udo.RouteMaterials["U_LineNum"] = routeMaterials.U_LineNum;

                // Every material line is tied to the route maintenance order line supplied by the
                // model, or to whichever one is current when the model supplies none.
                udo.RouteMaterials.U_MainOrderLineNo = udo.RouteMaintenanceOrders.U_LineNum;
                // Written through the indexer, so the model's value replaces the default assigned
                // just above.
                if (routeMaterials.U_MainOrderLineNo != null)
                {
                    udo.RouteMaterials["U_MainOrderLineNo"] = routeMaterials.U_MainOrderLineNo;
                }

                // From here on, each field is copied only when the model value is not null, so a
                // null leaves whatever the row already holds. The nullable numbers are unwrapped
                // by their casts only after that check, so a missing value never reaches a cast.
                if (routeMaterials.U_MaterialListCode != null)
                {
                    udo.RouteMaterials.U_MaterialListCode = routeMaterials.U_MaterialListCode;
                }
                if (routeMaterials.U_MaterialListDesc != null)
                {
                    udo.RouteMaterials.U_MaterialListDesc = routeMaterials.U_MaterialListDesc;
                }
                if (routeMaterials.U_MaterialListClass != null)
                {
                    udo.RouteMaterials.U_MaterialListClass = routeMaterials.U_MaterialListClass;
                }
                if (routeMaterials.U_ItemCode != null)
                {
                    udo.RouteMaterials.U_ItemCode = routeMaterials.U_ItemCode;
                }
                if (routeMaterials.U_ItemName != null)
                {
                    udo.RouteMaterials.U_ItemName = routeMaterials.U_ItemName;
                }
                if (routeMaterials.U_RevisionCode != null)
                {
                    udo.RouteMaterials.U_RevisionCode = routeMaterials.U_RevisionCode;
                }
                if (routeMaterials.U_MICode != null)
                {
                    udo.RouteMaterials.U_MICode = routeMaterials.U_MICode;
                }
                if (routeMaterials.U_MIName != null)
                {
                    udo.RouteMaterials.U_MIName = routeMaterials.U_MIName;
                }
                if (routeMaterials.U_SerialNo != null)
                {
                    udo.RouteMaterials.U_SerialNo = routeMaterials.U_SerialNo;
                }
                if (routeMaterials.U_EquipmentCard != null)
                {
                    udo.RouteMaterials.U_EquipmentCard = routeMaterials.U_EquipmentCard;
                }
                if (routeMaterials.U_Quantity != null)
                {
                    // For example, a model quantity of 2.5 is written as the double 2.5, while a
                    // null quantity skips this assignment entirely.
                    udo.RouteMaterials.U_Quantity = (double)routeMaterials.U_Quantity;
                }
                if (routeMaterials.U_UoM != null)
                {
                    udo.RouteMaterials.U_UoM = routeMaterials.U_UoM;
                }
                if (routeMaterials.U_WhsCode != null)
                {
                    udo.RouteMaterials.U_WhsCode = routeMaterials.U_WhsCode;
                }
                if (routeMaterials.U_IssueType != null)
                {
                    udo.RouteMaterials.U_IssueType = routeMaterials.U_IssueType;
                }
                if (routeMaterials.U_Hours != null)
                {
                    udo.RouteMaterials.U_Hours = (double)routeMaterials.U_Hours;
                }
                if (routeMaterials.U_TotalHours != null)
                {
                    udo.RouteMaterials.U_TotalHours = (double)routeMaterials.U_TotalHours;
                }
                if (routeMaterials.U_Safety != null)
                {
                    udo.RouteMaterials.U_Safety = (Enums.YesNoType)routeMaterials.U_Safety;
                }

                // Runs after the fixed fields, on the same current row, so it sees the row as
                // filled above.
                this.UDFsToUdo(udo.RouteMaterials, routeMaterials, true);
            });
            // Called once after the whole loop. The line numbers come from the model list rather
            // than from the bean, so every line number written in the loop is in the list passed.
            udo.DeleteMissingRouteMaterials(model.RouteMaterials.Select(e => e.U_LineNum).ToList());
            model.RouteTools.ForEach(routeTools =>
            {
                // Same row choice as for materials: an unfilled last row is reused, otherwise a
                // row is appended and selected.
                udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                if (udo.RouteTools.IsRowFilled())
                {
                    udo.RouteTools.Add();
                    udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                }

                // As with materials, the line number is set before the link and the other fields.
                udo.RouteTools["U_LineNum"] = routeTools.U_LineNum;

                // Links each tool line to the model's route maintenance order line, or to the
                // currently selected one when the model supplies none.
                udo.RouteTools.U_MainOrderLineNo = udo.RouteMaintenanceOrders.U_LineNum;
                if (routeTools.U_MainOrderLineNo != null)
                {
                    udo.RouteTools["U_MainOrderLineNo"] = routeTools.U_MainOrderLineNo;
                }

                if (routeTools.U_ItemCode != null)
                {
                    udo.RouteTools.U_ItemCode = routeTools.U_ItemCode;
                }
                if (routeTools.U_ItemName != null)
                {
                    udo.RouteTools.U_ItemName = routeTools.U_ItemName;
                }
                if (routeTools.U_RevisionCode != null)
                {
                    udo.RouteTools.U_RevisionCode = routeTools.U_RevisionCode;
                }
                if (routeTools.U_MICode != null)
                {
                    udo.RouteTools.U_MICode = routeTools.U_MICode;
                }
                if (routeTools.U_MIName != null)
                {
                    udo.RouteTools.U_MIName = routeTools.U_MIName;
                }
                if (routeTools.U_SerialNo != null)
                {
                    udo.RouteTools.U_SerialNo = routeTools.U_SerialNo;
                }
                if (routeTools.U_EquipmentCard != null)
                {
                    udo.RouteTools.U_EquipmentCard = routeTools.U_EquipmentCard;
                }
                // U_Description, U_MO and U_Duration are copied for tools only. U_Duration is
                // unwrapped to int, and the other numbers to double.
                if (routeTools.U_Description != null)
                {
                    udo.RouteTools.U_Description = routeTools.U_Description;
                }
                if (routeTools.U_Quantity != null)
                {
                    udo.RouteTools.U_Quantity = (double)routeTools.U_Quantity;
                }
                if (routeTools.U_UoM != null)
                {
                    udo.RouteTools.U_UoM = routeTools.U_UoM;
                }
                if (routeTools.U_WhsCode != null)
                {
                    udo.RouteTools.U_WhsCode = routeTools.U_WhsCode;
                }
                if (routeTools.U_IssueType != null)
                {
                    udo.RouteTools.U_IssueType = routeTools.U_IssueType;
                }
                if (routeTools.U_Hours != null)
                {
                    udo.RouteTools.U_Hours = (double)routeTools.U_Hours;
                }
                if (routeTools.U_TotalHours != null)
                {
                    udo.RouteTools.U_TotalHours = (double)routeTools.U_TotalHours;
                }
                if (routeTools.U_MO != null)
                {
                    udo.RouteTools.U_MO = routeTools.U_MO;
                }
                if (routeTools.U_Duration != null)
                {
                    udo.RouteTools.U_Duration = (int)routeTools.U_Duration;
                }
                if (routeTools.U_Safety != null)
                {
                    udo.RouteTools.U_Safety = (Enums.YesNoType)routeTools.U_Safety;
                }

                this.UDFsToUdo(udo.RouteTools, routeTools, true);
            });
            // Runs after the tool loop, in the same way as the material call after its loop.
            udo.DeleteMissingRouteTools(model.RouteTools.Select(e => e.U_LineNum).ToList());

            // The base Update runs last, after both line sets are in place. Its return value is
            // what this method returns.
            return base.Update(udo, model);
        }
    }
}
