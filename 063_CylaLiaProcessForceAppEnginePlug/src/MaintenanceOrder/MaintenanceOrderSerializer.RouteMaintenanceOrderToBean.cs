/*
 * Copies one route maintenance order model, with its nested tasks, checklists, materials and
 * tools, onto the row collections of a maintenance order document bean. The route order row is
 * positioned or appended first. Its line number is then stamped onto every task, material and tool
 * row written after it, while each checklist row takes the line number of the task row just
 * written. Before each child list is written, rows already linked to the same parent line may be
 * deleted, depending on WithDefauls. Only non-null model values are copied, so a null keeps the
 * bean's current value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    public partial class MaintenanceOrderSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder, IMaintenanceOrder>
    {
        /// <summary>
        /// Writes one route order and its children into udo. Each call fills the trailing route row
        /// or appends a new one, so successive calls build successive route rows. Both arguments
        /// must be non-null, and routeMaintenanceOrders.WithDefauls must hold a value because its
        /// Value is read without a check. The model's RouteTasks, RouteMaterials and RouteTools
        /// lists are replaced by empty lists when null, so the caller's object is changed as a side
        /// effect.
        /// </summary>
        private void RouteMaintenanceOrderToBean(IMaintenanceOrder udo, RouteMaintenanceOrder routeMaintenanceOrders)
        {
            // Moves to the last route row. Example: with 3 rows the current line becomes index 2;
            // if that row is filled, Add makes 4 rows and the next SetCurrentLine picks index 3.
            // An unfilled trailing row is written into rather than a second row being added.
            udo.RouteMaintenanceOrders.SetCurrentLine(udo.RouteMaintenanceOrders.Count - 1);
            if ((udo.RouteMaintenanceOrders as IAdvancedUDOChildBean).IsRowFilled())
            {
                udo.RouteMaintenanceOrders.Add();
                udo.RouteMaintenanceOrders.SetCurrentLine(udo.RouteMaintenanceOrders.Count - 1);
            }
            // Each field below is copied only when the model value is non-null. A null model value
            // leaves whatever the current row already holds, which for a reused row may be earlier
            // content. The explicit cast from the nullable type cannot throw here because the
            // check has just proved a value is present.
            if (routeMaintenanceOrders.U_Sequence != null)
            {
                udo.RouteMaintenanceOrders.U_Sequence = (int)routeMaintenanceOrders.U_Sequence;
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
                // Enum fields are converted by an explicit cast of the model's value, which does
                // not check that the value names a defined YesNoType member, so an undefined
                // number is stored as it is.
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
                // The order type is converted by the same unchecked explicit cast into
                // MaintenanceOrderType.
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
            // Duration and hours per day are stored as TimeSpan values, unwrapped from the
            // nullable model fields after the null check.
            if (routeMaintenanceOrders.U_Duration != null)
            {
                udo.RouteMaintenanceOrders.U_Duration = (TimeSpan)routeMaintenanceOrders.U_Duration;
            }
            if (routeMaintenanceOrders.U_HoursPerDay != null)
            {
                udo.RouteMaintenanceOrders.U_HoursPerDay = (TimeSpan)routeMaintenanceOrders.U_HoursPerDay;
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
            // Start date, start time, end date and end time are four separate DateTime fields,
            // each copied on its own, so a model that sets only a date leaves the matching time
            // field as the row had it.
            if (routeMaintenanceOrders.U_StartDate != null)
            {
                udo.RouteMaintenanceOrders.U_StartDate = (DateTime)routeMaintenanceOrders.U_StartDate;
            }
            if (routeMaintenanceOrders.U_StartTime != null)
            {
                udo.RouteMaintenanceOrders.U_StartTime = (DateTime)routeMaintenanceOrders.U_StartTime;
            }
            if (routeMaintenanceOrders.U_EndDate != null)
            {
                udo.RouteMaintenanceOrders.U_EndDate = (DateTime)routeMaintenanceOrders.U_EndDate;
            }
            if (routeMaintenanceOrders.U_EndTime != null)
            {
                udo.RouteMaintenanceOrders.U_EndTime = (DateTime)routeMaintenanceOrders.U_EndTime;
            }
            if (routeMaintenanceOrders.U_Percent != null)
            {
                udo.RouteMaintenanceOrders.U_Percent = (double)routeMaintenanceOrders.U_Percent;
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
            // User-defined fields are copied after the fixed fields, onto the same current route
            // row.
            this.UDFsToUdo(udo.RouteMaintenanceOrders, routeMaintenanceOrders, true);
            // A null task list becomes empty so the ForEach below runs zero times. Deletion of
            // existing task rows still happens when WithDefauls is false, so a null list with
            // WithDefauls false clears this route line's tasks without adding any.
            if (routeMaintenanceOrders.RouteTasks == null)
            {
                routeMaintenanceOrders.RouteTasks = new List<Models.Models.MaintenanceOrder.RouteTask>();
            }
            // Takes all child rows held by the task collection's master bean, which can include
            // tasks of other route lines, so the filter below must pick out the ones linked to
            // this route line.
            var origRouteTasksList = (udo.RouteTasks as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, task rows already linked to this route line through
            // U_MainOrderLineNo are removed before the model's tasks are written. When it is true
            // they stay, and the model's tasks are added after them.
            if (!routeMaintenanceOrders.WithDefauls.Value)
            {
                // Line numbers are sorted highest first, so each deletion can only shift rows
                // above those still waiting to be removed. OrderByDescending also reads the whole
                // filtered sequence before yielding its first item, so deleting rows does not
                // disturb the enumeration of Childs.
                foreach (var child in origRouteTasksList.Where(childBean => (childBean as IRouteTask).U_MainOrderLineNo == udo.RouteMaintenanceOrders.U_LineNum).Select(t => t.LineNum).OrderByDescending(t => t))
                {
                    udo.RouteTasks.DelRowAtPos(child);
                }
            }
            routeMaintenanceOrders.RouteTasks.ForEach(routeTasks =>
            {
                // Each task uses the same fill-or-append step as the route row: reuse the last row
                // when it is not filled, otherwise add one and move onto it.
                udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                if ((udo.RouteTasks as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RouteTasks.Add();
                    udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                }
                // Links the task to its route row. This reads the route row's U_LineNum, so the
                // route row must already be current, as it stays for the whole method.
                udo.RouteTasks.U_MainOrderLineNo = udo.RouteMaintenanceOrders.U_LineNum;
                if (routeTasks.U_Sequence != null)
                {
                    udo.RouteTasks.U_Sequence = (int)routeTasks.U_Sequence;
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
                    // Estimated duration and people required are assigned from Value with no
                    // explicit cast, so the model's underlying types convert implicitly to the
                    // bean's field types.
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
                // User-defined fields of the task go onto the task row just written, before its
                // checklists move the checklist collection.
                this.UDFsToUdo(udo.RouteTasks, routeTasks, true);
                // A null checklist list becomes empty. As with tasks, existing checklist rows for
                // this task can still be deleted below even when nothing is added.
                if (routeTasks.RouteChecklists == null)
                {
                    routeTasks.RouteChecklists = new List<Models.Models.MaintenanceOrder.RouteChecklist>();
                }
                // All checklist rows of the master bean, across every task, so the filter below
                // narrows them to the current task.
                var origRouteChecklistsList = (udo.RouteChecklists as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Checklist removal is decided per task by that task's own WithDefauls. Rows are
                // matched by the current task row's U_LineNum, which is read after the task row
                // was positioned or appended above.
                if (!routeTasks.WithDefauls.Value)
                {
                    // Same highest-first deletion as for tasks, with the whole sequence buffered
                    // before the first delete.
                    foreach (var child in origRouteChecklistsList.Where(childBean => (childBean as IRouteChecklist).U_RouteTaskLineNum == udo.RouteTasks.U_LineNum).Select(t => t.LineNum).OrderByDescending(t => t))
                    {
                        udo.RouteChecklists.DelRowAtPos(child);
                    }
                }
                // Runs inside the task loop, so udo.RouteTasks still points at the task just
                // written. Example: two tasks with two checklists each give four checklist rows,
                // the first pair carrying the first task's line number and the second pair the
                // second task's.
                routeTasks.RouteChecklists.ForEach(routeChecklists =>
                {
                    // Same fill-or-append step, on the checklist collection.
                    udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                    if ((udo.RouteChecklists as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RouteChecklists.Add();
                        udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                    }
                    // Links the checklist to the current task row, not to the route row.
                    udo.RouteChecklists.U_RouteTaskLineNum = udo.RouteTasks.U_LineNum;
                    if (routeChecklists.U_Sequence != null)
                    {
                        udo.RouteChecklists.U_Sequence = (int)routeChecklists.U_Sequence;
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
                        // The checkpoint type is converted by an unchecked explicit enum cast,
                        // like the YesNoType flags below it.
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
                        // The follow-up source goes through the same unchecked explicit enum cast
                        // into FollowUpSource.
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
                        // The main order status goes through the same unchecked explicit enum cast
                        // into MaintenanceOrderStatus.
                        udo.RouteChecklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(routeChecklists.U_MainOrderStatus.Value);
                    }
                    if (routeChecklists.U_MainOrderPriority != null)
                    {
                        udo.RouteChecklists.U_MainOrderPriority = routeChecklists.U_MainOrderPriority;
                    }
                    // User-defined fields of the checklist are copied last, onto the checklist row
                    // just filled.
                    this.UDFsToUdo(udo.RouteChecklists, routeChecklists, true);
                });
            });
            // Materials are written after all tasks and their checklists. They link to the route
            // row rather than a task, and its U_LineNum is still current because the task loop
            // moves only the task and checklist collections.
            if (routeMaintenanceOrders.RouteMaterials == null)
            {
                routeMaintenanceOrders.RouteMaterials = new List<Models.Models.MaintenanceOrder.RouteMaterial>();
            }
            var origRouteMaterialsList = (udo.RouteMaterials as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The route order's WithDefauls, the same value that governed task deletion, decides
            // whether this line's existing material rows are removed.
            if (!routeMaintenanceOrders.WithDefauls.Value)
            {
                // Highest line number first, with the buffered sequence, for the same reasons as
                // the task deletion.
                foreach (var child in origRouteMaterialsList.Where(childBean => (childBean as IRouteMaterial).U_MainOrderLineNo == udo.RouteMaintenanceOrders.U_LineNum).Select(t => t.LineNum).OrderByDescending(t => t))
                {
                    udo.RouteMaterials.DelRowAtPos(child);
                }
            }
            routeMaintenanceOrders.RouteMaterials.ForEach(routeMaterials =>
            {
                // Same fill-or-append step, on the material collection.
                udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                if ((udo.RouteMaterials as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RouteMaterials.Add();
                    udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                }
                // Links the material to the route row by its line number.
                udo.RouteMaterials.U_MainOrderLineNo = udo.RouteMaintenanceOrders.U_LineNum;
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
                    // The explicit cast converts whatever numeric type the model holds for
                    // quantity into the bean's double. Hours and total hours below are converted
                    // the same way.
                    udo.RouteMaterials.U_Quantity = (double)routeMaterials.U_Quantity.Value;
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
                    udo.RouteMaterials.U_Hours = (double)routeMaterials.U_Hours.Value;
                }
                if (routeMaterials.U_TotalHours != null)
                {
                    udo.RouteMaterials.U_TotalHours = (double)routeMaterials.U_TotalHours.Value;
                }
                if (routeMaterials.U_Safety != null)
                {
                    udo.RouteMaterials.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeMaterials.U_Safety.Value);
                }
                // User-defined fields of the material go onto the material row just filled.
                this.UDFsToUdo(udo.RouteMaterials, routeMaterials, true);
            });
            // Tools follow the same steps as materials, field for field: empty list for null,
            // optional deletion of this route line's rows, then fill-or-append for each tool.
            if (routeMaintenanceOrders.RouteTools == null)
            {
                routeMaintenanceOrders.RouteTools = new List<Models.Models.MaintenanceOrder.RouteTool>();
            }
            var origRouteToolsList = (udo.RouteTools as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The route order's WithDefauls decides tool deletion too, so tasks, materials and
            // tools of one route line are all kept or all cleared together.
            if (!routeMaintenanceOrders.WithDefauls.Value)
            {
                // Highest line number first, with the buffered sequence, as for materials.
                foreach (var child in origRouteToolsList.Where(childBean => (childBean as IRouteTool).U_MainOrderLineNo == udo.RouteMaintenanceOrders.U_LineNum).Select(t => t.LineNum).OrderByDescending(t => t))
                {
                    udo.RouteTools.DelRowAtPos(child);
                }
            }
            routeMaintenanceOrders.RouteTools.ForEach(routeTools =>
            {
                // Same fill-or-append step, on the tool collection.
                udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                if ((udo.RouteTools as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RouteTools.Add();
                    udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                }
                // Links the tool to the route row, which is still the current route line.
                udo.RouteTools.U_MainOrderLineNo = udo.RouteMaintenanceOrders.U_LineNum;
                if (routeTools.U_ToolListCode != null)
                {
                    udo.RouteTools.U_ToolListCode = routeTools.U_ToolListCode;
                }
                if (routeTools.U_ToolListDesc != null)
                {
                    udo.RouteTools.U_ToolListDesc = routeTools.U_ToolListDesc;
                }
                if (routeTools.U_ToolListClass != null)
                {
                    udo.RouteTools.U_ToolListClass = routeTools.U_ToolListClass;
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
                if (routeTools.U_Quantity != null)
                {
                    // Quantity, hours and total hours are converted to double by explicit casts,
                    // as for materials.
                    udo.RouteTools.U_Quantity = (double)routeTools.U_Quantity.Value;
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
                    udo.RouteTools.U_Hours = (double)routeTools.U_Hours.Value;
                }
                if (routeTools.U_TotalHours != null)
                {
                    udo.RouteTools.U_TotalHours = (double)routeTools.U_TotalHours.Value;
                }
                if (routeTools.U_Safety != null)
                {
                    udo.RouteTools.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTools.U_Safety.Value);
                }
                // User-defined fields of the tool are copied last, which ends the writes for this
                // route order.
                this.UDFsToUdo(udo.RouteTools, routeTools, true);
            });
        }
    }
}
