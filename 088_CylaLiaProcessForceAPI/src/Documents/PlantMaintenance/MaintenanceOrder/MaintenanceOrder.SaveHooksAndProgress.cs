/*
 * Implements the maintenance order's save hooks, which run around adding and updating the
 * document. After a successful add, the hook creates the line maintenance orders and then ends a
 * transaction it owns: it commits, or rolls back when the generator reports an error. Before an
 * update, a fixed sequence of steps runs. It prunes child rows, clears checklist fields,
 * validates, recomputes task completion and may set the order to Finished. The status dates are
 * then stamped if the status changed. After a successful update, a change to Finished or Closed is
 * pushed to the PM schedule.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    internal partial class MaintenanceOrder : UDOBean, IMaintenanceOrder
    {
        /// <summary>
        /// On success, it fills the series and creator, then generates line orders. The transaction
        /// is ended in a finally, so it still closes if generation throws.
        /// </summary>
        public override void AfterAdd(bool sucess)
        {
            try
            {
                if (sucess)
                {
                    SetDefaultSeries();
                    SetCreatedBy(false);
                    MaintenanceOrderGenerator.CreateLineMaintenanceOrders(Token, this);
                }
            }
            finally
            {
                // The transaction is ended here only when none was open before the add and one is
                // open now. An enclosing caller's transaction is left for that caller to finish.
                if (!WasInTransaction & ConnectionHolder.InTransaction(Token))
                {
                    try
                    {
                        ConnectionHolder.EndTransaction(Token, MaintenanceOrderGenerator.GlobalCreationError ? BoWfTransOpt.wf_RollBack : BoWfTransOpt.wf_Commit);
                    }
                    finally
                    {
                        // The shared error flag is reset before throwing, so a later add does not
                        // see a stale failure. The throw skips base.AfterAdd.
                        if (MaintenanceOrderGenerator.GlobalCreationError)
                        {
                            CylaLia.Core.Exceptions.ExceptionHandler.RegisterErrorAndDisplay(MaintenanceOrderGenerator.Result, true);
                            MaintenanceOrderGenerator.GlobalCreationError = false;
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MaintenanceOrder_ErrorCreatingMO"));
                        }
                    }
                }
            }
            base.AfterAdd(sucess);
        }
        protected override bool BeforeUpdate()
        {
            
            // The status is captured before any step runs. UpdateMoStatusBecauseOfTasksProgress
            // may switch the status to Finished, and the check is repeated after it.
            statusWasChanged = StatusIsChanging();
            SetDefaultHoursPerDayValue();
            SetDefaultEndDate();
            CloseAllTasksIfNeed();
            // Orphans are removed before validation and progress counting, so deleted checklist
            // rows neither fail validation nor count toward task completion.
            DeleteOrphans();
            ClearChecklistFieldsBasedOnCheckpointType();
            Validate();
            MarkReportingStart();
            UpdateTasksProgress();
            UpdateMoStatusBecauseOfTasksProgress();
            // A status edited by the user or set automatically both count as a change for
            // UpdateStatusDates.
            statusWasChanged = statusWasChanged || StatusIsChanging();
            UpdateStatusDates();
            return base.BeforeUpdate();
        }
        public override void AfterUpdate(bool sucess)
        {
            // Runs only after the update succeeded, so the schedule is not touched for a failed
            // save.
            if (sucess)
                UpdatePMScheduleServicedMILine();
            base.AfterUpdate(sucess);
        }
        /// <summary>
        /// Stamps the status date and time from the company clock, unless a testing date is set.
        /// The date goes on the general status fields and on the field that matches a finishing,
        /// closing or cancelling change.
        /// </summary>
        private void UpdateStatusDates()
        {
            if (!statusWasChanged)
                return;
            var currentCompanyDate = ConnectionHolder.GetCompanyDateTime(Token);
            var statusDate = currentCompanyDate.Date;
            var statusTime = currentCompanyDate;

            // Any testing date later than DateTime.MinValue overrides the company clock. If
            // U_TestingDate is 2024-03-05, both status and finishing dates get that date and
            // U_TestingTime, not the current server time.
            if (U_TestingDate.CompareTo(DateTime.MinValue) > 0)
            {
                statusDate = U_TestingDate;
                statusTime = U_TestingTime;
            }

            U_StatusDate = statusDate;
            U_StatusTime = statusTime;
            
            if (StatusChangedTo(new List<MaintenanceOrderStatus> { MaintenanceOrderStatus.Finished, MaintenanceOrderStatus.Closed, MaintenanceOrderStatus.Cancelled }))
            {
                switch (U_MOStatus)
                {
                    case MaintenanceOrderStatus.Finished:
                        U_FinishingDate = statusDate;
                        U_FinishingTime = statusTime;
                        break;
                    case MaintenanceOrderStatus.Closed:
                        U_ClosingDate = statusDate;
                        U_ClosingTime = statusTime;
                        break;
                    case MaintenanceOrderStatus.Cancelled:
                        U_CancelingDate = statusDate;
                        U_CancelingTime = statusTime;
                        break;
                }
            }
        }
        /// <summary>
        /// A failure here is only registered and displayed. No exception is raised, so the
        /// completed update stands.
        /// </summary>
        private void UpdatePMScheduleServicedMILine()
        {
            if (StatusChangedTo(new List<MaintenanceOrderStatus> { MaintenanceOrderStatus.Finished, MaintenanceOrderStatus.Closed }))
            {
                var result = MaintenanceOrderGenerator.UpdateServicedMILinesInPMSchedule(Token, DB_DocEntry);
                if (!result.Success)
                {
                    CylaLia.Core.Exceptions.ExceptionHandler.RegisterErrorAndDisplay(MaintenanceOrderGenerator.Result, true);
                }
            }
        }
        /// <summary>
        /// Deletes child rows whose parent line no longer exists. Checklists follow Tasks, and
        /// route tasks, materials and tools follow RouteMaintenanceOrders. Route checklists follow
        /// RouteTasks.
        /// </summary>
        private void DeleteOrphans()
        {
            var taskIds = Tasks.Select(t => t.U_LineNum).Distinct().ToList();

            int rowCount = Checklists.Count;
            var rowsToDelete = new List<int>();
            rowsToDelete.Clear();

            for (int row = rowCount - 1; row >= 0; row--)
            {
                Checklists.SetCurrentLine(row);
                // The test is done on the current line set by SetCurrentLine, not on an enumerated
                // item.
                if (!taskIds.Contains(Checklists.U_TaskLineNum))
                {
                    rowsToDelete.Add(row);
                }
            }
            Checklists.SetCurrentLine(rowCount - 1);
            foreach (var rowNumber in rowsToDelete)
            {
                Checklists.DelRowAtPos(rowNumber);
            }

            // Route line numbers are read once and reused for the tasks, materials and tools
            // below.
            var rmoLines = RouteMaintenanceOrders.Select(t => t.U_LineNum).Distinct().ToList();

            rowCount = RouteTasks.Count;
            rowsToDelete.Clear();

            for (int row = rowCount - 1; row >= 0; row--)
            {
                RouteTasks.SetCurrentLine(row);
                if (!rmoLines.Contains(RouteTasks.U_MainOrderLineNo))
                {
                    rowsToDelete.Add(row);
                }
            }
            RouteTasks.SetCurrentLine(rowCount - 1);
            foreach (var rowNumber in rowsToDelete)
            {
                RouteTasks.DelRowAtPos(rowNumber);
            }

            rowCount = RouteMaterials.Count;
            rowsToDelete.Clear();

            for (int row = rowCount - 1; row >= 0; row--)
            {
                RouteMaterials.SetCurrentLine(row);
                if (!rmoLines.Contains(RouteMaterials.U_MainOrderLineNo))
                {
                    rowsToDelete.Add(row);
                }
            }
            RouteMaterials.SetCurrentLine(rowCount - 1);
            foreach (var rowNumber in rowsToDelete)
            {
                RouteMaterials.DelRowAtPos(rowNumber);
            }

            rowCount = RouteTools.Count;
            rowsToDelete.Clear();

            for (int row = rowCount - 1; row >= 0; row--)
            {
                RouteTools.SetCurrentLine(row);
                if (!rmoLines.Contains(RouteTools.U_MainOrderLineNo))
                {
                    rowsToDelete.Add(row);
                }
            }
            RouteTools.SetCurrentLine(rowCount - 1);
            foreach (var rowNumber in rowsToDelete)
            {
                RouteTools.DelRowAtPos(rowNumber);
            }

            // Computed after RouteTasks were pruned, so checklists of route tasks just deleted for
            // a missing route order are removed as well.
            var rtLines = RouteTasks.Select(t => t.U_LineNum).Distinct().ToList();

            rowCount = RouteChecklists.Count;
            rowsToDelete.Clear();

            for (int row = rowCount - 1; row >= 0; row--)
            {
                RouteChecklists.SetCurrentLine(row);
                if (!rtLines.Contains(RouteChecklists.U_RouteTaskLineNum))
                {
                    rowsToDelete.Add(row);
                }
            }
            RouteChecklists.SetCurrentLine(rowCount - 1);
            foreach (var rowNumber in rowsToDelete)
            {
                RouteChecklists.DelRowAtPos(rowNumber);
            }
        }
        /// <summary>
        /// Blanks the fields that do not apply to each checkpoint type. Meter readings keep only
        /// the meter type. Inspections keep the aspect, point, method and condition fields but lose
        /// the meter type. Checklist items, questions, quantitative and qualitative checks lose all
        /// of them. Types not listed are left unchanged.
        /// </summary>
        private void ClearChecklistFieldsBasedOnCheckpointType()
        {
            foreach (var checklist in Checklists)
            {                
                switch (checklist.U_Type)
                {
                    case CheckpointType.ChecklistItem:
                    case CheckpointType.Question:
                    case CheckpointType.Quantitative:
                    case CheckpointType.Qualitative:
                        checklist.U_MeterType = "";
                        checklist.U_AspectPointId = "";                        
                        checklist.U_AspectPointDescription = "";
                        checklist.U_MethodCode = "";
                        checklist.U_Condition = "";
                        break;

                    case CheckpointType.MeterReading:
                        checklist.U_AspectPointId = "";
                        checklist.U_AspectPointDescription = "";
                        checklist.U_MethodCode = "";
                        checklist.U_Condition = "";
                        break;
                    case CheckpointType.Inspection:
                        checklist.U_MeterType = "";
                        break;
                }
            }
            // Route checklists get the same treatment but have separate aspect and point type
            // fields.
            foreach (var routeChecklist in RouteChecklists)
            {
                switch (routeChecklist.U_Type)
                {
                    case CheckpointType.ChecklistItem:
                    case CheckpointType.Question:
                    case CheckpointType.Quantitative:
                    case CheckpointType.Qualitative:
                        routeChecklist.U_MeterType = "";
                        routeChecklist.U_Aspect = "";
                        routeChecklist.U_AspectDescription = "";
                        routeChecklist.U_PointType = "";
                        routeChecklist.U_PointTypeDescription = "";
                        routeChecklist.U_MethodCode = "";
                        routeChecklist.U_Condition = "";
                        break;

                    case CheckpointType.MeterReading:
                        routeChecklist.U_Aspect = "";
                        routeChecklist.U_AspectDescription = "";
                        routeChecklist.U_PointType = "";
                        routeChecklist.U_PointTypeDescription = "";
                        routeChecklist.U_MethodCode = "";
                        routeChecklist.U_Condition = "";
                        break;
                    case CheckpointType.Inspection:
                        routeChecklist.U_MeterType = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Marks a task done when all of its required checks that have a check code are done.
        /// Example: 3 required checks with 2 done sets U_Done to No. Tasks without a task code or
        /// without required checks are left as they are.
        /// </summary>
        private void UpdateTasksProgress()
        {
            foreach (var item in Tasks.Where(x => !string.IsNullOrEmpty(x.U_TaskCode)))
            {
                // A task already marked done is skipped, so this method never turns Yes back to
                // No.
                if (item.U_Done == YesNoType.Yes) continue;

                var lineNum = item.U_LineNum;
                int numberOfRequiredChecks = Checklists.Count(x => x.U_TaskLineNum == lineNum && !string.IsNullOrWhiteSpace(x.U_CheckCode) && x.U_RequiredEntry == YesNoType.Yes);

                if (numberOfRequiredChecks > 0)
                {
                    int checkedItems = Checklists.Count(x => x.U_TaskLineNum == lineNum && !string.IsNullOrWhiteSpace(x.U_CheckCode) && x.U_RequiredEntry == YesNoType.Yes && x.U_Done == YesNoType.Yes);
                    bool taskComplete = numberOfRequiredChecks == checkedItems;
                    item.U_Done = taskComplete ? YesNoType.Yes : YesNoType.No;
                }
            }
        }
        /// <summary>
        /// Sets the order to Finished once every task with a task code is done. Closed and
        /// cancelled orders are left alone. An order with no coded tasks never changes here.
        /// </summary>
        private void UpdateMoStatusBecauseOfTasksProgress()
        {
            switch (U_MOStatus)
            {
                case MaintenanceOrderStatus.Closed:
                case MaintenanceOrderStatus.Cancelled:                    
                    return;
            }
            int taskCount = Tasks.Count(x => !string.IsNullOrWhiteSpace(x.U_TaskCode));
            if (taskCount > 0)
            {
                int completedTasks = Tasks.Count(x => !string.IsNullOrWhiteSpace(x.U_TaskCode) && x.U_Done == YesNoType.Yes);
                // Example: 4 coded tasks with 4 done gives Finished, while 3 done leaves the
                // status unchanged. The status is never moved away from Finished here.
                if (taskCount == completedTasks)
                    U_MOStatus = MaintenanceOrderStatus.Finished;
            }
        }
    }
}
