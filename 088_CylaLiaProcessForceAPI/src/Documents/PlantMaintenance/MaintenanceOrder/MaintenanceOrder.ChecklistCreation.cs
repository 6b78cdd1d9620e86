/*
 * Copies checkpoints from a checkpoint or task template into the order's Checklists child rows,
 * and removes route checklist rows that belong to one route task line. All three creation methods
 * run the same loop: fetch the checkpoint list through MaintenanceOrderTools with Token, position
 * on the last row, add a row only if that row is filled, tag it with the task line, give it a
 * sequence, write the template values into its fields by column name, then add a trailing row.
 * They differ in how the template is chosen, and in whether earlier rows are deleted or follow-up
 * data is filtered.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using static CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointsData;
using CylaLia.ProcessForce.API.Enumerators;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    internal partial class MaintenanceOrder : UDOBean, IMaintenanceOrder
    {
        /// <summary>
        /// Appends one checklist row per checkpoint returned for checkpointData, tagging every row
        /// with checkpointData.TaskLineNum; existing rows for that task line are kept.
        /// </summary>
        internal void CreateChecklistFromCheckpointTemplate(CheckpointData checkpointData)
        {
            foreach (var cp in MaintenanceOrderTools.GetCheckPointListFromCheckPointTemplate(Token, checkpointData, true))
            {
                Checklists.SetCurrentLine(Checklists.Count - 1);
                if ((Checklists as ChildBeans).IsRowFilled())
                {
                    Checklists.Add();
                }
                Checklists.U_TaskLineNum = checkpointData.TaskLineNum;

                if (Checklists.U_Sequence == 0)
                {
                    // The next sequence is the highest sequence among rows with the same task line
                    // plus 10; for example, rows at 10 and 20 plus this new row at 0 give 20 + 10
                    // = 30, so the new checkpoint is placed after the existing ones.
                    Checklists.U_Sequence = Checklists.Where(x => x.U_TaskLineNum == Checklists.U_TaskLineNum).Select(x => x.U_Sequence).Max() + 10;
                }
                var FDUdoLine = (Checklists as ChildBeans).FieldDictionary;

                FDUdoLine["U_CheckCode"].SetValueWithoutValidation(cp.CheckCode);
                FDUdoLine["U_CheckScope"].SetValueWithoutValidation(cp.CheckScope);
                FDUdoLine["U_Type"].SetValueWithoutValidation(cp.Type);
                FDUdoLine["U_RequiredEntry"].SetValueWithoutValidation(cp.RequiredEntry);
                FDUdoLine["U_Done"].SetValueWithoutValidation(cp.Done);
                FDUdoLine["U_MeterType"].SetValueWithoutValidation(cp.MeterType);
                FDUdoLine["U_AspectPointId"].SetValueWithoutValidation(cp.AspectPointId);
                FDUdoLine["U_AspectPointDescription"].SetValueWithoutValidation(cp.AspectPointDescription);
                FDUdoLine["U_MethodCode"].SetValueWithoutValidation(cp.MethodCode);
                FDUdoLine["U_Condition"].SetValueWithoutValidation(cp.Condition);
                // Meter and inspection readings are not taken from the template; each new row
                // starts at zero.
                FDUdoLine["U_EMReading"].SetValueWithoutValidation(0D);
                FDUdoLine["U_InspectionValue"].SetValueWithoutValidation(0D);
                FDUdoLine["U_Findings"].SetValueWithoutValidation(cp.Findings);
                FDUdoLine["U_MICode"].SetValueWithoutValidation(cp.MICode);
                FDUdoLine["U_FollowUp"].SetValueWithoutValidation(cp.FollowUp);
                FDUdoLine["U_SourceFollowUp"].SetValueWithoutValidation(cp.SourceFollowUp);
                FDUdoLine["U_MemoFollowUp"].SetValueWithoutValidation(cp.MemoFollowUp);
                FDUdoLine["U_Remarks"].SetValueWithoutValidation(cp.Remarks);
                FDUdoLine["U_TemplateMO"].SetValueWithoutValidation(cp.TemplateMO);
                FDUdoLine["U_MainOrderStatus"].SetValueWithoutValidation(cp.MainOrderStatus);
                FDUdoLine["U_MainOrderPriority"].SetValueWithoutValidation(cp.MainOrderPriority);
                Checklists.Add();
            }
        }

        /// <summary>
        /// Same loop as the first overload, but the template is chosen by code and checklist line
        /// number, the task line is passed in separately, and the follow-up memo and template order
        /// fields are filtered by follow-up source.
        /// </summary>
        internal void CreateChecklistFromCheckpointTemplate(string code, int checklistLineNumber, int taskLineNumber)
        {
            foreach (var cp in MaintenanceOrderTools.GetCheckPointListFromCheckPointTemplate(Token, code, checklistLineNumber, true))
            {
                Checklists.SetCurrentLine(Checklists.Count - 1);
                if ((Checklists as ChildBeans).IsRowFilled())
                {
                    Checklists.Add();
                }
                Checklists.U_TaskLineNum = taskLineNumber;

                if (Checklists.U_Sequence == 0)
                {
                    Checklists.U_Sequence = Checklists.Where(x => x.U_TaskLineNum == Checklists.U_TaskLineNum).Select(x => x.U_Sequence).Max() + 10;
                }
                var FDUdoLine = (Checklists as ChildBeans).FieldDictionary;
                FDUdoLine["U_CheckCode"].SetValueWithoutValidation(cp.CheckCode);
                FDUdoLine["U_CheckScope"].SetValueWithoutValidation(cp.CheckScope);
                FDUdoLine["U_Type"].SetValueWithoutValidation(cp.Type);
                FDUdoLine["U_RequiredEntry"].SetValueWithoutValidation(cp.RequiredEntry);
                FDUdoLine["U_Done"].SetValueWithoutValidation(cp.Done);
                FDUdoLine["U_MeterType"].SetValueWithoutValidation(cp.MeterType);
                FDUdoLine["U_AspectPointId"].SetValueWithoutValidation(cp.AspectPointId);
                FDUdoLine["U_AspectPointDescription"].SetValueWithoutValidation(cp.AspectPointDescription);
                FDUdoLine["U_MethodCode"].SetValueWithoutValidation(cp.MethodCode);
                FDUdoLine["U_Condition"].SetValueWithoutValidation(cp.Condition);
                FDUdoLine["U_EMReading"].SetValueWithoutValidation(0D);
                FDUdoLine["U_InspectionValue"].SetValueWithoutValidation(0D);
                FDUdoLine["U_Findings"].SetValueWithoutValidation(cp.Findings);
                FDUdoLine["U_MICode"].SetValueWithoutValidation(cp.MICode);
                FDUdoLine["U_FollowUp"].SetValueWithoutValidation(cp.FollowUp);
                FDUdoLine["U_SourceFollowUp"].SetValueWithoutValidation(cp.SourceFollowUp);

                var isFollowUp = Checklists.U_FollowUp == YesNoType.Yes;
                // A line counts as a header-level follow-up only if U_FollowUp is Yes and its
                // source is Header; a Yes line with any other source, or any No line, is false
                // here.
                var isFollowUpAtHeaderLevel = isFollowUp && (Checklists.U_SourceFollowUp == FollowUpSource.Header);
                // The follow-up memo is kept when the line is not a follow-up, or when its source
                // is the default (Header) or AspectPoint.
                var requiresFollowUpDescription = !isFollowUp || Checklists.U_SourceFollowUp == FollowUpSource.Header || Checklists.U_SourceFollowUp == FollowUpSource.AspectPoint;

                FDUdoLine["U_MemoFollowUp"].SetValueWithoutValidation(requiresFollowUpDescription ? cp.MemoFollowUp : string.Empty);
                FDUdoLine["U_Remarks"].SetValueWithoutValidation(cp.Remarks);
                // Template order, status and priority come from the template only for a
                // header-level follow-up; otherwise they are reset to empty text and NotSet.
                FDUdoLine["U_TemplateMO"].SetValueWithoutValidation(isFollowUpAtHeaderLevel ? cp.TemplateMO : string.Empty);
                FDUdoLine["U_MainOrderStatus"].SetValueWithoutValidation(isFollowUpAtHeaderLevel ? cp.MainOrderStatus : MaintenanceOrderStatus.NotSet);
                FDUdoLine["U_MainOrderPriority"].SetValueWithoutValidation(isFollowUpAtHeaderLevel ? cp.MainOrderPriority : string.Empty);
                Checklists.Add();
            }
        }

        /// <summary>
        /// Rebuilds the checklist for one task line from a task template: DeleteChecklistFromUdo is
        /// called for that task line first, then one row is added per checkpoint with every
        /// template field copied unchanged.
        /// </summary>
        internal void CreateChecklistFromTaskTemplate(string taskCode, int taskLineNummber)
        {
            DeleteChecklistFromUdo(taskLineNummber);
            foreach (var cp in MaintenanceOrderTools.GetCheckPointListFromTaskTemplate(Token, taskCode, true))
            {
                Checklists.SetCurrentLine(Checklists.Count - 1);
                if ((Checklists as ChildBeans).IsRowFilled())
                {
                    Checklists.Add();
                }
                Checklists.U_TaskLineNum = taskLineNummber;

                if (Checklists.U_Sequence == 0)
                {
                    Checklists.U_Sequence = Checklists.Where(x => x.U_TaskLineNum == Checklists.U_TaskLineNum).Select(x => x.U_Sequence).Max() + 10;
                }
                var FDUdoLine = (Checklists as ChildBeans).FieldDictionary;
                FDUdoLine["U_CheckCode"].SetValueWithoutValidation(cp.CheckCode);
                FDUdoLine["U_CheckScope"].SetValueWithoutValidation(cp.CheckScope);
                FDUdoLine["U_Type"].SetValueWithoutValidation(cp.Type);
                FDUdoLine["U_RequiredEntry"].SetValueWithoutValidation(cp.RequiredEntry);
                FDUdoLine["U_Done"].SetValueWithoutValidation(cp.Done);
                FDUdoLine["U_MeterType"].SetValueWithoutValidation(cp.MeterType);
                FDUdoLine["U_AspectPointId"].SetValueWithoutValidation(cp.AspectPointId);
                FDUdoLine["U_AspectPointDescription"].SetValueWithoutValidation(cp.AspectPointDescription);
                FDUdoLine["U_MethodCode"].SetValueWithoutValidation(cp.MethodCode);
                FDUdoLine["U_Condition"].SetValueWithoutValidation(cp.Condition);
                FDUdoLine["U_EMReading"].SetValueWithoutValidation(0D);
                FDUdoLine["U_InspectionValue"].SetValueWithoutValidation(0D);
                FDUdoLine["U_Findings"].SetValueWithoutValidation(cp.Findings);
                FDUdoLine["U_MICode"].SetValueWithoutValidation(cp.MICode);
                FDUdoLine["U_FollowUp"].SetValueWithoutValidation(cp.FollowUp);
                FDUdoLine["U_SourceFollowUp"].SetValueWithoutValidation(cp.SourceFollowUp);
                FDUdoLine["U_MemoFollowUp"].SetValueWithoutValidation(cp.MemoFollowUp);
                FDUdoLine["U_Remarks"].SetValueWithoutValidation(cp.Remarks);
                FDUdoLine["U_TemplateMO"].SetValueWithoutValidation(cp.TemplateMO);
                FDUdoLine["U_MainOrderStatus"].SetValueWithoutValidation(cp.MainOrderStatus);
                FDUdoLine["U_MainOrderPriority"].SetValueWithoutValidation(cp.MainOrderPriority);
                Checklists.Add();
            }
        }

        /// <summary>
        /// Removes every RouteChecklists row whose U_RouteTaskLineNum equals routeTaskLineNum; rows
        /// for other route task lines are left as they are.
        /// </summary>
        private void DeleteRouteChecklistFromUdo(int routeTaskLineNum)
        {
            // The loop runs from the last index down so that deleting a row does not shift the
            // positions of rows still to be visited; with rows 0 to 3, deleting row 3 and then row
            // 1 leaves rows 0 and 2 at their original indexes, whereas a forward loop would skip
            // the row after each deletion.
            for (var i = RouteChecklists.Count - 1; i >= 0; i--)
            {
                RouteChecklists.SetCurrentLine(i);
                if (RouteChecklists.U_RouteTaskLineNum == routeTaskLineNum)
                {
                    RouteChecklists.DelRowAtPos(i);
                }
            }
        }
    }
}
