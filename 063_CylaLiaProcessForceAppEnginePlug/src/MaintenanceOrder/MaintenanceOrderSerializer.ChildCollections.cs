/*
 * Copies the child lines of a maintenance order model onto the child tables of an
 * IMaintenanceOrder business object, writing into udo in place. Every table is filled the same
 * way: the cursor moves to the table's last row, that row is reused if still empty or a new row is
 * added, and the model's values are written to it. Route tools, and checklists when WithDefauls is
 * false, are first cleared by parent line number and then rewritten. Tasks, materials, tools,
 * attachments and documents are only appended to. Checklists run inside the task loop because
 * their parent key is read from the current task row.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    public partial class MaintenanceOrderSerializer:ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder, IMaintenanceOrder>
    {
        #region UdoObjectSerializer
        /// <summary>
        /// Rebuilds the route-tool rows of udo for each routed order in
        /// maintain.RouteMaintenanceOrders. All tool rows sit in one flat table and are tied back
        /// to their routed order only through U_MainOrderLineNo, so one order's rows can be cleared
        /// and rewritten without touching the rows of other orders. The collection is enumerated
        /// with foreach, so it must not be null.
        /// </summary>
        public void childRefence(IMaintenanceOrder udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder maintain)
        {
            foreach (var item in maintain.RouteMaintenanceOrders)
            {
               // A null RouteTools list skips the order entirely, so its existing tool rows stay
               // as they are. An empty list still runs the delete below and leaves the order with
               // no tool rows at all.
               if (item.RouteTools != null)
               {
                   // Childs is read from the master bean behind the route-tool table, and each
                   // child's Pos is the value DelRowAtPos expects. Example: if rows at positions
                   // 1, 3 and 4 carry this order's line number, they are removed as 4, then 3,
                   // then 1.
                   var routeToolChildrens = ((IAdvancedUDOChildBean)udo.RouteTools).IMasterBean.Childs;
                   // Positions are deleted from highest to lowest so that removing one row never
                   // shifts the positions still waiting to be deleted. This clears only the
                   // route-tool rows whose U_MainOrderLineNo equals the line number of the routed
                   // order being processed, so other route orders keep their tools.
                   foreach (var pos in routeToolChildrens.Where(childBean => (childBean as IRouteTool).U_MainOrderLineNo == item.U_LineNum).Select(x => x.Pos).OrderByDescending(x => x))
                   {
                       ((IUDOChildBean)udo.RouteTools).DelRowAtPos(pos);
                   }
                   // Every new tool row is tagged with the routed order's line number. That tag
                   // must match the filter used in the delete above, or later runs will not find
                   // these rows.
                   item.RouteTools.ForEach(routeTools =>
                   {
                       ((IUDOChildBean)udo.RouteTools).SetCurrentLine(((IUDOChildBean)udo.RouteTools).Count - 1);

                       // The cursor was first put on the last row. If that row holds nothing yet
                       // it takes this tool; otherwise Add appends a row and the cursor moves onto
                       // it. Example: with Count 3 and row 2 filled, Add makes Count 4 and the
                       // writes below go to row 3.
                       if (((IAdvancedUDOChildBean)udo.RouteTools).IsRowFilled())
                       {
                           ((IUDOChildBean)udo.RouteTools).Add();
                           ((IUDOChildBean)udo.RouteTools).SetCurrentLine(((IUDOChildBean)udo.RouteTools).Count - 1);
                       }
                       ((IUDOChildBean)udo.RouteTools)["U_MainOrderLineNo"] = item.U_LineNum;

                       // Each field from here on is written only when the model supplies a value,
                       // so a null leaves whatever the current row already holds instead of
                       // clearing it.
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
                       if (routeTools.U_Description != null)
                       {
                           udo.RouteTools.U_Description = routeTools.U_Description;
                       }
                       if (routeTools.U_Quantity != null)
                       {
                           // Quantity, hours and total hours are cast to double only after their
                           // null check, because casting a null value to double would throw.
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
                           udo.RouteTools.U_Hours =(double)routeTools.U_Hours;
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
                           // U_Duration and U_Safety are unwrapped with .Value, which is only
                           // reached once the null check has passed.
                           udo.RouteTools.U_Duration = routeTools.U_Duration.Value;
                       }

                       if (routeTools.U_Safety != null)
                       {
                           // The cast keeps the model's underlying number, so the model's values
                           // must line up with those of YesNoType.
                           udo.RouteTools.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTools.U_Safety.Value);
                       }

                       // UDFsToUdo runs after the fixed fields while the cursor still points at
                       // this tool row, so it works on the row just written.
                       UDFsToUdo(udo.RouteTools, routeTools, true);
                   });
               }
            }
        }
        
        /// <summary>
        /// Appends one task row per model task and, right after each task, rebuilds that task's
        /// checklist rows. Checklists are linked to tasks only by U_TaskLineNum, so the checklist
        /// work must run while udo.Tasks still points at that task's row. Existing task rows are
        /// not deleted here; maintain.Tasks is enumerated with foreach and must not be null.
        /// </summary>
        public void GetTaskChildren(IMaintenanceOrder udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder maintain)
        {   
            foreach (var tasks in maintain.Tasks)
            {
                ((IUDOChildBean)udo.Tasks).SetCurrentLine(((IUDOChildBean)udo.Tasks).Count - 1);
                // Same add-or-reuse step as for route tools. U_LineNum is then written through the
                // indexer with no null check, ahead of every other field, because the checklist
                // delete and link below read the line number back from this row.
                if (((IAdvancedUDOChildBean)udo.Tasks).IsRowFilled())
                {

                    ((IUDOChildBean)udo.Tasks).Add();
                    ((IUDOChildBean)udo.Tasks).SetCurrentLine(((IUDOChildBean)udo.Tasks).Count - 1);
                }
                ((IUDOChildBean)udo.Tasks)["U_LineNum"] = tasks.U_LineNum;
                if (tasks.U_Sequence != null)
                {
                    udo.Tasks.U_Sequence = (int)tasks.U_Sequence.Value;
                }
                if (tasks.U_TaskCode != null)
                {
                    udo.Tasks.U_TaskCode = tasks.U_TaskCode;
                }
                if (tasks.U_TaskName != null)
                {
                    udo.Tasks.U_TaskName = tasks.U_TaskName;
                }
                if (tasks.U_Trade != null)
                {
                    udo.Tasks.U_Trade = tasks.U_Trade;
                }
                if (tasks.U_EstimatedDuration != null)
                {
                    udo.Tasks.U_EstimatedDuration = (double)tasks.U_EstimatedDuration;
                }
                if (tasks.U_PeopleRequired != null)
                {
                    udo.Tasks.U_PeopleRequired = (int)tasks.U_PeopleRequired;
                }
                // U_Done, like the other enum fields in this file, is cast by number from the
                // model value into the API enumeration.
                if (tasks.U_Done != null)
                {
                    udo.Tasks.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(tasks.U_Done.Value);
                }

                // Called before the checklist section, so it works on the task row; udo.Tasks is
                // not moved again until the next task.
                UDFsToUdo(udo.Tasks, tasks, true);
                #region Checklist
                // A null checklist list is replaced with an empty one on the model itself, so the
                // ForEach below has a list to run on. Traced through: with WithDefauls false, a
                // task whose Checklists is null still has all its existing checklist rows deleted
                // and gets none back.
                tasks.Checklists = tasks.Checklists ?? new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.Checklist>();
                var checklistChildrens = ((IAdvancedUDOChildBean)udo.Checklists).IMasterBean.Childs;
                // When WithDefauls is false, every checklist row whose U_TaskLineNum equals the
                // current task row's line number is deleted, highest position first, before the
                // model's checklists are written. When it is true, existing rows are kept and the
                // model's checklists are appended after them. The cast requires tasks to be an
                // AppEngineUdo.
                if(!((AppEngineUdo)tasks).WithDefauls.Value)
                    foreach (var item in checklistChildrens.Where(childBean => (childBean as IChecklist).U_TaskLineNum == udo.Tasks.U_LineNum).Select(x => x.Pos ).OrderByDescending(x=>x))
                    {
                    ((IUDOChildBean)udo.Checklists).DelRowAtPos(item);
                    }
                // Each checklist goes through the add-or-reuse step on udo.Checklists, whose
                // cursor is separate from the task table's cursor.
                tasks.Checklists.ForEach(checklists =>
                    { 
                        ((IUDOChildBean)udo.Checklists).SetCurrentLine(((IUDOChildBean)udo.Checklists).Count - 1);
                        if (((IAdvancedUDOChildBean)udo.Checklists).IsRowFilled())
                        {

                            ((IUDOChildBean)udo.Checklists).Add();
                            ((IUDOChildBean)udo.Checklists).SetCurrentLine(((IUDOChildBean)udo.Checklists).Count - 1);
                        }
                        ((IUDOChildBean)udo.Checklists)["U_LineNum"] = checklists.U_LineNum;
                        // The parent link is copied from the current task row rather than from the
                        // model, so it is the same value the delete filter above compared against.
                        // Example: a task written with line number 2 gives its checklists
                        // U_TaskLineNum 2, and a later run with WithDefauls false removes exactly
                        // those rows.
                        udo.Checklists.U_TaskLineNum = udo.Tasks.U_LineNum;
                        if (checklists.U_Sequence != null)
                        {
                            udo.Checklists.U_Sequence = (int)checklists.U_Sequence.Value;
                        }
                        if (checklists.U_CheckCode != null)
                        {
                            udo.Checklists.U_CheckCode = checklists.U_CheckCode;
                        }
                        if (checklists.U_CheckScope != null)
                        {
                            udo.Checklists.U_CheckScope = checklists.U_CheckScope;
                        }
                        if (checklists.U_Type != null)
                        {
                            // The checkpoint type, required-entry, done, meter and inspection
                            // status, follow-up and order status fields are all numeric casts into
                            // their API enumerations, so the model's numbering must match each of
                            // them.
                            udo.Checklists.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(checklists.U_Type.Value);
                        }
                        if (checklists.U_RequiredEntry != null)
                        {
                            udo.Checklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_RequiredEntry.Value);
                        }
                        if (checklists.U_Done != null)
                        {
                            udo.Checklists.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_Done.Value);
                        }
                        if (checklists.U_MeterType != null)
                        {
                            udo.Checklists.U_MeterType =(string) checklists.U_MeterType;
                        }
                        if (checklists.U_ReadingDocNo != null)
                        {
                            udo.Checklists.U_ReadingDocNo = checklists.U_ReadingDocNo;
                        }
                        if (checklists.U_InspectionDocNo != null)
                        {
                            udo.Checklists.U_InspectionDocNo = checklists.U_InspectionDocNo;
                        }
                        if (checklists.U_AspectPointId != null)
                        {
                            udo.Checklists.U_AspectPointId = checklists.U_AspectPointId;
                        }
                        if (checklists.U_AspectPointDescription != null)
                        {
                            udo.Checklists.U_AspectPointDescription = checklists.U_AspectPointDescription;
                        }
                        if (checklists.U_MethodCode != null)
                        {
                            udo.Checklists.U_MethodCode = checklists.U_MethodCode;
                        }
                        if (checklists.U_Condition != null)
                        {
                            udo.Checklists.U_Condition = checklists.U_Condition;
                        }
                        if (checklists.U_EMReading != null)
                        {
                            udo.Checklists.U_EMReading = (double)checklists.U_EMReading;
                        }
                        if (checklists.U_MRStatus != null)
                        {
                            udo.Checklists.U_MRStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MeterReadingStatus)(checklists.U_MRStatus.Value);
                        }
                        if (checklists.U_InspectionValue != null)
                        {
                            udo.Checklists.U_InspectionValue = (double)checklists.U_InspectionValue;
                        }
                        // U_InspStatus is tested with HasValue rather than != null; for a nullable
                        // value both give the same answer.
                        if (checklists.U_InspStatus.HasValue)
                        {
                            udo.Checklists.U_InspStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.InspectionReadingStatus)(checklists.U_InspStatus.Value);
                        }
                        if (checklists.U_Findings != null)
                        {
                            udo.Checklists.U_Findings = checklists.U_Findings;
                        }
                        if (checklists.U_MICode != null)
                        {
                            udo.Checklists.U_MICode = checklists.U_MICode;
                        }
                        if (checklists.U_FollowUp != null)
                        {
                            udo.Checklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_FollowUp.Value);
                        }
                        if (checklists.U_SourceFollowUp != null)
                        {
                            udo.Checklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(checklists.U_SourceFollowUp.Value);
                        }
                        if (checklists.U_MemoFollowUp != null)
                        {
                            udo.Checklists.U_MemoFollowUp =(string) checklists.U_MemoFollowUp;
                        }
                        if (checklists.U_Remarks != null)
                        {
                            udo.Checklists.U_Remarks = checklists.U_Remarks;
                        }
                        if (checklists.U_TemplateMO != null)
                        {
                            udo.Checklists.U_TemplateMO = checklists.U_TemplateMO;
                        }
                        if (checklists.U_MainOrderStatus != null)
                        {
                            udo.Checklists.U_MainOrderStatus =(global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(checklists.U_MainOrderStatus.Value);
                        }
                        if (checklists.U_MainOrderPriority != null)
                        {
                            udo.Checklists.U_MainOrderPriority =checklists.U_MainOrderPriority;
                        }

                        if (checklists.U_MainOrderDocument != null)
                        {
                            udo.Checklists.U_MainOrderDocument = checklists.U_MainOrderDocument;
                        }
                        if (checklists.U_ConfidenceRating != null)
                        {
                            // Confidence rating is cast to int only after its null check, since
                            // casting a null value would throw.
                            udo.Checklists.U_ConfidenceRating =(int)checklists.U_ConfidenceRating;
                        }
                        if (checklists.U_Completed != null)
                        {
                            udo.Checklists.U_Completed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_Completed.Value);
                        }
                        
                        // Runs last, on the checklist row just filled, while udo.Tasks still
                        // points at the parent task.
                        UDFsToUdo(udo.Checklists, checklists, true);

                    });
                #endregion

            }
                
        }

        /// <summary>
        /// Appends one materials row per model line; no existing materials rows are removed first.
        /// ForEach is called on maintain.Materials directly, so the list must not be null.
        /// </summary>
        public void childMaterials(IMaintenanceOrder udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder maintain)
        {
            maintain.Materials.ForEach(materials =>
           {
               #region
               ((IUDOChildBean)udo.Materials).SetCurrentLine(((IUDOChildBean)udo.Materials).Count - 1);
               // Same add-or-reuse step: an empty last row takes the line, otherwise a new row is
               // appended and selected.
               if (((IAdvancedUDOChildBean)udo.Materials).IsRowFilled())
               {

                   ((IUDOChildBean)udo.Materials).Add();
                   ((IUDOChildBean)udo.Materials).SetCurrentLine(((IUDOChildBean)udo.Materials).Count - 1);
               }
               ((IUDOChildBean)udo.Materials)["U_ItemName"] = materials.U_ItemName;
               ((IUDOChildBean)udo.Materials)["U_MIName"] = materials.U_MIName;
               ((IUDOChildBean)udo.Materials)["U_SerialNo"] = materials.U_SerialNo;
               ((IUDOChildBean)udo.Materials)["U_ActualQty"] = materials.U_ActualQty;
               ((IUDOChildBean)udo.Materials)["U_UoM"] = materials.U_UoM;
               ((IUDOChildBean)udo.Materials)["U_LineNum"] = materials.U_LineNum;

               // The item name, MI name, serial number, actual quantity, unit and line number
               // above go through the indexer with no null check, so a null in the model is handed
               // to the row rather than skipped. Only the fields from here on keep the row's value
               // when the model has null.
               if (materials.U_ItemCode != null)
               {
                   udo.Materials.U_ItemCode = materials.U_ItemCode;
               }
               if (materials.U_RevisionCode != null)
               {
                   udo.Materials.U_RevisionCode = materials.U_RevisionCode;
               }

               if (materials.U_MICode != null)
               {
                   udo.Materials.U_MICode = materials.U_MICode;
               }

               if (materials.U_EquipmentCard != null)
               {
                   udo.Materials.U_EquipmentCard = materials.U_EquipmentCard;
               }

               if (materials.U_Quantity != null)
               {
                   udo.Materials.U_Quantity = (double)materials.U_Quantity;
               }

               if (materials.U_WhsCode != null)
               {
                   udo.Materials.U_WhsCode = materials.U_WhsCode;
               }
               if (materials.U_IssueType != null)
               {
                   udo.Materials.U_IssueType = materials.U_IssueType;
               }

               if (materials.U_Hours != null)
               {
                   udo.Materials.U_Hours = (double)materials.U_Hours;
               }

               if (materials.U_TotalHours != null)
               {
                   udo.Materials.U_TotalHours = (double)materials.U_TotalHours;
               }


               if (materials.U_Safety != null)
               {
                   udo.Materials.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(materials.U_Safety.Value);
               }

               // U_Locked is a materials-only flag here; the tool methods in this file have no
               // locked field.
               if (materials.U_Locked != null)
               {
                   udo.Materials.U_Locked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(materials.U_Locked.Value);
               }
               #endregion

               // Runs after every fixed field, on the same materials row.
               UDFsToUdo(udo.Materials, materials, true);

           });
        }
        /// <summary>
        /// Appends one tools row per model line, with the same add-or-reuse step as materials.
        /// Compared with materials it has no actual quantity or locked flag, and adds description,
        /// MO and duration. maintain.Tools must not be null.
        /// </summary>
        public void childTools(IMaintenanceOrder udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder maintain)
        {
            maintain.Tools.ForEach(tools =>
           
           {
               #region
               ((IUDOChildBean)udo.Tools).SetCurrentLine(((IUDOChildBean)udo.Tools).Count - 1);
               if (((IAdvancedUDOChildBean)udo.Tools).IsRowFilled())
               {

                   ((IUDOChildBean)udo.Tools).Add();
                   ((IUDOChildBean)udo.Tools).SetCurrentLine(((IUDOChildBean)udo.Tools).Count - 1);
               }
               ((IUDOChildBean)udo.Tools)["U_ItemName"] = tools.U_ItemName;
               ((IUDOChildBean)udo.Tools)["U_MIName"] = tools.U_MIName;
               ((IUDOChildBean)udo.Tools)["U_SerialNo"] = tools.U_SerialNo;
               ((IUDOChildBean)udo.Tools)["U_UoM"] = tools.U_UoM;
               ((IUDOChildBean)udo.Tools)["U_LineNum"] = tools.U_LineNum;
               // Unlike the route-tool method, item name, MI name, serial number and unit are
               // written here even when null; only the fields below are guarded.
               if (tools.U_ItemCode != null)
               {
                   udo.Tools.U_ItemCode = tools.U_ItemCode;
               }
               if (tools.U_RevisionCode != null)
               {
                   udo.Tools.U_RevisionCode = tools.U_RevisionCode;
               }

               if (tools.U_MICode != null)
               {
                   udo.Tools.U_MICode = tools.U_MICode;
               }


               if (tools.U_EquipmentCard != null)
               {
                   udo.Tools.U_EquipmentCard = tools.U_EquipmentCard;
               }


               if (tools.U_Description != null)
               {
                   udo.Tools.U_Description = tools.U_Description;
               }

               if (tools.U_Quantity != null)
               {
                   udo.Tools.U_Quantity = (double)tools.U_Quantity;
               }
               if (tools.U_WhsCode != null)
               {
                   udo.Tools.U_WhsCode = tools.U_WhsCode;
               }

               if (tools.U_IssueType != null)
               {
                   udo.Tools.U_IssueType = tools.U_IssueType;
               }

               if (tools.U_Hours != null)
               {
                   udo.Tools.U_Hours = (double)tools.U_Hours;
               }

               if (tools.U_TotalHours != null)
               {
                   udo.Tools.U_TotalHours = (double)tools.U_TotalHours;
               }
               if (tools.U_MO != null)
               {
                   udo.Tools.U_MO = tools.U_MO;
               }

               // U_Duration is unwrapped with .Value only after the null check has passed.
               if (tools.U_Duration != null)
               {
                   udo.Tools.U_Duration = tools.U_Duration.Value;
               }

               if (tools.U_Safety != null)
               {
                   udo.Tools.U_Safety = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(tools.U_Safety.Value);
               }
               #endregion

               // Runs after every fixed field, on the same tools row.
               UDFsToUdo(udo.Tools, tools, true);
           });
        }
        /// <summary>
        /// Appends one attachment row per model line; only U_LineNum is written unconditionally,
        /// and the path, file name and date are guarded. maintain.Attachments must not be null.
        /// </summary>
        public void childAttachments(IMaintenanceOrder udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder maintain)
        {
            maintain.Attachments.ForEach(attachments =>
           {
               ((IUDOChildBean)udo.Attachments).SetCurrentLine(((IUDOChildBean)udo.Attachments).Count - 1);
               if (((IAdvancedUDOChildBean)udo.Attachments).IsRowFilled())
               {

                   ((IUDOChildBean)udo.Attachments).Add();
                   ((IUDOChildBean)udo.Attachments).SetCurrentLine(((IUDOChildBean)udo.Attachments).Count - 1);
               }
               ((IUDOChildBean)udo.Attachments)["U_LineNum"] = attachments.U_LineNum;
               if (attachments.U_FullPath != null)
               {
                   udo.Attachments.U_FullPath = attachments.U_FullPath;
               }
               if (attachments.U_Path != null)
               {
                   udo.Attachments.U_Path =attachments.U_Path;
               }
               if (attachments.U_FileName != null)
               {
                   udo.Attachments.U_FileName = attachments.U_FileName;
               }
               // U_AttDate is unwrapped with .Value only when the model has a date, so a missing
               // date leaves the row's current value.
               if (attachments.U_AttDate != null)
               {
                   udo.Attachments.U_AttDate = attachments.U_AttDate.Value;
               }
               UDFsToUdo(udo.Attachments, attachments, true);
           });
        }

        /// <summary>
        /// Appends one document row per model line and writes every field through the indexer with
        /// no null checks, so each row gets the model's values, nulls included. There are no typed
        /// property writes in this method. maintain.Documents must not be null.
        /// </summary>
        public void childDocuments(IMaintenanceOrder udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder.MaintenanceOrder maintain)
        {
            maintain.Documents.ForEach(documents =>
           {
               ((IUDOChildBean)udo.Documents).SetCurrentLine(((IUDOChildBean)udo.Documents).Count - 1);
               if (((IAdvancedUDOChildBean)udo.Documents).IsRowFilled())
               {

                   ((IUDOChildBean)udo.Documents).Add();
                   ((IUDOChildBean)udo.Documents).SetCurrentLine(((IUDOChildBean)udo.Documents).Count - 1);
               }
               ((IUDOChildBean)udo.Documents)["U_OperEntry"] = documents.U_OperEntry;
               ((IUDOChildBean)udo.Documents)["U_OperType"] = documents.U_OperType;
               ((IUDOChildBean)udo.Documents)["U_OperLine"] = documents.U_OperLine;
               ((IUDOChildBean)udo.Documents)["U_BaseEntry"] = documents.U_BaseEntry;
               ((IUDOChildBean)udo.Documents)["U_BaseType"] = documents.U_BaseType;
               ((IUDOChildBean)udo.Documents)["U_BaseLine"] = documents.U_BaseLine;
               ((IUDOChildBean)udo.Documents)["U_ItemCode"] = documents.U_ItemCode;
               ((IUDOChildBean)udo.Documents)["U_ItemType"] = documents.U_ItemType;
               ((IUDOChildBean)udo.Documents)["U_ItemLine"] = documents.U_ItemLine;
               ((IUDOChildBean)udo.Documents)["U_Quantity"] = documents.U_Quantity;
               ((IUDOChildBean)udo.Documents)["U_WhsCode"] = documents.U_WhsCode;
               ((IUDOChildBean)udo.Documents)["U_AdjustEntry"] = documents.U_AdjustEntry;
               ((IUDOChildBean)udo.Documents)["U_AdjustType"] = documents.U_AdjustType;
               ((IUDOChildBean)udo.Documents)["U_AdjustLine"] = documents.U_AdjustLine;
               ((IUDOChildBean)udo.Documents)["U_revTransId"] = documents.U_revTransId;
               ((IUDOChildBean)udo.Documents)["U_SetlTransId"] = documents.U_SetlTransId;
               ((IUDOChildBean)udo.Documents)["U_PickEntry"] = documents.U_PickEntry;
               ((IUDOChildBean)udo.Documents)["U_PickLine"] = documents.U_PickLine;
               ((IUDOChildBean)udo.Documents)["U_PickType"] = documents.U_PickType;
               ((IUDOChildBean)udo.Documents)["U_DocSeries"] = documents.U_DocSeries;
               ((IUDOChildBean)udo.Documents)["U_OperDocNum"] = documents.U_OperDocNum;
               ((IUDOChildBean)udo.Documents)["U_ResidualQty"] = documents.U_ResidualQty;
               ((IUDOChildBean)udo.Documents)["U_TimeEntry"] = documents.U_TimeEntry;
               ((IUDOChildBean)udo.Documents)["U_LineNum"] = documents.U_LineNum;

               // Runs after all the indexer writes, on the same document row.
               UDFsToUdo(udo.Documents, documents, true);
           });
        }
        #endregion
    }
}
