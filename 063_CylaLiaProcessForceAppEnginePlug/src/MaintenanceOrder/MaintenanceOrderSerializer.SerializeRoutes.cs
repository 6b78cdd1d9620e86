/*
 * Copies a maintenance order's route data from the plugin's DTO model into the ProcessForce UDO,
 * writing four UDO child collections in one nested pass. For each route maintenance order it fills
 * a row of RouteMaintenanceOrders. It then writes that order's tasks (and each task's checklists),
 * materials and tools into the UDO's separate child collections, tagging each child row with its
 * parent's line number so the flat collections keep the hierarchy. When a DTO item's WithDefauls
 * is false, existing child rows linked to that parent are deleted before the new ones are written.
 * Each collection's row cursor is shared state: every field write lands on whichever row
 * SetCurrentLine last selected.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    public partial class MaintenanceOrderSerializer : ProcessForceUdoBeanSerializer<Models.Models.MaintenanceOrder.MaintenanceOrder, IMaintenanceOrder>
    {
        /// <summary>
        /// Handles only the route section of the serializer and works purely by moving UDO row
        /// cursors and assigning properties. The RouteMaintenanceOrders cursor stays on the current
        /// route order for the whole outer lambda, because the nested loops only move the other
        /// collections' cursors. The link values and deletion filters below depend on that. No
        /// route maintenance order row is deleted here; rows are only reused or added.
        /// </summary>
        private void Serialize(IMaintenanceOrder udo, Models.Models.MaintenanceOrder.MaintenanceOrder dto)
        {
            // Each DTO item gets its own UDO row, in list order, chosen by the reuse-or-add step
            // below.
            dto.RouteMaintenanceOrders.ForEach(routeMaintenanceOrders =>
            {
                // Points at the last row so the check below can decide whether that row can be
                // reused.
                udo.RouteMaintenanceOrders.SetCurrentLine(udo.RouteMaintenanceOrders.Count - 1);

                if ((udo.RouteMaintenanceOrders as IAdvancedUDOChildBean).IsRowFilled())
                {
                    { udo.RouteMaintenanceOrders.Add(); udo.RouteMaintenanceOrders.SetCurrentLine(udo.RouteMaintenanceOrders.Count - 1); };
                }

                // Written through the string indexer and unconditionally, unlike the guarded
                // fields below. Child rows and the deletion filters read it back through the
                // U_LineNum property to link to this row.
                udo.RouteMaintenanceOrders["U_LineNum"] = routeMaintenanceOrders.U_LineNum;
                // Every field from here on is copied only when the DTO value is non-null, so a
                // null in the DTO leaves the row's existing or default value in place rather than
                // clearing it. Nullable values are unwrapped with .Value only after the check.
                if (routeMaintenanceOrders.U_Sequence != null)
                {
                    udo.RouteMaintenanceOrders.U_Sequence = routeMaintenanceOrders.U_Sequence.Value;
                }
                if (routeMaintenanceOrders.U_Code != null)
                {
                    udo.RouteMaintenanceOrders.U_Code = routeMaintenanceOrders.U_Code;
                }
                if (routeMaintenanceOrders.U_MICode != null)
                {
                    udo.RouteMaintenanceOrders.U_MICode = routeMaintenanceOrders.U_MICode;
                }
                if (routeMaintenanceOrders.U_MIName != null)
                {
                    udo.RouteMaintenanceOrders.U_MIName = routeMaintenanceOrders.U_MIName;
                }
                if (routeMaintenanceOrders.U_ProblemCode != null)
                {
                    udo.RouteMaintenanceOrders.U_ProblemCode = routeMaintenanceOrders.U_ProblemCode;
                }
                if (routeMaintenanceOrders.U_MIClassCode != null)
                {
                    udo.RouteMaintenanceOrders.U_MIClassCode = routeMaintenanceOrders.U_MIClassCode;
                }
                if (routeMaintenanceOrders.U_MICategoryCode != null)
                {
                    udo.RouteMaintenanceOrders.U_MICategoryCode = routeMaintenanceOrders.U_MICategoryCode;
                }
                if (routeMaintenanceOrders.U_MI != null)
                {
                    // Enum fields are converted by explicit cast, which in C# maps by underlying
                    // numeric value, not by name: a DTO value of 1 becomes whichever YesNoType
                    // member has value 1. The two sides must keep the same numbering for the
                    // meaning to carry over.
                    udo.RouteMaintenanceOrders.U_MI = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaintenanceOrders.U_MI.Value);
                }
                if (routeMaintenanceOrders.U_MODoc != null)
                {
                    udo.RouteMaintenanceOrders.U_MODoc = routeMaintenanceOrders.U_MODoc;
                }
                if (routeMaintenanceOrders.U_MIExclude != null)
                {
                    udo.RouteMaintenanceOrders.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaintenanceOrders.U_MIExclude.Value);
                }
                if (routeMaintenanceOrders.U_MODependent != null)
                {
                    udo.RouteMaintenanceOrders.U_MODependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaintenanceOrders.U_MODependent.Value);
                }
                if (routeMaintenanceOrders.U_JobScope != null)
                {
                    udo.RouteMaintenanceOrders.U_JobScope = routeMaintenanceOrders.U_JobScope;
                }
                if (routeMaintenanceOrders.U_MOType != null)
                {
                    // Same value-based cast, here into the UDO's MaintenanceOrderType enum.
                    udo.RouteMaintenanceOrders.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(routeMaintenanceOrders.U_MOType.Value);
                }
                if (routeMaintenanceOrders.U_HasAdvRelation != null)
                {
                    udo.RouteMaintenanceOrders.U_HasAdvRelation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaintenanceOrders.U_HasAdvRelation.Value);
                }
                if (routeMaintenanceOrders.U_AdvRelationType != null)
                {
                    udo.RouteMaintenanceOrders.U_AdvRelationType = routeMaintenanceOrders.U_AdvRelationType;
                }
                if (routeMaintenanceOrders.U_MOPriority != null)
                {
                    udo.RouteMaintenanceOrders.U_MOPriority = routeMaintenanceOrders.U_MOPriority;
                }
                if (routeMaintenanceOrders.U_MOClassCode != null)
                {
                    udo.RouteMaintenanceOrders.U_MOClassCode = routeMaintenanceOrders.U_MOClassCode;
                }
                if (routeMaintenanceOrders.U_MOCategoryCode != null)
                {
                    udo.RouteMaintenanceOrders.U_MOCategoryCode = routeMaintenanceOrders.U_MOCategoryCode;
                }
                if (routeMaintenanceOrders.U_Duration != null)
                {
                    udo.RouteMaintenanceOrders.U_Duration = routeMaintenanceOrders.U_Duration.Value;
                }
                if (routeMaintenanceOrders.U_HoursPerDay != null)
                {
                    udo.RouteMaintenanceOrders.U_HoursPerDay = routeMaintenanceOrders.U_HoursPerDay.Value;
                }
                if (routeMaintenanceOrders.U_Remaining != null)
                {
                    udo.RouteMaintenanceOrders.U_Remaining = routeMaintenanceOrders.U_Remaining;
                }
                if (routeMaintenanceOrders.U_Warranty != null)
                {
                    udo.RouteMaintenanceOrders.U_Warranty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaintenanceOrders.U_Warranty.Value);
                }
                if (routeMaintenanceOrders.U_Complete != null)
                {
                    udo.RouteMaintenanceOrders.U_Complete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaintenanceOrders.U_Complete.Value);
                }
                if (routeMaintenanceOrders.U_StartDate != null)
                {
                    udo.RouteMaintenanceOrders.U_StartDate = routeMaintenanceOrders.U_StartDate.Value;
                }
                if (routeMaintenanceOrders.U_StartTime != null)
                {
                    udo.RouteMaintenanceOrders.U_StartTime = routeMaintenanceOrders.U_StartTime.Value;
                }
                if (routeMaintenanceOrders.U_EndDate != null)
                {
                    udo.RouteMaintenanceOrders.U_EndDate = routeMaintenanceOrders.U_EndDate.Value;
                }
                if (routeMaintenanceOrders.U_EndTime != null)
                {
                    udo.RouteMaintenanceOrders.U_EndTime = routeMaintenanceOrders.U_EndTime.Value;
                }
                if (routeMaintenanceOrders.U_Percent != null)
                {
                    // The DTO value is explicitly converted to double to match the UDO property.
                    udo.RouteMaintenanceOrders.U_Percent = (double)routeMaintenanceOrders.U_Percent.Value;
                }
                if (routeMaintenanceOrders.U_Dependent != null)
                {
                    udo.RouteMaintenanceOrders.U_Dependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaintenanceOrders.U_Dependent.Value);
                }
                if (routeMaintenanceOrders.U_Source != null)
                {
                    udo.RouteMaintenanceOrders.U_Source = routeMaintenanceOrders.U_Source;
                }
                if (routeMaintenanceOrders.U_Dependence != null)
                {
                    udo.RouteMaintenanceOrders.U_Dependence = routeMaintenanceOrders.U_Dependence;
                }
                if (routeMaintenanceOrders.U_Branch != null)
                {
                    udo.RouteMaintenanceOrders.U_Branch = routeMaintenanceOrders.U_Branch;
                }
                if (routeMaintenanceOrders.U_MO != null)
                {
                    udo.RouteMaintenanceOrders.U_MO = routeMaintenanceOrders.U_MO;
                }
                if (routeMaintenanceOrders.U_Print != null)
                {
                    udo.RouteMaintenanceOrders.U_Print = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaintenanceOrders.U_Print.Value);
                }

                // Runs after all standard fields, on the same current row, so whatever UDFsToUdo
                // writes for this item is applied last.
                UDFsToUdo(udo.RouteMaintenanceOrders, routeMaintenanceOrders, true);

                // A missing task list is replaced by an empty one on the DTO itself, so the
                // caller's object is changed. This keeps the ForEach below from throwing and still
                // lets the deletion step run. With WithDefauls false and no tasks supplied, every
                // existing task linked to this order is removed and none are added.
                if (routeMaintenanceOrders.RouteTasks == null)
                {
                    routeMaintenanceOrders.RouteTasks = new System.Collections.Generic.List<RouteTask>();
                }
                // Takes the child beans from the master bean; the filter below inspects them to
                // find task rows already in the UDO.
                var routeTasksChilds = (udo.RouteTasks as IAdvancedUDOChildBean).IMasterBean.Childs;
                // When WithDefauls is true, existing linked tasks are kept and the DTO tasks are
                // written alongside them. When it is false, the linked tasks are replaced.
                if (!(bool)routeMaintenanceOrders.WithDefauls)
                {
                    // Selects positions of task rows whose U_MainOrderLineNo equals the current
                    // route order's line number, read back from the row just written.
                    // OrderByDescending buffers every position before the first deletion, so the
                    // Childs sequence is fully read before any row disappears.
                    foreach (var deleteteLine in routeTasksChilds.Where(childBean => (childBean as IRouteTask).U_MainOrderLineNo == udo.RouteMaintenanceOrders.U_LineNum).Select(s => s.GetCurrentLine()).OrderByDescending(line => line))
                    {
                        // Deleting from the highest position down keeps the remaining positions
                        // valid. With rows 2 and 5 to remove, deleting 5 first leaves row 2 where
                        // it was; deleting 2 first would shift the other row to 4. This runs
                        // before the new tasks are added, so the filter cannot catch them.
                        udo.RouteTasks.DelRowAtPos(deleteteLine);
                    }
                }

                // Tasks go into the UDO's single RouteTasks collection, shared by all route
                // orders; the parent link set below is what ties each row to its order.
                routeMaintenanceOrders.RouteTasks.ForEach(routeTasks =>
                {
                    // Same reuse-or-add row selection as for route orders, applied to the
                    // RouteTasks cursor.
                    udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);

                    if ((udo.RouteTasks as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        { udo.RouteTasks.Add(); udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1); };
                    }

                    // The task's own line number, which its checklists copy into
                    // U_RouteTaskLineNum below.
                    udo.RouteTasks["U_LineNum"] = routeTasks.U_LineNum;

                    // Links the task to its route order by copying the parent row's line number.
                    // It is set on every task regardless of DTO values, and it is the field the
                    // deletion filter above matches on.
                    udo.RouteTasks.U_MainOrderLineNo = udo.RouteMaintenanceOrders.U_LineNum;
                    if (routeTasks.U_Sequence != null)
                    {
                        udo.RouteTasks.U_Sequence = routeTasks.U_Sequence.Value;
                    }
                    if (routeTasks.U_TaskCode != null)
                    {
                        udo.RouteTasks.U_TaskCode = routeTasks.U_TaskCode;
                    }
                    if (routeTasks.U_TaskName != null)
                    {
                        udo.RouteTasks.U_TaskName = routeTasks.U_TaskName;
                    }
                    if (routeTasks.U_Trade != null)
                    {
                        udo.RouteTasks.U_Trade = routeTasks.U_Trade;
                    }
                    if (routeTasks.U_EstimatedDuration != null)
                    {
                        udo.RouteTasks.U_EstimatedDuration = routeTasks.U_EstimatedDuration.Value;
                    }
                    if (routeTasks.U_PeopleRequired != null)
                    {
                        udo.RouteTasks.U_PeopleRequired = routeTasks.U_PeopleRequired.Value;
                    }
                    if (routeTasks.U_Done != null)
                    {
                        udo.RouteTasks.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTasks.U_Done.Value);
                    }

                    // Applied after the task's standard fields and before its checklists move any
                    // other cursor.
                    UDFsToUdo(udo.RouteTasks, routeTasks, true);

                    // As with tasks, a null checklist list becomes empty on the DTO, so deletion
                    // of linked checklists still runs when WithDefauls is false.
                    if (routeTasks.RouteChecklists == null)
                    {
                        routeTasks.RouteChecklists = new System.Collections.Generic.List<RouteChecklist>();
                    }
                    // Child beans used to find checklist rows already attached to the current
                    // task.
                    var routeChecklistsChilds = (udo.RouteChecklists as IAdvancedUDOChildBean).IMasterBean.Childs;
                    // WithDefauls here is the task's own flag, so each task decides separately
                    // whether its existing checklists are replaced or kept.
                    if (!(bool)routeTasks.WithDefauls)
                    {
                        // Matches checklists whose U_RouteTaskLineNum equals the current task
                        // row's line number. They are deleted highest position first, for the same
                        // reason as the task deletion.
                        foreach (var deleteteLine in routeChecklistsChilds.Where(childBean => (childBean as IRouteChecklist).U_RouteTaskLineNum == udo.RouteTasks.U_LineNum).Select(s => s.GetCurrentLine()).OrderByDescending(line => line))
                        {
                            udo.RouteChecklists.DelRowAtPos(deleteteLine);
                        }
                    }

                    // Checklists are nested under the task loop because their link value comes
                    // from the RouteTasks cursor, which must still point at the current task while
                    // they are written.
                    routeTasks.RouteChecklists.ForEach(routeChecklists =>
                    {
                        udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);

                        if ((udo.RouteChecklists as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            { udo.RouteChecklists.Add(); udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1); };
                        }

                        udo.RouteChecklists["U_LineNum"] = routeChecklists.U_LineNum;

                        // Links the checklist to its task, not to the route order. In this method
                        // checklists carry no route order line number, so a checklist ties to its
                        // order only through its task.
                        udo.RouteChecklists.U_RouteTaskLineNum = udo.RouteTasks.U_LineNum;
                        if (routeChecklists.U_Sequence != null)
                        {
                            udo.RouteChecklists.U_Sequence = routeChecklists.U_Sequence.Value;
                        }
                        if (routeChecklists.U_CheckCode != null)
                        {
                            udo.RouteChecklists.U_CheckCode = routeChecklists.U_CheckCode;
                        }
                        if (routeChecklists.U_CheckScope != null)
                        {
                            udo.RouteChecklists.U_CheckScope = routeChecklists.U_CheckScope;
                        }
                        if (routeChecklists.U_Type != null)
                        {
                            // Value-based enum cast into CheckpointType, as with the other enum
                            // fields.
                            udo.RouteChecklists.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(routeChecklists.U_Type.Value);
                        }
                        if (routeChecklists.U_RequiredEntry != null)
                        {
                            udo.RouteChecklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_RequiredEntry.Value);
                        }
                        if (routeChecklists.U_Done != null)
                        {
                            udo.RouteChecklists.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_Done.Value);
                        }
                        if (routeChecklists.U_MeterType != null)
                        {
                            udo.RouteChecklists.U_MeterType = routeChecklists.U_MeterType;
                        }
                        if (routeChecklists.U_ReadingDocNo != null)
                        {
                            udo.RouteChecklists.U_ReadingDocNo = routeChecklists.U_ReadingDocNo;
                        }
                        if (routeChecklists.U_Aspect != null)
                        {
                            udo.RouteChecklists.U_Aspect = routeChecklists.U_Aspect;
                        }
                        if (routeChecklists.U_AspectDescription != null)
                        {
                            udo.RouteChecklists.U_AspectDescription = routeChecklists.U_AspectDescription;
                        }
                        if (routeChecklists.U_PointType != null)
                        {
                            udo.RouteChecklists.U_PointType = routeChecklists.U_PointType;
                        }
                        if (routeChecklists.U_PointTypeDescription != null)
                        {
                            udo.RouteChecklists.U_PointTypeDescription = routeChecklists.U_PointTypeDescription;
                        }
                        if (routeChecklists.U_MethodCode != null)
                        {
                            udo.RouteChecklists.U_MethodCode = routeChecklists.U_MethodCode;
                        }
                        if (routeChecklists.U_Condition != null)
                        {
                            udo.RouteChecklists.U_Condition = routeChecklists.U_Condition;
                        }
                        if (routeChecklists.U_Findings != null)
                        {
                            udo.RouteChecklists.U_Findings = routeChecklists.U_Findings;
                        }
                        if (routeChecklists.U_MICode != null)
                        {
                            udo.RouteChecklists.U_MICode = routeChecklists.U_MICode;
                        }
                        if (routeChecklists.U_FollowUp != null)
                        {
                            udo.RouteChecklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_FollowUp.Value);
                        }
                        if (routeChecklists.U_SourceFollowUp != null)
                        {
                            udo.RouteChecklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(routeChecklists.U_SourceFollowUp.Value);
                        }
                        if (routeChecklists.U_MemoFollowUp != null)
                        {
                            udo.RouteChecklists.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                        }
                        if (routeChecklists.U_Remarks != null)
                        {
                            udo.RouteChecklists.U_Remarks = routeChecklists.U_Remarks;
                        }
                        if (routeChecklists.U_TemplateMO != null)
                        {
                            udo.RouteChecklists.U_TemplateMO = routeChecklists.U_TemplateMO;
                        }
                        if (routeChecklists.U_MainOrderStatus != null)
                        {
                            // Also a value-based enum cast, into MaintenanceOrderStatus.
                            udo.RouteChecklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(routeChecklists.U_MainOrderStatus.Value);
                        }
                        if (routeChecklists.U_MainOrderPriority != null)
                        {
                            udo.RouteChecklists.U_MainOrderPriority = routeChecklists.U_MainOrderPriority;
                        }

                        // Last write for each checklist row, on the same current row of
                        // RouteChecklists.
                        UDFsToUdo(udo.RouteChecklists, routeChecklists, true);
                    });
                });
                // Materials are handled after all tasks of this route order. A null list becomes
                // an empty one on the DTO so the deletion step below still runs.
                if (routeMaintenanceOrders.RouteMaterials == null)
                {
                    routeMaintenanceOrders.RouteMaterials = new System.Collections.Generic.List<RouteMaterial>();
                }
                // Child beans scanned for material rows already linked to the current route order.
                var routeMaterialsChilds = (udo.RouteMaterials as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Controlled by the route order's WithDefauls, the same flag that governed its
                // tasks.
                if (!(bool)routeMaintenanceOrders.WithDefauls)
                {
                    // Finds material rows whose U_MainOrderLineNo matches the route order's line
                    // number and deletes them highest position first, so earlier positions stay
                    // correct.
                    foreach (var deleteteLine in routeMaterialsChilds.Where(childBean => (childBean as IRouteMaterial).U_MainOrderLineNo == udo.RouteMaintenanceOrders.U_LineNum).Select(s => s.GetCurrentLine()).OrderByDescending(line => line))
                    {
                        udo.RouteMaterials.DelRowAtPos(deleteteLine);
                    }
                }

                // Reuse-or-add row selection on RouteMaterials, followed by the link and the
                // guarded field copies.
                routeMaintenanceOrders.RouteMaterials.ForEach(routeMaterials =>
                {
                    udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);

                    if ((udo.RouteMaterials as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        { udo.RouteMaterials.Add(); udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1); };
                    }

                    udo.RouteMaterials["U_LineNum"] = routeMaterials.U_LineNum;
                    // Links the material to its route order; the RouteMaintenanceOrders cursor has
                    // not moved since the order's row was written.
                    udo.RouteMaterials.U_MainOrderLineNo = udo.RouteMaintenanceOrders.U_LineNum;
                    if (routeMaterials.U_Sequence != null)
                    {
                        udo.RouteMaterials.U_Sequence = routeMaterials.U_Sequence.Value;
                    }
                    if (routeMaterials.U_ItemCode != null)
                    {
                        udo.RouteMaterials.U_ItemCode = routeMaterials.U_ItemCode;
                    }
                    if (routeMaterials.U_ItemName != null)
                    {
                        udo.RouteMaterials.U_ItemName = routeMaterials.U_ItemName;
                    }
                    if (routeMaterials.U_PlannedQty != null)
                    {
                        udo.RouteMaterials.U_PlannedQty = routeMaterials.U_PlannedQty.Value;
                    }
                    if (routeMaterials.U_UoMCode != null)
                    {
                        udo.RouteMaterials.U_UoMCode = routeMaterials.U_UoMCode;
                    }
                    if (routeMaterials.U_Warehouse != null)
                    {
                        udo.RouteMaterials.U_Warehouse = routeMaterials.U_Warehouse;
                    }
                    if (routeMaterials.U_Direction != null)
                    {
                        // Copied like the other nullable fields, with no enum cast.
                        udo.RouteMaterials.U_Direction = routeMaterials.U_Direction.Value;
                    }

                    UDFsToUdo(udo.RouteMaterials, routeMaterials, true);
                });
                // Tools follow materials with the same pattern: a null list is replaced on the
                // DTO, linked rows are optionally deleted, then rows are reused or added.
                if (routeMaintenanceOrders.RouteTools == null)
                {
                    routeMaintenanceOrders.RouteTools = new System.Collections.Generic.List<RouteTool>();
                }
                // Child beans scanned for tool rows already linked to this route order.
                var routeToolsChilds = (udo.RouteTools as IAdvancedUDOChildBean).IMasterBean.Childs;
                if (!(bool)routeMaintenanceOrders.WithDefauls)
                {
                    // Same descending deletion as for materials, matching on U_MainOrderLineNo.
                    foreach (var deleteteLine in routeToolsChilds.Where(childBean => (childBean as IRouteTool).U_MainOrderLineNo == udo.RouteMaintenanceOrders.U_LineNum).Select(s => s.GetCurrentLine()).OrderByDescending(line => line))
                    {
                        udo.RouteTools.DelRowAtPos(deleteteLine);
                    }
                }

                // Each tool goes to the trailing blank row of RouteTools or a newly added one.
                routeMaintenanceOrders.RouteTools.ForEach(routeTools =>
                {
                    udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);

                    if ((udo.RouteTools as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        { udo.RouteTools.Add(); udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1); };
                    }

                    udo.RouteTools["U_LineNum"] = routeTools.U_LineNum;
                    // Links the tool to its route order by the parent row's line number.
                    udo.RouteTools.U_MainOrderLineNo = udo.RouteMaintenanceOrders.U_LineNum;
                    if (routeTools.U_Sequence != null)
                    {
                        udo.RouteTools.U_Sequence = routeTools.U_Sequence.Value;
                    }
                    if (routeTools.U_ToolCode != null)
                    {
                        udo.RouteTools.U_ToolCode = routeTools.U_ToolCode;
                    }
                    if (routeTools.U_ToolName != null)
                    {
                        udo.RouteTools.U_ToolName = routeTools.U_ToolName;
                    }
                    if (routeTools.U_ToolDescription != null)
                    {
                        udo.RouteTools.U_ToolDescription = routeTools.U_ToolDescription;
                    }
                    if (routeTools.U_ToolCount != null)
                    {
                        udo.RouteTools.U_ToolCount = routeTools.U_ToolCount.Value;
                    }
                    if (routeTools.U_UoMCode != null)
                    {
                        udo.RouteTools.U_UoMCode = routeTools.U_UoMCode;
                    }
                    if (routeTools.U_Direction != null)
                    {
                        udo.RouteTools.U_Direction = routeTools.U_Direction.Value;
                    }

                    // Final write for each tool row, after its standard fields.
                    UDFsToUdo(udo.RouteTools, routeTools, true);
                });
            });
        }
    }
}
