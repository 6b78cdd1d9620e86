/*
 * Converts one task row of a maintenance order template between the API bean (ITask) and the
 * plugin's Task model, together with the checklist rows that belong to that task. Checklists are
 * not nested under the task. They sit in the parent template's shared Checklists collection, which
 * each method reaches through the task's Parent, and a checklist belongs to a task when its
 * U_TaskLineNum equals the task's U_LineNum. ToModel reads the task and its filled checklist rows
 * into a model. Update matches checklists by U_LineNum and then deletes, edits or appends rows.
 * FillNew and FillNewExtended write a new task and append all of its checklists, clearing the
 * task's old rows unless WithDefauls is true. Null model values are skipped on every write, so
 * those bean fields keep their current content.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrderTemplate
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
    /// <summary>
    /// Serializer for task child rows of a maintenance order template. It copies the fixed fields
    /// itself and uses the base class helpers UDFsToModel and UDFsToUdo for user-defined fields on
    /// both the task and its checklist rows.
    /// </summary>
    public class TaskSerializer : ProcessForceUdoChildBeanSerializer<Task, ITask>
    {
  
        
		/// <summary>
		/// Builds a Task from the bean by copying the fixed task fields and then gathering matching
		/// checklist rows from the parent template's Checklists collection.
		/// </summary>
		public override Task ToModel(ITask udoChild)
        {
            // The checklists are read from this parent template, not from the task bean itself.
            var udo =(udoChild as IAdvancedUDOChildBean)?.Parent as IMaintenanceOrderTemplate;
            var model = new Task();
            model.U_LineNum = udoChild.U_LineNum;
            model.U_Sequence = udoChild.U_Sequence;
            model.U_TaskCode = udoChild.U_TaskCode;
            model.U_TaskName = udoChild.U_TaskName;
            model.U_Trade = udoChild.U_Trade;
            model.U_EstimatedDuration = udoChild.U_EstimatedDuration;
            model.U_PeopleRequired = udoChild.U_PeopleRequired;
            // User-defined fields are copied after the fixed fields, so the model holds both.
            UDFsToModel(udoChild, model);

            // The list is always created, so a task with no matching rows gets an empty list
            // rather than null.
            model.Checklists = new List<Checklist>();
            // A row is kept only if its U_TaskLineNum equals this task's U_LineNum and it is
            // filled. For a task with U_LineNum 3, a filled row with U_TaskLineNum 3 is included,
            // and an empty row with U_TaskLineNum 3 or any row with U_TaskLineNum 4 is skipped.
            // ToList buffers the matches before ForEach runs.
            udo.Checklists.Where(udoChecklists => udoChild.U_LineNum == udoChecklists.U_TaskLineNum && (udoChecklists as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoChecklists =>
            {
                var checklists = new Checklist();
                
                // The object is added before its fields are set. The list holds a reference to it,
                // so the assignments that follow still show up in the model.
                model.Checklists.Add(checklists);
                
                checklists.U_LineNum = udoChecklists.U_LineNum;
                checklists.U_Sequence = udoChecklists.U_Sequence;
                checklists.U_CheckCode = udoChecklists.U_CheckCode;
                checklists.U_CheckScope = udoChecklists.U_CheckScope;
                // Enum fields are converted between the API enums and the model enums by casting
                // the underlying value. The nullable casts carry a null through unchanged.
                checklists.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType)(udoChecklists.U_Type);
                checklists.U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChecklists.U_RequiredEntry);
                checklists.U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChecklists.U_Done);
                checklists.U_MeterType = udoChecklists.U_MeterType;
                checklists.U_Aspect = udoChecklists.U_Aspect;
                checklists.U_AspectDescription = udoChecklists.U_AspectDescription;
                checklists.U_PointType = udoChecklists.U_PointType;
                checklists.U_PointTypeDescription = udoChecklists.U_PointTypeDescription;
                checklists.U_Findings = udoChecklists.U_Findings;
                checklists.U_MICode = udoChecklists.U_MICode;
                checklists.U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChecklists.U_FollowUp);
                checklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udoChecklists.U_SourceFollowUp);
                checklists.U_MemoFollowUp = udoChecklists.U_MemoFollowUp;
                checklists.U_Remarks = udoChecklists.U_Remarks;
                checklists.U_TemplateMO = udoChecklists.U_TemplateMO;
                checklists.U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoChecklists.U_MainOrderStatus);
                checklists.U_MainOrderPriority = udoChecklists.U_MainOrderPriority;
                
                // Checklist user-defined fields are copied onto the checklist model just as was
                // done for the task.
                UDFsToModel(udoChecklists, checklists);
                

            });
            return model;
        }

        /// <summary>
        /// Applies a model to an existing task bean. The steps run in order: task fields and
        /// user-defined fields, then removal of stale checklist rows, then an edit or append for
        /// each model checklist. The task's own U_LineNum is never written here, because it is the
        /// key that links the checklists.
        /// </summary>
        public override ITask Update(ITask udoChild, Task model)
        {
            // The parent template supplies the shared Checklists collection that is edited below.
            var udo = (udoChild as IAdvancedUDOChildBean)?.Parent as IMaintenanceOrderTemplate;
            
            
            
            
            
            
            // Each field is written only when the model supplies a value. A null nullable or null
            // string leaves the bean's current value in place.
            if (model.U_Sequence.HasValue)
            {
                udoChild.U_Sequence = (model.U_Sequence.Value);
            }
            
            if (model.U_TaskCode != null)
            {
                udoChild.U_TaskCode = (model.U_TaskCode);
            }
            
            if (model.U_TaskName != null)
            {
                udoChild.U_TaskName = (model.U_TaskName);
            }
            
            if (model.U_Trade != null)
            {
                udoChild.U_Trade = (model.U_Trade);
            }
            
            if (model.U_EstimatedDuration.HasValue)
            {
                udoChild.U_EstimatedDuration = (model.U_EstimatedDuration.Value);
            }
            
            if (model.U_PeopleRequired.HasValue)
            {
                udoChild.U_PeopleRequired = (model.U_PeopleRequired.Value);
            }
            // Task user-defined fields are written before any checklist row is touched.
            UDFsToUdo(udoChild, model, true);
            // A null list is treated as empty. In that case the deletion step below finds no
            // matching model line for any row, so it removes every checklist row belonging to this
            // task.
            if (model.Checklists == null)
            {
                model.Checklists = new List<Checklist>();
            }
            // Childs lists every checklist row in the template, across all tasks. Each row exposes
            // CurrentPosition, which DelRowAtPos needs.
            var checklistsMasterBean = (udo.Checklists as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Selects the rows of this task that either have no model checklist with the same
            // U_LineNum or are unfilled. OrderByDescending buffers all positions before the first
            // deletion. Deleting from the highest position down keeps the positions still waiting
            // from shifting: with rows at 2 and 5, position 5 goes first and 2 still points at the
            // right row.
            foreach (var position in checklistsMasterBean.Where(childBean => ((childBean as IChecklist)).U_TaskLineNum == udoChild.U_LineNum && (!model.Checklists.Any(checklists => ((childBean as IChecklist)).U_LineNum == checklists.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Checklists.DelRowAtPos(position);
            }
                
            // Each model checklist either creates a row or edits one that survived the deletion
            // pass.
            model.Checklists.ForEach(checklists =>
            {
                IChecklist udoChecklists = null;
				// U_LineNum 0 marks a checklist that has no row yet.
				if (checklists.U_LineNum == 0)
                {
                    udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                    if ((udo.Checklists as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Checklists.Add();
                        udo.Checklists.SetCurrentLine(udo.Checklists.Count-1);
                    }
                    // The collection itself stands in for its current row, so later writes go to
                    // the line selected above.
                    udoChecklists = udo.Checklists;
                }
                else
                {
                    // The lookup covers every checklist row in the template and compares only
                    // U_LineNum, not the task link.
                    udoChecklists = checklistsMasterBean.FirstOrDefault(childBean => (((childBean as IChecklist)).U_LineNum == checklists.U_LineNum)) as IChecklist;
                    if (udoChecklists == null)
                    {
                        // The exception carries the field path and the requested line number.
                        // Checklists processed earlier in this loop have already been written to
                        // the bean when it is thrown.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IChecklist.U_LineNum", $"{checklists.U_LineNum}");
                       
                    }
                }

                // The link is always set. A row found by U_LineNum is therefore attached to this
                // task even if it carried another task's line number before.
                udoChecklists.U_TaskLineNum = udoChild.U_LineNum;
                    
                // Of the fields ToModel reads, U_Type, U_Done, U_AspectDescription and
                // U_PointTypeDescription are not written here. Only the fields that follow are
                // copied, each one only when non-null.
                if (checklists.U_Sequence.HasValue)
                {
                    udoChecklists.U_Sequence = (checklists.U_Sequence.Value);
                }
                        
                if (checklists.U_CheckCode != null)
                {
                    udoChecklists.U_CheckCode = (checklists.U_CheckCode);
                }
                        
                if (checklists.U_CheckScope != null)
                {
                    udoChecklists.U_CheckScope = (checklists.U_CheckScope);
                }
                        
                // The model enum is cast back to the API enum by its underlying value.
                if (checklists.U_RequiredEntry.HasValue)
                {
                    udoChecklists.U_RequiredEntry = ((global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_RequiredEntry.Value));
                }
                        
                
                        
                if (checklists.U_MeterType != null)
                {
                    udoChecklists.U_MeterType = (checklists.U_MeterType);
                }
                        
                if (checklists.U_Aspect != null)
                {
                    udoChecklists.U_Aspect = (checklists.U_Aspect);
                }
                
                
                        
                if (checklists.U_PointType != null)
                {
                    udoChecklists.U_PointType = (checklists.U_PointType);
                }
                
                
                        
                
                         
                if (checklists.U_Findings != null)
                {
                    udoChecklists.U_Findings = (checklists.U_Findings);
                }
                        
                if (checklists.U_MICode != null)
                {
                    udoChecklists.U_MICode = (checklists.U_MICode);
                }
                        
                if (checklists.U_FollowUp.HasValue)
                {
                    udoChecklists.U_FollowUp = ((global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_FollowUp.Value));
                }
                        
                if (checklists.U_SourceFollowUp.HasValue)
                {
                    udoChecklists.U_SourceFollowUp = ((global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(checklists.U_SourceFollowUp.Value));
                }
                        
                if (checklists.U_MemoFollowUp != null)
                {
                    udoChecklists.U_MemoFollowUp = (checklists.U_MemoFollowUp);
                }
                        
                if (checklists.U_Remarks != null)
                {
                    udoChecklists.U_Remarks = (checklists.U_Remarks);
                }
                        
                if (checklists.U_TemplateMO != null)
                {
                    udoChecklists.U_TemplateMO = (checklists.U_TemplateMO);
                }
                        
                if (checklists.U_MainOrderStatus.HasValue)
                {
                    udoChecklists.U_MainOrderStatus = ((global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(checklists.U_MainOrderStatus.Value));
                }
                        
                if (checklists.U_MainOrderPriority != null)
                {
                    udoChecklists.U_MainOrderPriority = (checklists.U_MainOrderPriority);
                }                                
                // Checklist user-defined fields are written last, onto the row chosen above.
                UDFsToUdo(udoChecklists, checklists, true);
            });
            
            // Returns the same bean it was given, now changed in place.
            return udoChild;
        }
        
		/// <summary>
		/// Fills a new task bean from a model. Unlike Update, it never looks up checklists by
		/// U_LineNum; every model checklist is appended as a new or reused trailing row, and the
		/// model's checklist line numbers are ignored.
		/// </summary>
		public override ITask FillNew(ITask udoChild, Task model)
        {
            // The parent template supplies the shared Checklists collection.
            var udo = (udoChild as IAdvancedUDOChildBean)?.Parent as IMaintenanceOrderTemplate;
            
            
            
            
            
            
            // Task fields are copied only when present in the model, in the same way as Update.
            if (model.U_Sequence.HasValue)
            {
                udoChild.U_Sequence = (model.U_Sequence.Value);
            }
            
            if (model.U_TaskCode != null)
            {
                udoChild.U_TaskCode = (model.U_TaskCode);
            }
            
            if (model.U_TaskName != null)
            {
                udoChild.U_TaskName = (model.U_TaskName);
            }
            
            if (model.U_Trade != null)
            {
                udoChild.U_Trade = (model.U_Trade);
            }
            
            if (model.U_EstimatedDuration.HasValue)
            {
                udoChild.U_EstimatedDuration = (model.U_EstimatedDuration.Value);
            }
            
            if (model.U_PeopleRequired.HasValue)
            {
                udoChild.U_PeopleRequired = (model.U_PeopleRequired.Value);
            }
            
			UDFsToUdo(udoChild, model, true);
            // A null list is treated as empty, so no checklist rows are appended.
            if (model.Checklists == null)
            {
                model.Checklists = new List<Checklist>();
            }
            // Every checklist row of the template, used to find the rows already tied to this
            // task.
            var checklistsMasterBean = (udo.Checklists as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is true, rows already carrying this task's line number are kept and
            // the model's checklists are appended after them. When it is false, those rows are
            // removed first.
            if (!model.WithDefauls.Value)
            {
                // Removes all rows tied to this task, from the highest position down, so that
                // earlier positions stay valid while rows are deleted.
                foreach (var position in checklistsMasterBean.Where(childBean => ((childBean as IChecklist)).U_TaskLineNum == udoChild.U_LineNum).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Checklists.DelRowAtPos(position);
                }
            }
                
            model.Checklists.ForEach(checklists =>
            {
                // Goes to the last row and reuses it if it is empty, otherwise adds a row. This
                // keeps one trailing empty row from being left behind unused.
                udo.Checklists.SetCurrentLine(udo.Checklists.Count-1);
                if ((udo.Checklists as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Checklists.Add();
                    udo.Checklists.SetCurrentLine(udo.Checklists.Count-1);
                }
                // Links the row to the task through the task's current U_LineNum.
                udo.Checklists.U_TaskLineNum = udoChild.U_LineNum;
                    
                if (checklists.U_Sequence.HasValue)
                {
                    udo.Checklists.U_Sequence = (checklists.U_Sequence.Value);
                }
                        
                if (checklists.U_CheckCode != null)
                {
                    udo.Checklists.U_CheckCode = (checklists.U_CheckCode);
                }
                        
                if (checklists.U_CheckScope != null)
                {
                    udo.Checklists.U_CheckScope = (checklists.U_CheckScope);
                }
                        
                if (checklists.U_RequiredEntry.HasValue)
                {
                    udo.Checklists.U_RequiredEntry = ((global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_RequiredEntry.Value));
                }
                        
                
                        
                if (checklists.U_MeterType != null)
                {
                    udo.Checklists.U_MeterType = (checklists.U_MeterType);
                }
                        
                if (checklists.U_Aspect != null)
                {
                    udo.Checklists.U_Aspect = (checklists.U_Aspect);
                }
                
                
                        
                if (checklists.U_PointType != null)
                {
                    udo.Checklists.U_PointType = (checklists.U_PointType);
                }
                
                
                        
                
                         
                if (checklists.U_Findings != null)
                {
                    udo.Checklists.U_Findings = (checklists.U_Findings);
                }
                        
                if (checklists.U_MICode != null)
                {
                    udo.Checklists.U_MICode = (checklists.U_MICode);
                }
                        
                if (checklists.U_FollowUp.HasValue)
                {
                    udo.Checklists.U_FollowUp = ((global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_FollowUp.Value));
                }
                        
                if (checklists.U_SourceFollowUp.HasValue)
                {
                    udo.Checklists.U_SourceFollowUp = ((global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(checklists.U_SourceFollowUp.Value));
                }
                        
                if (checklists.U_MemoFollowUp != null)
                {
                    udo.Checklists.U_MemoFollowUp = (checklists.U_MemoFollowUp);
                }
                        
                if (checklists.U_Remarks != null)
                {
                    udo.Checklists.U_Remarks = (checklists.U_Remarks);
                }
                        
                if (checklists.U_TemplateMO != null)
                {
                    udo.Checklists.U_TemplateMO = (checklists.U_TemplateMO);
                }
                        
                if (checklists.U_MainOrderStatus.HasValue)
                {
                    udo.Checklists.U_MainOrderStatus = ((global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(checklists.U_MainOrderStatus.Value));
                }
                        
                if (checklists.U_MainOrderPriority != null)
                {
                    udo.Checklists.U_MainOrderPriority = (checklists.U_MainOrderPriority);
                }                
			// Copies the checklist's user-defined fields onto the row that is current in the
			// collection.
			UDFsToUdo(udo.Checklists, checklists, true);
            });
            
            // Returns the bean that was passed in.
            return udoChild;
        }
        
		/// <summary>
		/// Works like FillNew, but it first copies the model's U_LineNum onto the task. The
		/// checklist deletion filter and the U_TaskLineNum links then use the line number the
		/// caller supplied. For example, with a model U_LineNum of 7, the rows with U_TaskLineNum 7
		/// are cleared unless WithDefauls is true, and every appended checklist gets U_TaskLineNum
		/// 7.
		/// </summary>
		protected override ITask FillNewExtended(ITask udoChild, Task model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean)?.Parent as IMaintenanceOrderTemplate;
            
            // The line number is written through the string indexer. It must come before the
            // checklist steps, because those steps read udoChild.U_LineNum.
            udoChild["U_LineNum"] = model.U_LineNum;
            
            
            
            
            
            
            if (model.U_Sequence.HasValue)
            {
                udoChild.U_Sequence = (model.U_Sequence.Value);
            }
            
            if (model.U_TaskCode != null)
            {
                udoChild.U_TaskCode = (model.U_TaskCode);
            }
            
            if (model.U_TaskName != null)
            {
                udoChild.U_TaskName = (model.U_TaskName);
            }
            
            if (model.U_Trade != null)
            {
                udoChild.U_Trade = (model.U_Trade);
            }
            
            if (model.U_EstimatedDuration.HasValue)
            {
                udoChild.U_EstimatedDuration = (model.U_EstimatedDuration.Value);
            }
            
            if (model.U_PeopleRequired.HasValue)
            {
                udoChild.U_PeopleRequired = (model.U_PeopleRequired.Value);
            }
            
			UDFsToUdo(udoChild, model, true);
            // A null checklist list becomes empty, so only the optional deletion runs.
            if (model.Checklists == null)
            {
                model.Checklists = new List<Checklist>();
            }
            var checklistsMasterBean = (udo.Checklists as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The same WithDefauls rule as in FillNew applies: when it is true, rows already
            // linked to the task stay.
            if (!model.WithDefauls.Value)
            {
                // Positions are deleted in descending order so that the rows still to be removed
                // keep their positions.
                foreach (var position in checklistsMasterBean.Where(childBean => ((childBean as IChecklist)).U_TaskLineNum == udoChild.U_LineNum).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Checklists.DelRowAtPos(position);
                }
            }
                
            model.Checklists.ForEach(checklists =>
            {
                // An empty trailing row is reused before a new row is added.
                udo.Checklists.SetCurrentLine(udo.Checklists.Count-1);
                if ((udo.Checklists as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Checklists.Add();
                    udo.Checklists.SetCurrentLine(udo.Checklists.Count-1);
                }
                // Uses the line number written through the indexer at the start of this method.
                udo.Checklists.U_TaskLineNum = udoChild.U_LineNum;
                    
                if (checklists.U_Sequence.HasValue)
                {
                    udo.Checklists.U_Sequence = (checklists.U_Sequence.Value);
                }
                        
                if (checklists.U_CheckCode != null)
                {
                    udo.Checklists.U_CheckCode = (checklists.U_CheckCode);
                }
                        
                if (checklists.U_CheckScope != null)
                {
                    udo.Checklists.U_CheckScope = (checklists.U_CheckScope);
                }
                        
                if (checklists.U_RequiredEntry.HasValue)
                {
                    udo.Checklists.U_RequiredEntry = ((global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_RequiredEntry.Value));
                }
                        
                
                        
                if (checklists.U_MeterType != null)
                {
                    udo.Checklists.U_MeterType = (checklists.U_MeterType);
                }
                        
                if (checklists.U_Aspect != null)
                {
                    udo.Checklists.U_Aspect = (checklists.U_Aspect);
                }
                
                
                        
                if (checklists.U_PointType != null)
                {
                    udo.Checklists.U_PointType = (checklists.U_PointType);
                }
                
                
                        
                
                         
                if (checklists.U_Findings != null)
                {
                    udo.Checklists.U_Findings = (checklists.U_Findings);
                }
                        
                if (checklists.U_MICode != null)
                {
                    udo.Checklists.U_MICode = (checklists.U_MICode);
                }
                        
                if (checklists.U_FollowUp.HasValue)
                {
                    udo.Checklists.U_FollowUp = ((global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_FollowUp.Value));
                }
                        
                if (checklists.U_SourceFollowUp.HasValue)
                {
                    udo.Checklists.U_SourceFollowUp = ((global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(checklists.U_SourceFollowUp.Value));
                }
                        
                if (checklists.U_MemoFollowUp != null)
                {
                    udo.Checklists.U_MemoFollowUp = (checklists.U_MemoFollowUp);
                }
                        
                if (checklists.U_Remarks != null)
                {
                    udo.Checklists.U_Remarks = (checklists.U_Remarks);
                }
                        
                if (checklists.U_TemplateMO != null)
                {
                    udo.Checklists.U_TemplateMO = (checklists.U_TemplateMO);
                }
                        
                if (checklists.U_MainOrderStatus.HasValue)
                {
                    udo.Checklists.U_MainOrderStatus = ((global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(checklists.U_MainOrderStatus.Value));
                }
                        
                if (checklists.U_MainOrderPriority != null)
                {
                    udo.Checklists.U_MainOrderPriority = (checklists.U_MainOrderPriority);
                }                
			// Copies the checklist's user-defined fields onto the current row. Unlike the other
			// calls in this file, this one passes two arguments.
			UDFsToUdo(udo.Checklists, checklists);
            });
            
            // Returns the bean that was passed in.
            return udoChild;
        }
    }
}
