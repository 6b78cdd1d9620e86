/*
 * Merges one incoming route maintenance order line into the maintenance order's route-order
 * collection on `udo`, then merges its child rows: route tasks (each with its own nested
 * checklists), route materials and route tools. Each incoming row with `U_LineNum` 0 goes into the
 * last row of the matching collection, or into a newly appended row if the last one is filled. Any
 * other `U_LineNum` is looked up among the existing child beans, and `NotFoundException` is thrown
 * when none matches. Fields are written only when the model supplies a value, so omitted fields
 * keep their stored values, and `_serializerServiceFacade.UDFsToUdo` then copies user-defined
 * fields. Before adding or updating, checklists, materials and tools first delete existing rows of
 * the same parent that are absent from the incoming list or unfilled; route tasks get no such
 * deletion pass.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

using CheckList = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Checklist;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    public partial class MaintenanceOrderSerializer : ProcessForceUdoBeanSerializer<Models.Models.MaintenanceOrder.MaintenanceOrder,
        IMaintenanceOrder>
    {

        /// <summary>
        /// Works as an upsert rather than a pure create. The parent line must be positioned before
        /// its children, because every child stores the parent's `U_LineNum` as its link. The
        /// method also changes its argument: any null child list on the model is replaced by an
        /// empty list.
        /// </summary>
        public void CreateRouteMaintenanceOrder(RouteMaintenanceOrder routeMaintenanceOrders)
        {
            IRouteMaintenanceOrder routeMaintenanceOrdersItem = null;
            if (routeMaintenanceOrders == null)
                return;
            // A line number of 0 marks a new row; any other value must name a row that already
            // exists.
            if (routeMaintenanceOrders.U_LineNum == 0)
            {
                // Moves to the last row and reuses it when it is still blank, appending a row only
                // when it is filled. Example: with Count 3 and row index 2 filled, `Add` makes
                // Count 4 and the cursor moves to index 3; with row 2 blank, index 2 is reused.
                udo.RouteMaintenanceOrder.SetCurrentLine(udo.RouteMaintenanceOrder.Count - 1);
                if (udo.RouteMaintenanceOrder.IsRowFilled())
                {
                    udo.RouteMaintenanceOrder.Add();
                    udo.RouteMaintenanceOrder.SetCurrentLine(udo.RouteMaintenanceOrder.Count - 1);
                }
                // The collection object itself is used as the item, so the writes below go to the
                // row just selected by `SetCurrentLine`.
                routeMaintenanceOrdersItem = udo.RouteMaintenanceOrder;
            }
            else
            {
                var routeMaintenanceOrdersMasterBean = udo.RouteMaintenanceOrder.IMasterBean.Childs;
                // Searches every existing route-order child by `U_LineNum`. A missing row or a
                // bean that is not an `IRouteMaintenanceOrder` both yield null through the `as`
                // cast.
                routeMaintenanceOrdersItem = routeMaintenanceOrdersMasterBean.Where(childBean => childBean.U_LineNum == routeMaintenanceOrders.U_LineNum).FirstOrDefault() as
                                                        IRouteMaintenanceOrder;
                if (routeMaintenanceOrdersItem == null)
                {
                    // The exception key is the interface name joined with "U_LineNum", and its
                    // value is the requested line number, e.g. "IRouteMaintenanceOrder.U_LineNum"
                    // with "7".
                    throw new NotFoundException($"{nameof(IRouteMaintenanceOrder)}.{nameof(LineId.U_LineNum)}", $"{routeMaintenanceOrders.U_LineNum}");
                }
            }

            #region Master data

            // Partial-update pattern used for every field: nullable value types are written only
            // when `HasValue` is true, and references only when non-null. An empty string is not
            // null, so it still overwrites the stored text.
            if (routeMaintenanceOrders.U_EquipmentLineNo.HasValue)
            {
                routeMaintenanceOrdersItem.U_EquipmentLineNo = routeMaintenanceOrders.U_EquipmentLineNo.Value;
            }

            if (routeMaintenanceOrders.U_EquipmentCode != null)
            {
                routeMaintenanceOrdersItem.U_EquipmentCode = routeMaintenanceOrders.U_EquipmentCode;
            }

            if (routeMaintenanceOrders.U_EquipmentName != null)
            {
                routeMaintenanceOrdersItem.U_EquipmentName = routeMaintenanceOrders.U_EquipmentName;
            }

            if (routeMaintenanceOrders.U_Uom != null)
            {
                routeMaintenanceOrdersItem.U_Uom = routeMaintenanceOrders.U_Uom;
            }

            if (routeMaintenanceOrders.U_EquipmentCounterLineNo.HasValue)
            {
                routeMaintenanceOrdersItem.U_EquipmentCounterLineNo = routeMaintenanceOrders.U_EquipmentCounterLineNo.Value;
            }

            if (routeMaintenanceOrders.U_EquipmentCounter != null)
            {
                routeMaintenanceOrdersItem.U_EquipmentCounter = routeMaintenanceOrders.U_EquipmentCounter;
            }

            if (routeMaintenanceOrders.U_Sequence.HasValue)
            {
                routeMaintenanceOrdersItem.U_Sequence = routeMaintenanceOrders.U_Sequence.Value;
            }

            if (routeMaintenanceOrders.U_MPCode != null)
            {
                routeMaintenanceOrdersItem.U_MPCode = routeMaintenanceOrders.U_MPCode;
            }

            if (routeMaintenanceOrders.U_Trigger.HasValue)
            {
                routeMaintenanceOrdersItem.U_Trigger = routeMaintenanceOrders.U_Trigger.Value;
            }

            if (routeMaintenanceOrders.U_EstimatedDuration.HasValue)
            {
                routeMaintenanceOrdersItem.U_EstimatedDuration = routeMaintenanceOrders.U_EstimatedDuration.Value;
            }

            if (routeMaintenanceOrders.U_EstimatedDowntime.HasValue)
            {
                routeMaintenanceOrdersItem.U_EstimatedDowntime = routeMaintenanceOrders.U_EstimatedDowntime.Value;
            }

            if (routeMaintenanceOrders.U_DowntimeUnit.HasValue)
            {
                routeMaintenanceOrdersItem.U_DowntimeUnit = routeMaintenanceOrders.U_DowntimeUnit.Value;
            }

            if (routeMaintenanceOrders.U_MOLinesColorCode != null)
            {
                routeMaintenanceOrdersItem.U_MOLinesColorCode = routeMaintenanceOrders.U_MOLinesColorCode ;
            }
            if (routeMaintenanceOrders.U_MOLinesColorDesc != null)
            {
                routeMaintenanceOrdersItem.U_MOLinesColorDesc = routeMaintenanceOrders.U_MOLinesColorDesc;
            }

            #endregion

            // User-defined fields are copied after the typed fields, onto the same order row.
            _serializerServiceFacade.UDFsToUdo(routeMaintenanceOrdersItem, routeMaintenanceOrders, true);

            #region Child objects Create block RouteTasks

            // Replacing null with an empty list lets the `ForEach` below run without a guard; the
            // caller's model keeps this empty list afterwards.
            if (routeMaintenanceOrders.RouteTasks == null)
            {
                routeMaintenanceOrders.RouteTasks = new List<RouteTask>();
            }

            // Fetched once and used only for looking up existing tasks by line number; new tasks
            // go through the `udo.RouteTasks` cursor instead.
            var routeTasksMasterBean = udo.RouteTasks.IMasterBean.Childs;

            routeMaintenanceOrders.RouteTasks.ForEach(routeTasks =>
            {
                #region Description

                IRouteTask routeTasksItem = null;
                if (routeTasks.U_LineNum == 0)
                {
                    udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                    if (udo.RouteTasks.IsRowFilled())
                    {
                        udo.RouteTasks.Add();
                        udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                    }
                    routeTasksItem = udo.RouteTasks;
                }
                else
                {
                    // The lookup spans every route task, not just those already linked to this
                    // order line.
                    routeTasksItem = routeTasksMasterBean.Where(childBean => childBean.U_LineNum == routeTasks.U_LineNum).FirstOrDefault() as
                                                            IRouteTask;
                    if (routeTasksItem == null)
                    {
                        throw new NotFoundException($"{typeof(IRouteTask).FullName}.{nameof(LineId.U_LineNum)}", $"{routeTasks.U_LineNum}");
                    }
                }
                // The parent link is written even for an existing task. A task found by line
                // number is therefore attached to this order line whatever order it was linked to
                // before.
                routeTasksItem.U_MainOrderLineNo = routeMaintenanceOrdersItem.U_LineNum;

                if (routeTasks.U_Sequence.HasValue)
                {
                    routeTasksItem.U_Sequence = routeTasks.U_Sequence.Value;
                }

                if (routeTasks.U_TaskCode != null)
                {
                    routeTasksItem.U_TaskCode = routeTasks.U_TaskCode;
                }

                if (routeTasks.U_TaskName != null)
                {
                    routeTasksItem.U_TaskName = routeTasks.U_TaskName;
                }

                if (routeTasks.U_Trade != null)
                {
                    routeTasksItem.U_Trade = routeTasks.U_Trade;
                }

                if (routeTasks.U_EstimatedDuration.HasValue)
                {
                    routeTasksItem.U_EstimatedDuration = routeTasks.U_EstimatedDuration.Value;
                }

                if (routeTasks.U_PeopleRequired.HasValue)
                {
                    routeTasksItem.U_PeopleRequired = routeTasks.U_PeopleRequired.Value;
                }

                if (routeTasks.U_Done.HasValue)
                {
                    // The model's numeric value is cast straight to the API enum, with no range
                    // check here.
                    routeTasksItem.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTasks.U_Done.Value);
                }

                // Copies the task's user-defined fields after its typed fields.
                _serializerServiceFacade.UDFsToUdo(routeTasksItem, routeTasks, true);
                #endregion
                #region Child objects Create block RouteChecklists

                // Null checklists become an empty list. With an empty list, the deletion pass
                // below removes every checklist currently linked to this task.
                if (routeTasks.RouteChecklists == null)
                {
                    routeTasks.RouteChecklists = new List<RouteChecklist>();
                }

                var routeChecklistsMasterBean = udo.RouteChecklists.IMasterBean.Childs;

                foreach (var lineToDelete in routeChecklistsMasterBean.Where(childBean => (childBean as IRouteChecklist).U_RouteTaskLineNum == routeTasksItem.U_LineNum &&
                        (!routeTasks.RouteChecklists.Any(routeChecklists => childBean.U_LineNum == routeChecklists.U_LineNum)
                        || !(childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(childBean => childBean.U_LineNum)
                    .OrderByDescending(x => x)
                ) // reverse order, in order to maintain automatic row numbering 
                    udo.RouteChecklists.DelRowAtPos(lineToDelete);

                // Runs after the deletions, so a blank last row that was just removed is not
                // reused by a line-0 checklist.
                routeTasks.RouteChecklists.ForEach(routeChecklists =>
                {
                    #region Description

                    // Checklists follow the same append-or-reuse and lookup rules as the other
                    // collections, driven by `udo.RouteChecklists`.
                    IRouteChecklist routeChecklistsItem = null;
                    if (routeChecklists.U_LineNum == 0)
                    {
                        udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                        if (udo.RouteChecklists.IsRowFilled())
                        {
                            udo.RouteChecklists.Add();
                            udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                        }
                        routeChecklistsItem = udo.RouteChecklists;
                    }
                    else
                    {
                        // Looked up across all checklists; a checklist of another task found here
                        // is moved to the current task by the next assignment.
                        routeChecklistsItem = routeChecklistsMasterBean.Where(childBean => childBean.U_LineNum == routeChecklists.U_LineNum).FirstOrDefault() as
                                                                IRouteChecklist;
                        if (routeChecklistsItem == null)
                        {
                            throw new NotFoundException($"{typeof(IRouteChecklist).FullName}.{nameof(LineId.U_LineNum)}", $"{routeChecklists.U_LineNum}");
                        }
                    }
                    // Reads the task's line number in this same iteration. When the task is new,
                    // `routeTasksItem` is the shared `udo.RouteTasks` cursor, and the next task
                    // would move that cursor.
                    routeChecklistsItem.U_RouteTaskLineNum = routeTasksItem.U_LineNum;

                    if (routeChecklists.U_Sequence.HasValue)
                    {
                        routeChecklistsItem.U_Sequence = routeChecklists.U_Sequence.Value;
                    }

                    if (routeChecklists.U_CheckCode != null)
                    {
                        routeChecklistsItem.U_CheckCode = routeChecklists.U_CheckCode;
                    }

                    if (routeChecklists.U_CheckScope != null)
                    {
                        routeChecklistsItem.U_CheckScope = routeChecklists.U_CheckScope;
                    }

                    if (routeChecklists.U_Type.HasValue)
                    {
                        // Numeric values from the model become API enums by direct cast; the same
                        // holds for `U_RequiredEntry`, `U_Done`, `U_FollowUp`, `U_SourceFollowUp`
                        // and `U_MainOrderStatus` below.
                        routeChecklistsItem.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(routeChecklists.U_Type.Value);
                    }

                    if (routeChecklists.U_RequiredEntry.HasValue)
                    {
                        routeChecklistsItem.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_RequiredEntry.Value);
                    }

                    if (routeChecklists.U_Done.HasValue)
                    {
                        routeChecklistsItem.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_Done.Value);
                    }

                    if (routeChecklists.U_MeterType != null)
                    {
                        routeChecklistsItem.U_MeterType = routeChecklists.U_MeterType;
                    }

                    if (routeChecklists.U_ReadingDocNo != null)
                    {
                        routeChecklistsItem.U_ReadingDocNo = routeChecklists.U_ReadingDocNo;
                    }

                    if (routeChecklists.U_Aspect != null)
                    {
                        routeChecklistsItem.U_Aspect = routeChecklists.U_Aspect;
                    }

                    if (routeChecklists.U_AspectDescription != null)
                    {
                        routeChecklistsItem.U_AspectDescription = routeChecklists.U_AspectDescription;
                    }

                    if (routeChecklists.U_PointType != null)
                    {
                        routeChecklistsItem.U_PointType = routeChecklists.U_PointType;
                    }

                    if (routeChecklists.U_PointTypeDescription != null)
                    {
                        routeChecklistsItem.U_PointTypeDescription = routeChecklists.U_PointTypeDescription;
                    }

                    if (routeChecklists.U_MethodCode != null)
                    {
                        routeChecklistsItem.U_MethodCode = routeChecklists.U_MethodCode;
                    }

                    if (routeChecklists.U_Condition != null)
                    {
                        routeChecklistsItem.U_Condition = routeChecklists.U_Condition;
                    }

                    if (routeChecklists.U_Findings != null)
                    {
                        routeChecklistsItem.U_Findings = routeChecklists.U_Findings;
                    }

                    if (routeChecklists.U_MICode != null)
                    {
                        routeChecklistsItem.U_MICode = routeChecklists.U_MICode;
                    }

                    if (routeChecklists.U_FollowUp.HasValue)
                    {
                        routeChecklistsItem.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_FollowUp.Value);
                    }

                    if (routeChecklists.U_SourceFollowUp.HasValue)
                    {
                        routeChecklistsItem.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(routeChecklists.U_SourceFollowUp.Value);
                    }

                    if (routeChecklists.U_MemoFollowUp != null)
                    {
                        routeChecklistsItem.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                    }

                    if (routeChecklists.U_Remarks != null)
                    {
                        routeChecklistsItem.U_Remarks = routeChecklists.U_Remarks;
                    }

                    if (routeChecklists.U_TemplateMO != null)
                    {
                        routeChecklistsItem.U_TemplateMO = routeChecklists.U_TemplateMO;
                    }

                    if (routeChecklists.U_MainOrderStatus.HasValue)
                    {
                        // The status is taken straight from the model's number; no status
                        // transition is checked here.
                        routeChecklistsItem.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(routeChecklists.U_MainOrderStatus.Value);
                    }

                    if (routeChecklists.U_MainOrderPriority != null)
                    {
                        routeChecklistsItem.U_MainOrderPriority = routeChecklists.U_MainOrderPriority;
                    }

                    // Copies the checklist's user-defined fields last, once all its typed fields
                    // are set.
                    _serializerServiceFacade.UDFsToUdo(routeChecklistsItem, routeChecklists, true);
                    #endregion
                });
                #endregion
            });
            #endregion
            #region Child objects Create block RouteMaterials

            // Null materials become an empty list, which makes the deletion pass remove every
            // material linked to this order line.
            if (routeMaintenanceOrders.RouteMaterials == null)
            {
                routeMaintenanceOrders.RouteMaterials = new List<RouteMaterial>();
            }

            // Fetched once and used both for the deletion pass and for looking up existing
            // material rows by line number.
            var routeMaterialsMasterBean = udo.RouteMaterials.IMasterBean.Childs;

            foreach (var lineToDelete in routeMaterialsMasterBean.Where(childBean => (childBean as IRouteMaterial).U_MainOrderLineNo == routeMaintenanceOrdersItem.U_LineNum &&
                    (!routeMaintenanceOrders.RouteMaterials.Any(routeMaterials => childBean.U_LineNum == routeMaterials.U_LineNum)
                    || !(childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(childBean => childBean.U_LineNum)
                .OrderByDescending(x => x)
            ) // reverse order, in order to maintain automatic row numbering 
                udo.RouteMaterials.DelRowAtPos(lineToDelete);

            routeMaintenanceOrders.RouteMaterials.ForEach(routeMaterials =>
            {
                #region Description

                IRouteMaterial routeMaterialsItem = null;
                if (routeMaterials.U_LineNum == 0)
                {
                    udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                    if (udo.RouteMaterials.IsRowFilled())
                    {
                        udo.RouteMaterials.Add();
                        udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                    }
                    routeMaterialsItem = udo.RouteMaterials;
                }
                else
                {
                    // Searches all materials, so a row found here is relinked to this order line
                    // just below.
                    routeMaterialsItem = routeMaterialsMasterBean.Where(childBean => childBean.U_LineNum == routeMaterials.U_LineNum).FirstOrDefault() as
                                                            IRouteMaterial;
                    if (routeMaterialsItem == null)
                    {
                        throw new NotFoundException($"{typeof(IRouteMaterial).FullName}.{nameof(LineId.U_LineNum)}", $"{routeMaterials.U_LineNum}");
                    }
                }
                // Links the material to the order line through its `U_LineNum`; for a new order
                // line this comes from the current row of the route-order cursor.
                routeMaterialsItem.U_MainOrderLineNo = routeMaintenanceOrdersItem.U_LineNum;

                if (routeMaterials.U_MaterialListCode != null)
                {
                    routeMaterialsItem.U_MaterialListCode = routeMaterials.U_MaterialListCode;
                }

                if (routeMaterials.U_MaterialListDesc != null)
                {
                    routeMaterialsItem.U_MaterialListDesc = routeMaterials.U_MaterialListDesc;
                }

                if (routeMaterials.U_MaterialListClass != null)
                {
                    routeMaterialsItem.U_MaterialListClass = routeMaterials.U_MaterialListClass;
                }

                if (routeMaterials.U_ItemCode != null)
                {
                    routeMaterialsItem.U_ItemCode = routeMaterials.U_ItemCode;
                }

                if (routeMaterials.U_ItemName != null)
                {
                    routeMaterialsItem.U_ItemName = routeMaterials.U_ItemName;
                }

                if (routeMaterials.U_RevisionCode != null)
                {
                    routeMaterialsItem.U_RevisionCode = routeMaterials.U_RevisionCode;
                }

                if (routeMaterials.U_MICode != null)
                {
                    routeMaterialsItem.U_MICode = routeMaterials.U_MICode;
                }

                if (routeMaterials.U_MIName != null)
                {
                    routeMaterialsItem.U_MIName = routeMaterials.U_MIName;
                }

                if (routeMaterials.U_SerialNo != null)
                {
                    routeMaterialsItem.U_SerialNo = routeMaterials.U_SerialNo;
                }

                if (routeMaterials.U_EquipmentCard != null)
                {
                    routeMaterialsItem.U_EquipmentCard = routeMaterials.U_EquipmentCard;
                }

                if (routeMaterials.U_Quantity.HasValue)
                {
                    // Converted to double after the `HasValue` check, so the conversion never sees
                    // null.
                    routeMaterialsItem.U_Quantity = (double)routeMaterials.U_Quantity;
                }

                if (routeMaterials.U_UoM != null)
                {
                    routeMaterialsItem.U_UoM = routeMaterials.U_UoM;
                }

                if (routeMaterials.U_WhsCode != null)
                {
                    routeMaterialsItem.U_WhsCode = routeMaterials.U_WhsCode;
                }

                if (routeMaterials.U_IssueType != null)
                {
                    routeMaterialsItem.U_IssueType = routeMaterials.U_IssueType;
                }

                if (routeMaterials.U_Hours.HasValue)
                {
                    // `U_Hours` and `U_TotalHours` are set separately; neither is computed from
                    // the other here.
                    routeMaterialsItem.U_Hours = (double)routeMaterials.U_Hours.Value;
                }

                if (routeMaterials.U_TotalHours.HasValue)
                {
                    routeMaterialsItem.U_TotalHours = (double)routeMaterials.U_TotalHours.Value;
                }

                if (routeMaterials.U_Safety.HasValue)
                {
                    // The safety flag is cast straight to the yes/no enum.
                    routeMaterialsItem.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaterials.U_Safety.Value);
                }

                // Copies the material's user-defined fields after its typed ones.
                _serializerServiceFacade.UDFsToUdo(routeMaterialsItem, routeMaterials, true);
                #endregion
            });
            #endregion
            #region Child objects Create block RouteTools

            // Null tools become an empty list, so every tool linked to this order line is deleted
            // below.
            if (routeMaintenanceOrders.RouteTools == null)
            {
                routeMaintenanceOrders.RouteTools = new List<RouteTool>();
            }

            var routeToolsMasterBean = udo.RouteTools.IMasterBean.Childs;

            // Same rule as for materials: this order line's tools that are not in the incoming
            // list, or are unfilled, are deleted in descending line order before any update.
            foreach (var lineToDelete in routeToolsMasterBean.Where(childBean => (childBean as IRouteTool).U_MainOrderLineNo == routeMaintenanceOrdersItem.U_LineNum &&
                    (!routeMaintenanceOrders.RouteTools.Any(routeTools => childBean.U_LineNum == routeTools.U_LineNum)
                    || !(childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(childBean => childBean.U_LineNum)
                .OrderByDescending(x => x)
            ) // reverse order, in order to maintain automatic row numbering 
                udo.RouteTools.DelRowAtPos(lineToDelete);

            routeMaintenanceOrders.RouteTools.ForEach(routeTools =>
            {
                #region Description

                IRouteTool routeToolsItem = null;
                if (routeTools.U_LineNum == 0)
                {
                    udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                    if (udo.RouteTools.IsRowFilled())
                    {
                        udo.RouteTools.Add();
                        udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                    }
                    routeToolsItem = udo.RouteTools;
                }
                else
                {
                    // Searches all tools regardless of parent; the assignment after the null check
                    // relinks a found tool to this order line.
                    routeToolsItem = routeToolsMasterBean.Where(childBean => childBean.U_LineNum == routeTools.U_LineNum).FirstOrDefault() as
                                                            IRouteTool;
                    if (routeToolsItem == null)
                    {
                        throw new NotFoundException($"{typeof(IRouteTool).FullName}.{nameof(LineId.U_LineNum)}", $"{routeTools.U_LineNum}");
                    }
                }
                // Overwrites the parent link for both new and existing tools.
                routeToolsItem.U_MainOrderLineNo = routeMaintenanceOrdersItem.U_LineNum;

                if (routeTools.U_ItemCode != null)
                {
                    routeToolsItem.U_ItemCode = routeTools.U_ItemCode;
                }

                if (routeTools.U_ItemName != null)
                {
                    routeToolsItem.U_ItemName = routeTools.U_ItemName;
                }

                if (routeTools.U_RevisionCode != null)
                {
                    routeToolsItem.U_RevisionCode = routeTools.U_RevisionCode;
                }

                if (routeTools.U_MICode != null)
                {
                    routeToolsItem.U_MICode = routeTools.U_MICode;
                }

                if (routeTools.U_MIName != null)
                {
                    routeToolsItem.U_MIName = routeTools.U_MIName;
                }

                if (routeTools.U_SerialNo != null)
                {
                    routeToolsItem.U_SerialNo = routeTools.U_SerialNo;
                }

                if (routeTools.U_EquipmentCard != null)
                {
                    routeToolsItem.U_EquipmentCard = routeTools.U_EquipmentCard;
                }

                if (routeTools.U_Description != null)
                {
                    routeToolsItem.U_Description = routeTools.U_Description;
                }

                if (routeTools.U_Quantity.HasValue)
                {
                    // Converted to double after the `HasValue` check, like `U_Hours` and
                    // `U_TotalHours` below.
                    routeToolsItem.U_Quantity = (double)routeTools.U_Quantity;
                }

                if (routeTools.U_UoM != null)
                {
                    routeToolsItem.U_UoM = routeTools.U_UoM;
                }

                if (routeTools.U_WhsCode != null)
                {
                    routeToolsItem.U_WhsCode = routeTools.U_WhsCode;
                }

                if (routeTools.U_IssueType != null)
                {
                    routeToolsItem.U_IssueType = routeTools.U_IssueType;
                }

                if (routeTools.U_Hours.HasValue)
                {
                    routeToolsItem.U_Hours = (double)routeTools.U_Hours.Value;
                }

                if (routeTools.U_TotalHours.HasValue)
                {
                    routeToolsItem.U_TotalHours = (double)routeTools.U_TotalHours.Value;
                }

                if (routeTools.U_MO != null)
                {
                    routeToolsItem.U_MO = routeTools.U_MO;
                }

                if (routeTools.U_Duration.HasValue)
                {
                    // `U_Duration` is assigned as given, without the double conversion applied to
                    // hours and quantity.
                    routeToolsItem.U_Duration = routeTools.U_Duration.Value;
                }

                if (routeTools.U_Safety.HasValue)
                {
                    routeToolsItem.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTools.U_Safety.Value);
                }

                // Copies the tool's user-defined fields last.
                _serializerServiceFacade.UDFsToUdo(routeToolsItem, routeTools, true);
                #endregion
            });
            #endregion
        }
    }
}
