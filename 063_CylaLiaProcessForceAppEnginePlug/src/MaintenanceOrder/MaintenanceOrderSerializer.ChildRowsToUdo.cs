/*
 * Writes a maintenance order model's child collections into the matching child rows of an
 * IMaintenanceOrder bean: routes, tasks with their nested checklists, materials, tools,
 * attachments and documents. Both methods follow the same steps for each collection. A null model
 * list is replaced with an empty one, and stale bean rows are pruned by line number and fill
 * state. Each model row then either appends a row (line number 0) or updates the bean row with the
 * same line number; NotFoundException is thrown when none is found. Non-null fields are copied and
 * UDFsToUdo finishes the row. The two methods differ mainly in which rows the pruning keeps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    public partial class MaintenanceOrderSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder, IMaintenanceOrder>
    {
        /// <summary>
        /// Every assignment here goes from model into udo, one collection at a time, in the order
        /// routes, tasks (checklists inside each task), materials, tools, attachments, documents.
        /// The model itself changes in two ways only: null lists become empty lists, and unfilled
        /// route rows are dropped from it. A NotFoundException from any collection ends the method.
        /// Collections and rows handled before it have already been written to udo.
        /// </summary>
        public override void UdoToModel(IMaintenanceOrder udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder model)
        {
            // The empty list is stored back on the model. The pruning, the position loop and
            // ForEach below therefore never meet null, and the caller sees an empty list
            // afterwards instead of null.
            if (model.RouteMaintenanceOrders == null)
            {
                model.RouteMaintenanceOrders = new List<RouteMaintenanceOrder>();
            }

            // This prunes the model's own route list, not the bean. Both alternatives in the
            // predicate need childBean.IsRowFilled(). The Any scan runs over this same list, so it
            // always finds the row itself. In effect, a model route survives only when IsRowFilled
            // reports it filled, whatever its line number.
            model.RouteMaintenanceOrders.RemoveAll(childBean => !(((childBean as IRouteMaintenanceOrder).U_LineNum == 0 && childBean.IsRowFilled()) ||
                                                                  model.RouteMaintenanceOrders.Any(routeMaintenanceOrders =>
                                                                      (childBean as IRouteMaintenanceOrder).U_LineNum == routeMaintenanceOrders.U_LineNum &&
                                                                      childBean.IsRowFilled())
                                                                  )
            );

            var masterBean = ((udo.RouteMaintenanceOrders as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean);

            for (var i = udo.RouteMaintenanceOrders.Count; i > 1; i--)
            {
                if (!model.RouteMaintenanceOrders.Any(x => x.U_LineNum == i - 1))
                {
                    udo.RouteMaintenanceOrders.DelRowAtPos(i - 1);
                }
            }

            // Each model route is written in list order. Rows with line number 0 are appended or
            // reuse an empty trailing row; the rest must already exist in the bean.
            model.RouteMaintenanceOrders.ForEach((Action<RouteMaintenanceOrder>) delegate(RouteMaintenanceOrder routeMaintenanceOrders)
            {
                IRouteMaintenanceOrder routeMaintenanceOrderItem = null;
                // Line number 0 marks a route that has no bean row yet.
                if (routeMaintenanceOrders.U_LineNum == 0)
                {
                    // The cursor moves to the last bean row. If that row is still empty it is
                    // reused; otherwise a row is added and the cursor moves onto it. Example: 3
                    // rows with the last one filled. Add makes 4 rows and the cursor goes to
                    // position 3. Two new routes in a row therefore get two separate rows, because
                    // the first fills the row the second would reuse.
                    udo.RouteMaintenanceOrders.SetCurrentLine(udo.RouteMaintenanceOrders.Count - 1);
                    if ((udo.RouteMaintenanceOrders as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RouteMaintenanceOrders.Add();
                        udo.RouteMaintenanceOrders.SetCurrentLine(udo.RouteMaintenanceOrders.Count - 1);
                    }

                    // The child bean object is used as the handle for its current line. The field
                    // assignments below land on the row the cursor was just placed on.
                    routeMaintenanceOrderItem = udo.RouteMaintenanceOrders;
                }
                else
                {
                    // Existing routes are looked up by U_LineNum among the rows returned by
                    // ToDbDataSource(). The first match wins.
                    routeMaintenanceOrderItem = (IRouteMaintenanceOrder) udo.RouteMaintenanceOrders.ToDbDataSource()
                        .FirstOrDefault(childBean => (childBean as IRouteMaintenanceOrder).U_LineNum == routeMaintenanceOrders.U_LineNum);
                    // The exception names the field and the missing value. Being thrown inside
                    // ForEach, it stops the remaining routes, while routes written before it keep
                    // their new values.
                    if (routeMaintenanceOrderItem == null)
                        throw new NotFoundException(
                            $"{nameof(IRouteMaintenanceOrder)}.{nameof(IRouteMaintenanceOrder.U_LineNum)}",
                            $"{routeMaintenanceOrders.U_LineNum}");
                }

                // Only non-null model fields are copied, so null means leave the bean's value
                // unchanged. A field can never be cleared to null through this path.
                if (routeMaintenanceOrders.U_CodeRoute != null)
                {
                    routeMaintenanceOrderItem.U_CodeRoute = routeMaintenanceOrders.U_CodeRoute;
                }

                if (routeMaintenanceOrders.U_NameRoute != null)
                {
                    routeMaintenanceOrderItem.U_NameRoute = routeMaintenanceOrders.U_NameRoute;
                }

                if (routeMaintenanceOrders.U_Safety != null)
                {
                    routeMaintenanceOrderItem.U_Safety = routeMaintenanceOrders.U_Safety;
                }

                if (routeMaintenanceOrders.U_Notes != null)
                {
                    routeMaintenanceOrderItem.U_Notes = routeMaintenanceOrders.U_Notes;
                }

                // UDFsToUdo runs after the standard fields for the same bean row and model row,
                // here with two arguments.
                UDFsToUdo(routeMaintenanceOrderItem, routeMaintenanceOrders);
            });

            // Same null-to-empty step as for routes. With an empty task list, the position loop
            // below deletes every task position from 1 upward.
            if (model.Tasks == null)
            {
                model.Tasks = new List<Task>();
            }

            // The Childs list is captured once. The RemoveAll just below prunes it, and the
            // lookups for existing tasks later search it rather than ToDbDataSource().
            List<IUDOChildBean> tasksMasterBean =
                ((udo.Tasks as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean).Childs;

            tasksMasterBean.RemoveAll(childBean => !(model.Tasks.Any(tasks =>
                                                                  (childBean as ITask).U_LineNum ==
                                                                  tasks.U_LineNum) ||
                                                     (childBean as IAdvancedUDOChildBean).IsRowFilled())
            );

            masterBean = ((udo.Tasks as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean);

            for (var i = udo.Tasks.Count; i > 1; i--)
            {
                if (!model.Tasks.Any(x => x.U_LineNum == i - 1))
                {
                    udo.Tasks.DelRowAtPos(i - 1);
                }
            }

            // Each model task is written and then its checklists are synchronised before the next
            // task starts. The checklist collection therefore sees the bean rows as left by all
            // earlier tasks.
            model.Tasks.ForEach((Action<Task>) delegate(Task tasks)
            {
                ITask tasksItem = null;
                // A task with line number 0 gets the last bean row if it is empty, or a newly
                // added row otherwise.
                if (tasks.U_LineNum == 0)
                {
                    udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                    if ((udo.Tasks as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Tasks.Add();
                        udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                    }

                    tasksItem = udo.Tasks;
                }
                else
                {
                    // The lookup searches the Childs list pruned above, matching U_LineNum only.
                    // The direct cast expects the match to be an ITask.
                    tasksItem = (ITask) tasksMasterBean.FirstOrDefault(childBean =>
                        (childBean as ITask).U_LineNum == tasks.U_LineNum);
                    if (tasksItem == null)
                        throw new NotFoundException(
                            $"{nameof(ITask)}.{nameof(ITask.U_LineNum)}",
                            $"{tasks.U_LineNum}");
                }

                // Numeric and flag fields are nullable on the model. .Value unwraps them only
                // after the null check, so a missing value leaves the bean untouched.
                if (tasks.U_Sequence != null)
                {
                    tasksItem.U_Sequence = tasks.U_Sequence.Value;
                }

                if (tasks.U_TaskCode != null)
                {
                    tasksItem.U_TaskCode = tasks.U_TaskCode;
                }

                if (tasks.U_TaskName != null)
                {
                    tasksItem.U_TaskName = tasks.U_TaskName;
                }

                if (tasks.U_Trade != null)
                {
                    tasksItem.U_Trade = tasks.U_Trade;
                }

                if (tasks.U_EstimatedDuration != null)
                {
                    tasksItem.U_EstimatedDuration = tasks.U_EstimatedDuration.Value;
                }

                if (tasks.U_PeopleRequired != null)
                {
                    tasksItem.U_PeopleRequired = tasks.U_PeopleRequired.Value;
                }

                if (tasks.U_Done != null)
                {
                    tasksItem.U_Done = tasks.U_Done.Value;
                }

                // UDFsToUdo finishes the task row before its checklists are processed.
                UDFsToUdo(tasksItem, tasks);
                // The empty list is stored on the task. With no checklists, the selection below
                // matches every row of the checklist collection and all of them are deleted.
                if (tasks.Checklists == null)
                {
                    tasks.Checklists = new List<Checklist>();
                }

                // Childs is read fresh for every task, so it reflects the deletions and additions
                // made while the previous task's checklists were handled. The match set below is
                // only the current task's checklists.
                List<IUDOChildBean> checklistsMasterBean =
                    ((udo.Checklists as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean).Childs;
                // Selects rows that match no checklist of this task by both line number and task
                // line, together with every unfilled row. Their positions are then deleted from
                // highest to lowest so that earlier deletions do not shift the positions still
                // waiting. Example: rows at positions 1, 4 and 2 are deleted in the order 4, 2, 1.
                foreach (var row in checklistsMasterBean
                    .Where(childBean =>
                        !tasks.Checklists.Any(checklists =>
                            (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IChecklist)
                            .U_LineNum == checklists.U_LineNum &&
                            (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IChecklist)
                            .U_TaskLine == checklists.U_TaskLine) || !((childBean as IAdvancedUDOChildBean).IsRowFilled()))
                    .Select(childBean => childBean.GetLineNum())
                    .OrderByDescending(x => x))
                {
                    udo.Checklists.DelRowAtPos(row);
                }

                // Each checklist of the current task is written in list order.
                tasks.Checklists.ForEach((Action<Checklist>) delegate(Checklist checklists)
                {
                    IChecklist checklistsItem = null;
                    // The new-row test reads U_LineNumChklist, while the lookup for existing rows
                    // below matches on U_LineNum and U_TaskLine.
                    if (checklists.U_LineNumChklist == 0)
                    {
                        // The append-or-reuse step is the same as for tasks: reuse an empty last
                        // row, otherwise add one and move the cursor onto it.
                        udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                        if ((udo.Checklists as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.Checklists.Add();
                            udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                        }

                        checklistsItem = udo.Checklists;
                    }
                    else
                    {
                        // Existing checklist rows are identified by the pair U_LineNum and
                        // U_TaskLine, so the same line number can occur under different task
                        // lines. The first row matching both is used.
                        checklistsItem = (IChecklist) checklistsMasterBean.FirstOrDefault(childBean =>
                                                                                          (childBean as
                                                                                              CylaLia.ProcessForce.API
                                                                                              .Documents
                                                                                              .PlantMaintenance
                                                                                              .MaintenanceOrder
                                                                                              .IChecklist).U_LineNum ==
                                                                                          checklists.U_LineNum
                                                                                          &&
                                                                                          (childBean as
                                                                                              CylaLia.ProcessForce.API
                                                                                              .Documents
                                                                                              .PlantMaintenance
                                                                                              .MaintenanceOrder
                                                                                              .IChecklist)
                                                                                          .U_TaskLine ==
                                                                                          checklists.U_TaskLine);
                        // The message reports only U_LineNum, even though the lookup also required
                        // U_TaskLine to match.
                        if (checklistsItem == null)
                            throw new NotFoundException(
                                $"{nameof(IChecklist)}.{nameof(IChecklist.U_LineNum)}",
                                $"{checklists.U_LineNum}");
                    }

                    // A new checklist row is tied to a task line only when the model supplies
                    // U_TaskLine. A null leaves whatever the reused or added row already holds.
                    if (checklists.U_TaskLine != null)
                    {
                        checklistsItem.U_TaskLine = checklists.U_TaskLine;
                    }

                    if (checklists.U_Description != null)
                    {
                        checklistsItem.U_Description = checklists.U_Description;
                    }

                    if (checklists.U_ObservationsText != null)
                    {
                        checklistsItem.U_ObservationsText = checklists.U_ObservationsText;
                    }

                    if (checklists.U_Done != null)
                    {
                        checklistsItem.U_Done = checklists.U_Done.Value;
                    }

                    // UDFsToUdo ends each checklist row. The inner ForEach then moves to the next
                    // checklist of the same task.
                    UDFsToUdo(checklistsItem, checklists);
                });
            });

            // Materials follow the task pattern. With an empty list, every material position from
            // 1 upward is deleted by the sweep below.
            if (model.Materials == null)
            {
                model.Materials = new List<Material>();
            }

            // This list is captured once; it is pruned next and searched later for existing
            // materials.
            List<IUDOChildBean> materialsMasterBean =
                ((udo.Materials as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean).Childs;

            // A row is removed only when it is both unmatched by U_LineNum and unfilled. Filled
            // unmatched rows survive this step and are left to the position sweep.
            materialsMasterBean.RemoveAll(childBean => !(model.Materials.Any(materials =>
                                                                  ((childBean as IMaterial).U_LineNum ==
                                                                   materials.U_LineNum)) ||
                                                     (childBean as IAdvancedUDOChildBean).IsRowFilled())
            );

            masterBean = ((udo.Materials as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean);

            // Descending sweep: position p stays only if some model material has U_LineNum p.
            // Deleting from the top keeps the lower positions still to be checked in place.
            for (var i = udo.Materials.Count; i > 1; i--)
            {
                if (!model.Materials.Any(x => x.U_LineNum == i - 1))
                {
                    udo.Materials.DelRowAtPos(i - 1);
                }
            }

            // Each model material is written into an appended, reused or existing bean row.
            model.Materials.ForEach((Action<Material>) delegate(Material materials)
            {
                IMaterial materialsItem = null;
                // Line number 0 means a new material. An empty last row is reused; otherwise Add
                // creates one.
                if (materials.U_LineNum == 0)
                {
                    udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                    if ((udo.Materials as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Materials.Add();
                        udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                    }

                    materialsItem = udo.Materials;
                }
                else
                {
                    // The lookup searches the pruned Childs list for the first row with the same
                    // U_LineNum. If none is found, NotFoundException is thrown and later materials
                    // are skipped.
                    materialsItem = (IMaterial) materialsMasterBean.FirstOrDefault(childBean =>
                        ((childBean as IMaterial).U_LineNum == materials.U_LineNum));
                    if (materialsItem == null)
                        throw new NotFoundException(
                            $"{nameof(IMaterial)}.{nameof(IMaterial.U_LineNum)}",
                            $"{materials.U_LineNum}");
                }

                // From here each material field is copied only when the model value is non-null.
                if (materials.U_ItemCode != null)
                {
                    materialsItem.U_ItemCode = materials.U_ItemCode;
                }

                if (materials.U_RevisionCode != null)
                {
                    materialsItem.U_RevisionCode = materials.U_RevisionCode;
                }

                if (materials.U_MICode != null)
                {
                    materialsItem.U_MICode = materials.U_MICode;
                }

                if (materials.U_EquipmentCard != null)
                {
                    materialsItem.U_EquipmentCard = materials.U_EquipmentCard;
                }

                // Quantity, hours and total hours are unwrapped and explicitly cast to double
                // before being stored on the bean.
                if (materials.U_Quantity != null)
                {
                    materialsItem.U_Quantity = (double) materials.U_Quantity.Value;
                }

                if (materials.U_WhsCode != null)
                {
                    materialsItem.U_WhsCode = materials.U_WhsCode;
                }

                if (materials.U_IssueType != null)
                {
                    materialsItem.U_IssueType = materials.U_IssueType;
                }

                if (materials.U_Hours != null)
                {
                    materialsItem.U_Hours = (double) materials.U_Hours.Value;
                }

                if (materials.U_TotalHours != null)
                {
                    materialsItem.U_TotalHours = (double) materials.U_TotalHours.Value;
                }

                if (materials.U_Safety != null)
                {
                    materialsItem.U_Safety = materials.U_Safety.Value;
                }

                // U_Locked is copied like the other flags: only when present, otherwise the bean
                // keeps its value.
                if (materials.U_Locked != null)
                {
                    materialsItem.U_Locked = materials.U_Locked.Value;
                }

                // UDFsToUdo completes the material row with two arguments, as for every collection
                // in this method.
                UDFsToUdo(materialsItem, materials);
            });

            // Tools use the same sequence: null-to-empty, RemoveAll, position sweep, then per-row
            // writes.
            if (model.Tools == null)
            {
                model.Tools = new List<Tool>();
            }

            // This Childs list is captured once for the pruning and for later lookups of existing
            // tools.
            List<IUDOChildBean> toolsMasterBean =
                ((udo.Tools as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean).Childs;

            // Removes tool rows that match no model U_LineNum and are unfilled; filled rows are
            // kept at this step.
            toolsMasterBean.RemoveAll(childBean => !(model.Tools.Any(tools =>
                                                         ((childBean as ITool).U_LineNum ==
                                                          tools.U_LineNum)) ||
                                                     (childBean as IAdvancedUDOChildBean).IsRowFilled())
            );

            masterBean = ((udo.Tools as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean);

            // Keeps position p only when a model tool has U_LineNum p, scanning down to position 1
            // so earlier deletions do not shift later checks.
            for (var i = udo.Tools.Count; i > 1; i--)
            {
                if (!model.Tools.Any(x => x.U_LineNum == i - 1))
                {
                    udo.Tools.DelRowAtPos(i - 1);
                }
            }

            // Each model tool is written in list order.
            model.Tools.ForEach((Action<Tool>) delegate(Tool tools)
            {
                ITool toolsItem = null;
                // A tool with line number 0 takes the empty last row or a freshly added one.
                if (tools.U_LineNum == 0)
                {
                    udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                    if ((udo.Tools as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Tools.Add();
                        udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                    }

                    toolsItem = udo.Tools;
                }
                else
                {
                    // Existing tools are found in the pruned Childs list by U_LineNum. A missing
                    // row raises NotFoundException with the field path and value.
                    toolsItem = (ITool) toolsMasterBean.FirstOrDefault(childBean =>
                        (childBean as ITool).U_LineNum == tools.U_LineNum);
                    if (toolsItem == null)
                        throw new NotFoundException(
                            $"{nameof(ITool)}.{nameof(ITool.U_LineNum)}",
                            $"{tools.U_LineNum}");
                }

                // Tool fields are copied one by one, each guarded by a null check so absent values
                // leave the bean unchanged.
                if (tools.U_ItemCode != null)
                {
                    toolsItem.U_ItemCode = tools.U_ItemCode;
                }

                if (tools.U_RevisionCode != null)
                {
                    toolsItem.U_RevisionCode = tools.U_RevisionCode;
                }

                if (tools.U_MICode != null)
                {
                    toolsItem.U_MICode = tools.U_MICode;
                }

                if (tools.U_EquipmentCard != null)
                {
                    toolsItem.U_EquipmentCard = tools.U_EquipmentCard;
                }

                if (tools.U_Description != null)
                {
                    toolsItem.U_Description = tools.U_Description;
                }

                if (tools.U_Quantity != null)
                {
                    // Quantity, hours and total hours are unwrapped and cast to double, as for
                    // materials.
                    toolsItem.U_Quantity = (double) tools.U_Quantity.Value;
                }

                if (tools.U_WhsCode != null)
                {
                    toolsItem.U_WhsCode = tools.U_WhsCode;
                }

                if (tools.U_IssueType != null)
                {
                    toolsItem.U_IssueType = tools.U_IssueType;
                }

                if (tools.U_Hours != null)
                {
                    toolsItem.U_Hours = (double) tools.U_Hours.Value;
                }

                if (tools.U_TotalHours != null)
                {
                    toolsItem.U_TotalHours = (double) tools.U_TotalHours.Value;
                }

                // U_MO is assigned without .Value, so the model and bean fields share a type here.
                if (tools.U_MO != null)
                {
                    toolsItem.U_MO = tools.U_MO;
                }

                // U_Duration is a nullable value on the model and is unwrapped only after the null
                // check.
                if (tools.U_Duration != null)
                {
                    toolsItem.U_Duration = tools.U_Duration.Value;
                }

                if (tools.U_Safety != null)
                {
                    toolsItem.U_Safety = tools.U_Safety.Value;
                }

                // UDFsToUdo finishes the tool row.
                UDFsToUdo(toolsItem, tools);
            });

            // Attachments follow the same sequence as tools and materials.
            if (model.Attachments == null)
            {
                model.Attachments = new List<Attachment>();
            }

            // This list is captured for the RemoveAll below and for looking up existing
            // attachments.
            List<IUDOChildBean> attachmentsMasterBean =
                ((udo.Attachments as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean).Childs;

            // Unfilled attachment rows with no matching model U_LineNum are removed; filled ones
            // stay for the position sweep to judge.
            attachmentsMasterBean.RemoveAll(childBean => !(model.Attachments.Any(attachments =>
                                                               ((childBean as IAttachment).U_LineNum ==
                                                                attachments.U_LineNum)) ||
                                                           (childBean as IAdvancedUDOChildBean).IsRowFilled())
            );

            masterBean = ((udo.Attachments as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean);

            for (var i = udo.Attachments.Count; i > 1; i--)
            {
                if (!model.Attachments.Any(x => x.U_LineNum == i - 1))
                {
                    udo.Attachments.DelRowAtPos(i - 1);
                }
            }

            // Each model attachment is written into an appended, reused or existing bean row.
            model.Attachments.ForEach((Action<Attachment>) delegate(Attachment attachments)
            {
                IAttachment attachmentsItem = null;
                // Line number 0 means a new attachment row.
                if (attachments.U_LineNum == 0)
                {
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Attachments.Add();
                        udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    }

                    attachmentsItem = udo.Attachments;
                }
                else
                {
                    // The first pruned row with the same U_LineNum is used. Otherwise
                    // NotFoundException stops the method.
                    attachmentsItem = (IAttachment) attachmentsMasterBean.FirstOrDefault(childBean =>
                        (childBean as IAttachment).U_LineNum == attachments.U_LineNum);
                    if (attachmentsItem == null)
                        throw new NotFoundException(
                            $"{nameof(IAttachment)}.{nameof(IAttachment.U_LineNum)}",
                            $"{attachments.U_LineNum}");
                }

                // Path, file name and date are each copied only when the model supplies them.
                if (attachments.U_FullPath != null)
                {
                    attachmentsItem.U_FullPath = attachments.U_FullPath;
                }

                if (attachments.U_Path != null)
                {
                    attachmentsItem.U_Path = attachments.U_Path;
                }

                if (attachments.U_FileName != null)
                {
                    attachmentsItem.U_FileName = attachments.U_FileName;
                }

                // U_AttDate is unwrapped from the model's nullable value before assignment.
                if (attachments.U_AttDate != null)
                {
                    attachmentsItem.U_AttDate = attachments.U_AttDate.Value;
                }

                // UDFsToUdo completes the attachment row.
                UDFsToUdo(attachmentsItem, attachments);
            });

            // Documents are the last collection handled in this method.
            if (model.Documents == null)
            {
                model.Documents = new List<Document>();
            }

            // Captured for pruning and for finding existing document rows.
            List<IUDOChildBean> documentsMasterBean =
                ((udo.Documents as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean).Childs;

            // As for the other collections, only rows both unmatched and unfilled are removed
            // here.
            documentsMasterBean.RemoveAll(childBean => !(model.Documents.Any(documents =>
                                                             ((childBean as IDocument).U_LineNum ==
                                                              documents.U_LineNum)) ||
                                                         (childBean as IAdvancedUDOChildBean).IsRowFilled())
            );

            masterBean = ((udo.Documents as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean);

            // Deletes each document position p ≥ 1 whose number no model document carries as
            // U_LineNum.
            for (var i = udo.Documents.Count; i > 1; i--)
            {
                if (!model.Documents.Any(x => x.U_LineNum == i - 1))
                {
                    udo.Documents.DelRowAtPos(i - 1);
                }
            }

            // Each model document gets a bean row: appended, reused or found by line number.
            model.Documents.ForEach((Action<Document>) delegate(Document documents)
            {
                IDocument documentsItem = null;
                // Line number 0 selects the append-or-reuse path on the last bean row.
                if (documents.U_LineNum == 0)
                {
                    udo.Documents.SetCurrentLine(udo.Documents.Count - 1);
                    if ((udo.Documents as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Documents.Add();
                        udo.Documents.SetCurrentLine(udo.Documents.Count - 1);
                    }

                    documentsItem = udo.Documents;
                }
                else
                {
                    // Existing documents are matched by U_LineNum in the pruned Childs list. An
                    // absent row raises NotFoundException.
                    documentsItem = (IDocument) documentsMasterBean.FirstOrDefault(childBean =>
                        (childBean as IDocument).U_LineNum == documents.U_LineNum);
                    if (documentsItem == null)
                        throw new NotFoundException(
                            $"{nameof(IDocument)}.{nameof(IDocument.U_LineNum)}",
                            $"{documents.U_LineNum}");
                }

                // No standard fields are copied for documents in this method; UDFsToUdo is the
                // only write to the row.
                UDFsToUdo(documentsItem, documents);
            });
        }

        /// <summary>
        /// Writes the model's child collections into udo like UdoToModel, with stricter pruning.
        /// Any bean row that is unfilled, or matches no model line number, is removed from Childs.
        /// For every collection except routes, the first unfilled line-0 row is then dropped before
        /// the position sweep. UDFsToUdo gets a third argument, true, except for checklists. Routes
        /// have no position sweep here, and their line-0 cleanup runs after their rows are written.
        /// </summary>
        public override void ModelToUdo(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder model, IMaintenanceOrder udo)
        {
            // The null list is replaced on the model, so the Any calls in the pruning predicate
            // below always have a list to scan.
            if (model.RouteMaintenanceOrders == null)
            {
                model.RouteMaintenanceOrders = new List<RouteMaintenanceOrder>();
            }

            // This Childs list is captured once; RemoveAll prunes it next.
            var routeMaintenanceOrdersMasterBean =
                ((udo.RouteMaintenanceOrders as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean).Childs;

            routeMaintenanceOrdersMasterBean.RemoveAll(childBean => !model.RouteMaintenanceOrders.Any(routeMaintenanceOrders =>
                                                                        (childBean as IRouteMaintenanceOrder).U_LineNum ==
                                                                        routeMaintenanceOrders.U_LineNum) ||
                                                                    !(childBean as IAdvancedUDOChildBean).IsRowFilled()
            );

            // Each model route is written in list order. No position sweep runs for routes in this
            // method, so only the RemoveAll above removes rows beforehand.
            model.RouteMaintenanceOrders
                .ForEach(delegate(RouteMaintenanceOrder routeMaintenanceOrders)
                {
                    IRouteMaintenanceOrder routeMaintenanceOrderItem = null;
                    // Line number 0 marks a route without a bean row.
                    if (routeMaintenanceOrders.U_LineNum == 0)
                    {
                        // The empty last row is reused if there is one; otherwise Add appends a
                        // row and the cursor moves to it.
                        udo.RouteMaintenanceOrders.SetCurrentLine(udo.RouteMaintenanceOrders.Count - 1);
                        if ((udo.RouteMaintenanceOrders as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RouteMaintenanceOrders.Add();
                            udo.RouteMaintenanceOrders.SetCurrentLine(udo.RouteMaintenanceOrders.Count - 1);
                        }

                        routeMaintenanceOrderItem = udo.RouteMaintenanceOrders;
                    }
                    else
                    {
                        // Existing routes are looked up through ToDbDataSource(), unlike the other
                        // collections here, which search their captured Childs list.
                        routeMaintenanceOrderItem = (IRouteMaintenanceOrder) udo.RouteMaintenanceOrders.ToDbDataSource()
                            .FirstOrDefault(childBean =>
                                (childBean as IRouteMaintenanceOrder).U_LineNum == routeMaintenanceOrders.U_LineNum);
                        // Thrown inside ForEach, so routes written earlier in this call keep their
                        // new values.
                        if (routeMaintenanceOrderItem == null)
                            throw new NotFoundException(
                                $"{nameof(IRouteMaintenanceOrder)}.{nameof(IRouteMaintenanceOrder.U_LineNum)}",
                                $"{routeMaintenanceOrders.U_LineNum}");
                    }

                    // Each route field is copied only when non-null, leaving the bean's value
                    // otherwise.
                    if (routeMaintenanceOrders.U_CodeRoute != null)
                    {
                        routeMaintenanceOrderItem.U_CodeRoute = routeMaintenanceOrders.U_CodeRoute;
                    }

                    if (routeMaintenanceOrders.U_NameRoute != null)
                    {
                        routeMaintenanceOrderItem.U_NameRoute = routeMaintenanceOrders.U_NameRoute;
                    }

                    if (routeMaintenanceOrders.U_Safety != null)
                    {
                        routeMaintenanceOrderItem.U_Safety = routeMaintenanceOrders.U_Safety;
                    }

                    if (routeMaintenanceOrders.U_Notes != null)
                    {
                        routeMaintenanceOrderItem.U_Notes = routeMaintenanceOrders.U_Notes;
                    }

                    // The third argument true is passed to UDFsToUdo for routes, and for tasks,
                    // materials, tools, attachments and documents.
                    UDFsToUdo(routeMaintenanceOrderItem, routeMaintenanceOrders, true);
                });
            // When any row still has line number 0, the first such row that is unfilled is
            // removed. Nothing is removed if every line-0 row is filled.
            if ((udo.RouteMaintenanceOrders as IAdvancedUDOChildBean).IMasterBean.Childs.Any(childBean =>
                                                                                                (childBean
                                                                                                    as
                                                                                                    IRouteMaintenanceOrder).U_LineNum ==
                                                                                                0))
            {
                (udo.RouteMaintenanceOrders as IAdvancedUDOChildBean).IMasterBean.Childs.Remove((
                        from IUDOChildBean childBean in
                            (udo.RouteMaintenanceOrders as IAdvancedUDOChildBean).IMasterBean.Childs
                        where (childBean as IRouteMaintenanceOrder).U_LineNum == 0 && !childBean.IsRowFilled()
                        select childBean)
                    .FirstOrDefault());
            }

            // Tasks start the order used by every later collection in this method: prune, drop one
            // empty line-0 row, sweep positions, then write.
            if (model.Tasks == null)
            {
                model.Tasks = new List<Task>();
            }

            // Captured once for the pruning below and for the later lookups of existing tasks.
            var tasksMasterBean =
                ((udo.Tasks as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean).Childs;

            // Removes task rows that match no model line number or are unfilled, so unfilled rows
            // go even when their line number is listed.
            tasksMasterBean.RemoveAll(childBean => !model.Tasks.Any(tasks =>
                                                       (childBean as ITask).U_LineNum ==
                                                       tasks.U_LineNum) ||
                                                   !(childBean as IAdvancedUDOChildBean).IsRowFilled()
            );
            // Removes one empty line-0 task row. Nothing is removed when line-0 rows exist but all
            // of them are filled.
            if ((udo.Tasks as IAdvancedUDOChildBean).IMasterBean.Childs.Any(childBean =>
                                                                                (childBean
                                                                                    as
                                                                                    ITask).U_LineNum ==
                                                                                0))
            {
                (udo.Tasks as IAdvancedUDOChildBean).IMasterBean.Childs.Remove((
                    from IUDOChildBean childBean in
                    (udo.Tasks as IAdvancedUDOChildBean).IMasterBean.Childs
                    where (childBean as ITask).U_LineNum == 0 && !childBean.IsRowFilled()
                    select childBean).FirstOrDefault());
            }

            // The sweep runs after both removals and still ties position p to U_LineNum p.
            // Example: 3 rows left and model lines {2}. At i=3 the row is kept. At i=2 position 1
            // is deleted.
            for (var i = udo.Tasks.Count; i > 1; i--)
            {
                if (!model.Tasks.Any(x => x.U_LineNum == i - 1))
                {
                    udo.Tasks.DelRowAtPos(i - 1);
                }
            }

            // Each task is written and its checklists are synchronised before the next task
            // begins.
            model.Tasks.ForEach(delegate(Task tasks)
            {
                ITask tasksItem = null;
                // Line number 0 sends the task to the empty last row or a newly added one.
                if (tasks.U_LineNum == 0)
                {
                    udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                    if ((udo.Tasks as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Tasks.Add();
                        udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                    }

                    tasksItem = udo.Tasks;
                }
                else
                {
                    // The as-cast turns a non-ITask match into null, so a wrong-typed row and a
                    // missing row both end in NotFoundException.
                    tasksItem = tasksMasterBean.FirstOrDefault(childBean =>
                        (childBean as ITask).U_LineNum == tasks.U_LineNum) as ITask;
                    // The field path is a literal string here, not built with nameof as in
                    // UdoToModel; the reported value is the task's U_LineNum.
                    if (tasksItem == null)
                        throw new NotFoundException(
                            "CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.ITask.U_LineNum",
                            $"{tasks.U_LineNum}");
                }

                // Task fields are copied under null checks; nullable numbers and flags are
                // unwrapped with .Value.
                if (tasks.U_Sequence != null)
                {
                    tasksItem.U_Sequence = tasks.U_Sequence.Value;
                }

                if (tasks.U_TaskCode != null)
                {
                    tasksItem.U_TaskCode = tasks.U_TaskCode;
                }

                if (tasks.U_TaskName != null)
                {
                    tasksItem.U_TaskName = tasks.U_TaskName;
                }

                if (tasks.U_Trade != null)
                {
                    tasksItem.U_Trade = tasks.U_Trade;
                }

                if (tasks.U_EstimatedDuration != null)
                {
                    tasksItem.U_EstimatedDuration = tasks.U_EstimatedDuration.Value;
                }

                if (tasks.U_PeopleRequired != null)
                {
                    tasksItem.U_PeopleRequired = tasks.U_PeopleRequired.Value;
                }

                if (tasks.U_Done != null)
                {
                    tasksItem.U_Done = tasks.U_Done.Value;
                }

                // UDFsToUdo is called with true for the task row before its checklists are
                // handled.
                UDFsToUdo(tasksItem, tasks, true);
                // An empty checklist list makes every row of the checklist collection a deletion
                // candidate below.
                if (tasks.Checklists == null)
                {
                    tasks.Checklists = new List<Checklist>();
                }

                // IMasterBean.Childs is read directly here, without the IAdvancedIMasterBean cast
                // used elsewhere. It is re-read for every task, so it reflects the previous task's
                // changes.
                var checklistsMasterBean =
                (udo.Checklists as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Picks unmatched rows together with every unfilled row, then deletes them from the
                // highest position down so that the remaining positions do not shift.
                foreach (var row in checklistsMasterBean
                    .Where(childBean =>
                        !tasks.Checklists.Any(checklists =>
                            (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IChecklist)
                            .U_LineNum == checklists.U_LineNum &&
                            (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IChecklist)
                            .U_TaskLine == checklists.U_TaskLine) || !((childBean as IAdvancedUDOChildBean).IsRowFilled()))
                    .Select(childBean => childBean.GetLineNum())
                    .OrderByDescending(x => x))
                {
                    udo.Checklists.DelRowAtPos(row);
                }

                // Each checklist of the current task is written in list order.
                tasks.Checklists.ForEach((Action<Checklist>) delegate(Checklist checklists)
                {
                    IChecklist checklistsItem = null;
                    // The new-row test reads U_LineNumChklist; existing rows are matched on
                    // U_LineNum and U_TaskLine below.
                    if (checklists.U_LineNumChklist == 0)
                    {
                        // Reuses an empty last checklist row, or adds one and moves the cursor
                        // onto it.
                        udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                        if ((udo.Checklists as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.Checklists.Add();
                            udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                        }

                        checklistsItem = udo.Checklists;
                    }
                    else
                    {
                        // The first row matching both U_LineNum and U_TaskLine is used, so equal
                        // line numbers under different task lines do not collide.
                        checklistsItem = (IChecklist) checklistsMasterBean.FirstOrDefault(childBean =>
                                                                                              (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IChecklist).U_LineNum == checklists.U_LineNum
                                                                                              &&
                                                                                              (childBean as CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IChecklist).U_TaskLine == checklists.U_TaskLine);
                        // The message reports U_LineNum alone, although the lookup also compared
                        // U_TaskLine.
                        if (checklistsItem == null)
                            throw new NotFoundException(
                                $"{nameof(IChecklist)}.{nameof(IChecklist.U_LineNum)}",
                                $"{checklists.U_LineNum}");
                    }

                    // U_TaskLine is written only when the model supplies it; otherwise the row
                    // keeps its current task link.
                    if (checklists.U_TaskLine != null)
                    {
                        checklistsItem.U_TaskLine = checklists.U_TaskLine;
                    }

                    if (checklists.U_Description != null)
                    {
                        checklistsItem.U_Description = checklists.U_Description;
                    }

                    if (checklists.U_ObservationsText != null)
                    {
                        checklistsItem.U_ObservationsText = checklists.U_ObservationsText;
                    }

                    if (checklists.U_Done != null)
                    {
                        checklistsItem.U_Done = checklists.U_Done.Value;
                    }

                    // Unlike the other rows in this method, checklist rows call UDFsToUdo with two
                    // arguments.
                    UDFsToUdo(checklistsItem, checklists);
                });
            });

            // Materials follow the task sequence: null-to-empty, prune, drop one empty line-0 row,
            // sweep, write.
            if (model.Materials == null)
            {
                model.Materials = new List<Material>();
            }

            // Captured for the pruning and for later lookups of existing materials.
            var materialsMasterBean =
                ((udo.Materials as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean).Childs;

            // Removes material rows that are unmatched by U_LineNum or unfilled.
            materialsMasterBean.RemoveAll(childBean => !model.Materials.Any(materials =>
                                                           (childBean as IMaterial).U_LineNum ==
                                                           materials.U_LineNum) ||
                                                       !(childBean as IAdvancedUDOChildBean).IsRowFilled()
            );
            // Drops the first empty line-0 material row. Nothing is dropped if every line-0 row is
            // filled.
            if ((udo.Materials as IAdvancedUDOChildBean).IMasterBean.Childs.Any(childBean =>
                                                                                    (childBean
                                                                                        as
                                                                                        IMaterial).U_LineNum ==
                                                                                    0))
            {
                (udo.Materials as IAdvancedUDOChildBean).IMasterBean.Childs.Remove((
                    from IUDOChildBean childBean in
                    (udo.Materials as IAdvancedUDOChildBean).IMasterBean.Childs
                    where (childBean as IMaterial).U_LineNum == 0 && !childBean.IsRowFilled()
                    select childBean).FirstOrDefault());
            }

            // Position p ≥ 1 is deleted when no model material has U_LineNum p; scanning downward
            // keeps pending positions stable.
            for (var i = udo.Materials.Count; i > 1; i--)
            {
                if (!model.Materials.Any(x => x.U_LineNum == i - 1))
                {
                    udo.Materials.DelRowAtPos(i - 1);
                }
            }

            // Each model material is written in list order.
            model.Materials.ForEach(delegate(Material materials)
            {
                IMaterial materialsItem = null;
                if (materials.U_LineNum == 0)
                {
                    udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                    if ((udo.Materials as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Materials.Add();
                        udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                    }

                    materialsItem = udo.Materials;
                }
                else
                {
                    // The as-cast yields null for a non-IMaterial match, which then raises
                    // NotFoundException.
                    materialsItem = materialsMasterBean.FirstOrDefault(childBean =>
                        (childBean as IMaterial).U_LineNum == materials.U_LineNum) as IMaterial;
                    // The field path is a literal string; the value is the material's U_LineNum.
                    if (materialsItem == null)
                        throw new NotFoundException(
                            "CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaterial.U_LineNum",
                            $"{materials.U_LineNum}");
                }

                // Material fields are copied only when non-null, so the model can update some
                // fields and leave the rest.
                if (materials.U_ItemCode != null)
                {
                    materialsItem.U_ItemCode = materials.U_ItemCode;
                }

                if (materials.U_RevisionCode != null)
                {
                    materialsItem.U_RevisionCode = materials.U_RevisionCode;
                }

                if (materials.U_MICode != null)
                {
                    materialsItem.U_MICode = materials.U_MICode;
                }

                if (materials.U_EquipmentCard != null)
                {
                    materialsItem.U_EquipmentCard = materials.U_EquipmentCard;
                }

                if (materials.U_Quantity != null)
                {
                    // Quantity, hours and total hours are explicitly cast to double after
                    // unwrapping.
                    materialsItem.U_Quantity = (double) materials.U_Quantity.Value;
                }

                if (materials.U_WhsCode != null)
                {
                    materialsItem.U_WhsCode = materials.U_WhsCode;
                }

                if (materials.U_IssueType != null)
                {
                    materialsItem.U_IssueType = materials.U_IssueType;
                }

                if (materials.U_Hours != null)
                {
                    materialsItem.U_Hours = (double) materials.U_Hours.Value;
                }

                if (materials.U_TotalHours != null)
                {
                    materialsItem.U_TotalHours = (double) materials.U_TotalHours.Value;
                }

                if (materials.U_Safety != null)
                {
                    materialsItem.U_Safety = materials.U_Safety.Value;
                }

                if (materials.U_Locked != null)
                {
                    materialsItem.U_Locked = materials.U_Locked.Value;
                }

                // UDFsToUdo is called with true for the material row.
                UDFsToUdo(materialsItem, materials, true);
            });

            // Tools follow the same sequence as materials.
            if (model.Tools == null)
            {
                model.Tools = new List<Tool>();
            }

            // Captured for pruning and for finding existing tool rows.
            var toolsMasterBean =
                ((udo.Tools as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean).Childs;

            // Tool rows that match no model line number, or are unfilled, are removed.
            toolsMasterBean.RemoveAll(childBean => !model.Tools.Any(tools =>
                                                       (childBean as ITool).U_LineNum ==
                                                       tools.U_LineNum) ||
                                                   !(childBean as IAdvancedUDOChildBean).IsRowFilled()
            );
            // Removes the first unfilled line-0 tool row. Nothing is removed if line-0 rows exist
            // and all of them are filled.
            if ((udo.Tools as IAdvancedUDOChildBean).IMasterBean.Childs.Any(childBean =>
                                                                                (childBean
                                                                                    as
                                                                                    ITool).U_LineNum ==
                                                                                0))
            {
                (udo.Tools as IAdvancedUDOChildBean).IMasterBean.Childs.Remove((
                    from IUDOChildBean childBean in
                    (udo.Tools as IAdvancedUDOChildBean).IMasterBean.Childs
                    where (childBean as ITool).U_LineNum == 0 && !childBean.IsRowFilled()
                    select childBean).FirstOrDefault());
            }

            // Deletes tool position p ≥ 1 whenever no model tool has U_LineNum p.
            for (var i = udo.Tools.Count; i > 1; i--)
            {
                if (!model.Tools.Any(x => x.U_LineNum == i - 1))
                {
                    udo.Tools.DelRowAtPos(i - 1);
                }
            }

            // Each model tool is written in list order.
            model.Tools.ForEach(delegate(Tool tools)
            {
                ITool toolsItem = null;
                if (tools.U_LineNum == 0)
                {
                    udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                    if ((udo.Tools as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Tools.Add();
                        udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                    }

                    toolsItem = udo.Tools;
                }
                else
                {
                    // The as-cast makes a non-ITool match null, so it is reported the same way as
                    // a missing row.
                    toolsItem = toolsMasterBean.FirstOrDefault(childBean =>
                        (childBean as ITool).U_LineNum == tools.U_LineNum) as ITool;
                    if (toolsItem == null)
                        throw new NotFoundException(
                            "CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.ITool.U_LineNum",
                            $"{tools.U_LineNum}");
                }

                // Each tool field is copied under its own null check.
                if (tools.U_ItemCode != null)
                {
                    toolsItem.U_ItemCode = tools.U_ItemCode;
                }

                if (tools.U_RevisionCode != null)
                {
                    toolsItem.U_RevisionCode = tools.U_RevisionCode;
                }

                if (tools.U_MICode != null)
                {
                    toolsItem.U_MICode = tools.U_MICode;
                }

                if (tools.U_EquipmentCard != null)
                {
                    toolsItem.U_EquipmentCard = tools.U_EquipmentCard;
                }

                if (tools.U_Description != null)
                {
                    toolsItem.U_Description = tools.U_Description;
                }

                if (tools.U_Quantity != null)
                {
                    // Quantity, hours and total hours are unwrapped and cast to double.
                    toolsItem.U_Quantity = (double) tools.U_Quantity.Value;
                }

                if (tools.U_WhsCode != null)
                {
                    toolsItem.U_WhsCode = tools.U_WhsCode;
                }

                if (tools.U_IssueType != null)
                {
                    toolsItem.U_IssueType = tools.U_IssueType;
                }

                if (tools.U_Hours != null)
                {
                    toolsItem.U_Hours = (double) tools.U_Hours.Value;
                }

                if (tools.U_TotalHours != null)
                {
                    toolsItem.U_TotalHours = (double) tools.U_TotalHours.Value;
                }

                if (tools.U_MO != null)
                {
                    toolsItem.U_MO = tools.U_MO;
                }

                if (tools.U_Duration != null)
                {
                    toolsItem.U_Duration = tools.U_Duration.Value;
                }

                if (tools.U_Safety != null)
                {
                    toolsItem.U_Safety = tools.U_Safety.Value;
                }

                // UDFsToUdo is called with true for the tool row.
                UDFsToUdo(toolsItem, tools, true);
            });

            // Attachments follow the same sequence.
            if (model.Attachments == null)
            {
                model.Attachments = new List<Attachment>();
            }

            // Captured for the RemoveAll and for looking up existing attachments.
            var attachmentsMasterBean =
                ((udo.Attachments as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean).Childs;

            // Removes attachment rows that are unmatched or unfilled.
            attachmentsMasterBean.RemoveAll(childBean => !model.Attachments.Any(attachments =>
                                                             (childBean as IAttachment).U_LineNum ==
                                                             attachments.U_LineNum) ||
                                                         !(childBean as IAdvancedUDOChildBean).IsRowFilled()
            );
            // Removes the first empty line-0 attachment row. Nothing is removed when none of the
            // line-0 rows is empty.
            if ((udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs.Any(childBean =>
                                                                                      (childBean
                                                                                          as
                                                                                          IAttachment).U_LineNum ==
                                                                                      0))
            {
                (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs.Remove((
                    from IUDOChildBean childBean in
                    (udo.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs
                    where (childBean as IAttachment).U_LineNum == 0 && !childBean.IsRowFilled()
                    select childBean).FirstOrDefault());
            }

            // Example: 4 rows and model lines {1, 3}. At i=4 the row is kept. At i=3 position 2 is
            // deleted. At i=2 the row is kept.
            for (var i = udo.Attachments.Count; i > 1; i--)
            {
                if (!model.Attachments.Any(x => x.U_LineNum == i - 1))
                {
                    udo.Attachments.DelRowAtPos(i - 1);
                }
            }

            // Each model attachment is written into an appended, reused or existing row.
            model.Attachments.ForEach(delegate(Attachment attachments)
            {
                IAttachment attachmentsItem = null;
                // Line number 0 means a new attachment row.
                if (attachments.U_LineNum == 0)
                {
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Attachments.Add();
                        udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    }

                    attachmentsItem = udo.Attachments;
                }
                else
                {
                    // The as-cast returns null for a non-IAttachment match, leading to
                    // NotFoundException.
                    attachmentsItem = attachmentsMasterBean.FirstOrDefault(childBean =>
                        (childBean as IAttachment).U_LineNum == attachments.U_LineNum) as IAttachment;
                    if (attachmentsItem == null)
                        throw new NotFoundException(
                            "CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IAttachment.U_LineNum",
                            $"{attachments.U_LineNum}");
                }

                // Path, full path and file name are copied only when present on the model.
                if (attachments.U_FullPath != null)
                {
                    attachmentsItem.U_FullPath = attachments.U_FullPath;
                }

                if (attachments.U_Path != null)
                {
                    attachmentsItem.U_Path = attachments.U_Path;
                }

                if (attachments.U_FileName != null)
                {
                    attachmentsItem.U_FileName = attachments.U_FileName;
                }

                if (attachments.U_AttDate != null)
                {
                    // U_AttDate is unwrapped only after the null check.
                    attachmentsItem.U_AttDate = attachments.U_AttDate.Value;
                }

                // UDFsToUdo is called with true for the attachment row.
                UDFsToUdo(attachmentsItem, attachments, true);
            });

            // Documents are the last collection; the same sequence applies.
            if (model.Documents == null)
            {
                model.Documents = new List<Document>();
            }

            // Captured for pruning and for finding existing document rows.
            var documentsMasterBean =
                ((udo.Documents as IAdvancedUDOChildBean).IMasterBean as IAdvancedIMasterBean).Childs;

            // Removes document rows that match no model U_LineNum or are unfilled.
            documentsMasterBean.RemoveAll(childBean => !model.Documents.Any(documents =>
                                                           (childBean as IDocument).U_LineNum ==
                                                           documents.U_LineNum) ||
                                                       !(childBean as IAdvancedUDOChildBean).IsRowFilled()
            );
            // Drops the first empty line-0 document row. Nothing is dropped if every line-0 row is
            // filled.
            if ((udo.Documents as IAdvancedUDOChildBean).IMasterBean.Childs.Any(childBean =>
                                                                                    (childBean
                                                                                        as
                                                                                        IDocument).U_LineNum ==
                                                                                    0))
            {
                (udo.Documents as IAdvancedUDOChildBean).IMasterBean.Childs.Remove((
                    from IUDOChildBean childBean in
                    (udo.Documents as IAdvancedUDOChildBean).IMasterBean.Childs
                    where (childBean as IDocument).U_LineNum == 0 && !childBean.IsRowFilled()
                    select childBean).FirstOrDefault());
            }

            // Deletes document position p ≥ 1 when no model document has U_LineNum p.
            for (var i = udo.Documents.Count; i > 1; i--)
            {
                if (!model.Documents.Any(x => x.U_LineNum == i - 1))
                {
                    udo.Documents.DelRowAtPos(i - 1);
                }
            }

            // Each model document gets an appended, reused or existing bean row.
            model.Documents.ForEach(delegate(Document documents)
            {
                IDocument documentsItem = null;
                if (documents.U_LineNum == 0)
                {
                    udo.Documents.SetCurrentLine(udo.Documents.Count - 1);
                    if ((udo.Documents as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Documents.Add();
                        udo.Documents.SetCurrentLine(udo.Documents.Count - 1);
                    }

                    documentsItem = udo.Documents;
                }
                else
                {
                    // A non-IDocument or missing match becomes null and raises NotFoundException.
                    documentsItem = documentsMasterBean.FirstOrDefault(childBean =>
                        (childBean as IDocument).U_LineNum == documents.U_LineNum) as IDocument;
                    if (documentsItem == null)
                        throw new NotFoundException(
                            "CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IDocument.U_LineNum",
                            $"{documents.U_LineNum}");
                }

                // Documents have no standard fields copied here; UDFsToUdo with true is the only
                // write to the row.
                UDFsToUdo(documentsItem, documents, true);
            });
        }
    }
}
