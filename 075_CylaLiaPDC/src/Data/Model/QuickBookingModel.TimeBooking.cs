/*
 * Turns the rows the user has entered in the quick booking grid into one operation time recording,
 * sends it to the app engine and reloads the grid, and shows or hides the resource and time-type
 * detail rows of that grid. CreateTimeBooking reads SavedLines, which the expand methods also
 * search and reuse, so a value typed into a time-type row is kept when the row is collapsed and
 * shown again. The expand and collapse handlers change the Lines collection in place by inserting
 * and removing QuickBookingEntry rows right after a given row. The MasterLine, IsVisibleRsc and
 * IsVisibleTimeType flags on each row decide whether a call expands or collapses a group.
 * ExecExpandLines and ExecCollapseLines apply the same toggles to every master row in one pass.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking;
using CylaLia.PDC.Data.Base;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording;
using MahApps.Metro.Controls;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.PDC.Data.Model
{
    partial class QuickBookingModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Posts one OperationTimeRecording with one document line per saved row. Rows are grouped
        /// by time type in the order queue, setup, run, stock, and within a type they keep their
        /// order in SavedLines. On success SavedLines is emptied and page 1 is reloaded; on failure
        /// SavedLines stays as it was and the error text goes into LastDocumetnAddMessage.
        /// </summary>
        public void CreateTimeBooking()
        {
            // Holds _lock for the whole build, post and reload, so two calls never post the same
            // SavedLines twice or clear them while another call is reading them.
            lock (_lock)
            {
                try
                {
                    // Clears the previous result first, so after this call the message shows only
                    // this attempt's error, or stays empty on success.
                    LastDocumetnAddMessage = string.Empty;
                    var timeBookingModel = new CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking.TimeBookingModel();
                    // The header always carries today's date for both document and posting date,
                    // whatever start dates the lines have.
                    OperationTimeRecording employeeTimeBooking = new OperationTimeRecording();
                    employeeTimeBooking.U_DocDate = DateTime.Today;
                    employeeTimeBooking.U_PostingDate = DateTime.Today;
                    employeeTimeBooking.U_Remarks = string.Empty;
                    employeeTimeBooking.U_BaseCode = string.Empty;
                    employeeTimeBooking.U_Ref2 = string.Empty;
                    // Starts with an empty list; if SavedLines is empty or holds no row of the
                    // four types, the document is still sent with no lines.
                    employeeTimeBooking.Lines = new List<OperationTimeRecordingLines>();
                    // Queue rows come first. The other three loops repeat this mapping and differ
                    // only in the filter and the U_TimeType they set.
                    foreach (var line in SavedLines.Where(l => l.TimeType == TimeTypes.Queue))
                    {
                        OperationTimeRecordingLines entity = new OperationTimeRecordingLines();
                        entity.U_BaseEntry = line.DocEntry;
                        entity.U_BaseDocNum = line.DocNum.ToString();
                        entity.U_RscCode = line.RscCode;
                        entity.U_BaseLineNum = line.RscLine;
                        entity.U_OprCode = line.OprCode;
                        entity.U_TimeType = Enums.RecordingTimeType.QueueTime;
                        entity.U_Remarks = line.Remarks;
                        // A resource count below 1 is raised to 1, so working hours are never zero
                        // or negative because of the count; for example 0 or -2 resources become
                        // 1. Convert.ToInt32 rounds a fractional count to the nearest integer
                        // before the check.
                        entity.U_NrOfResources = (Convert.ToInt32(line.NrOfResources) < 1 ? 1 : Convert.ToInt32(line.NrOfResources));
                        entity.U_StartDate = line.StartDate;
                        entity.U_StartTime = line.StartDate;
                        // The end is the start plus Duration minutes; the date and time fields
                        // both get the full DateTime, as the start fields do.
                        entity.U_EndDate = line.StartDate.AddMinutes(line.Duration);
                        entity.U_EndTime = line.StartDate.AddMinutes(line.Duration);
                        // Working hours are the duration multiplied by the resources: Duration 30
                        // and 2 resources give 30 × 60 × 2 = 3600 seconds, so one hour is booked
                        // for a 30-minute span.
                        entity.U_WorkingHours = TimeSpan.FromSeconds(line.Duration * 60 * entity.U_NrOfResources.Value);
                        entity.U_ReceiptedQty = line.Quantity;
                        // Maps the row's IsClosed flag to the Yes/No enum the document expects.
                        entity.U_CloseTask = line.IsClosed ? Enums.YesNoType.Yes : Enums.YesNoType.No;
                        entity.EmployeeTimeRecords = new List<OperationTimeRecordingEmployeeTimeRecords>();
                        // Each document line gets exactly one employee time record, covering the
                        // same interval as the line.
                        var employeeTimeRecord = new OperationTimeRecordingEmployeeTimeRecords();
                        employeeTimeRecord.U_DateFrom = line.StartDate;
                        employeeTimeRecord.U_TimeFrom = line.StartDate;
                        employeeTimeRecord.U_DateTo = entity.U_EndDate;
                        employeeTimeRecord.U_TimeTo = entity.U_EndTime;
                        // Every record is booked to the employee held by BaseModel, not to a value
                        // taken from the row.
                        employeeTimeRecord.U_EmplID = BaseModel.EmployeeID;
                        entity.EmployeeTimeRecords.Add(employeeTimeRecord);
                        employeeTimeBooking.Lines.Add(entity);

                    }
                    // Setup rows, with the same mapping as the queue loop.
                    foreach (var line in SavedLines.Where(l => l.TimeType == TimeTypes.Setup))
                    {
                        OperationTimeRecordingLines entity = new OperationTimeRecordingLines();
                        entity.U_BaseEntry = line.DocEntry;
                        entity.U_BaseDocNum = line.DocNum.ToString();
                        entity.U_RscCode = line.RscCode;
                        entity.U_BaseLineNum = line.RscLine;
                        entity.U_OprCode = line.OprCode;
                        entity.U_TimeType = Enums.RecordingTimeType.SetupTime;
                        entity.U_Remarks = line.Remarks;
                        entity.U_NrOfResources = (Convert.ToInt32(line.NrOfResources) < 1 ? 1 : Convert.ToInt32(line.NrOfResources));
                        entity.U_StartDate = line.StartDate;
                        entity.U_StartTime = line.StartDate;
                        entity.U_EndDate = line.StartDate.AddMinutes(line.Duration);
                        entity.U_EndTime = line.StartDate.AddMinutes(line.Duration);
                        entity.U_WorkingHours = TimeSpan.FromSeconds(line.Duration * 60 * entity.U_NrOfResources.Value);
                        entity.U_ReceiptedQty = line.Quantity;
                        entity.U_CloseTask = line.IsClosed ? Enums.YesNoType.Yes : Enums.YesNoType.No;
                        entity.EmployeeTimeRecords = new List<OperationTimeRecordingEmployeeTimeRecords>();
                        var employeeTimeRecord = new OperationTimeRecordingEmployeeTimeRecords();
                        employeeTimeRecord.U_DateFrom = line.StartDate;
                        employeeTimeRecord.U_TimeFrom = line.StartDate;
                        employeeTimeRecord.U_DateTo = entity.U_EndDate;
                        employeeTimeRecord.U_TimeTo = entity.U_EndTime;
                        employeeTimeRecord.U_EmplID = BaseModel.EmployeeID;
                        entity.EmployeeTimeRecords.Add(employeeTimeRecord);
                        employeeTimeBooking.Lines.Add(entity);

                    }
                    // Run rows, with the same mapping as the queue loop.
                    foreach (var line in SavedLines.Where(l => l.TimeType == TimeTypes.Run))
                    {
                        OperationTimeRecordingLines entity = new OperationTimeRecordingLines();
                        entity.U_BaseEntry = line.DocEntry;
                        entity.U_BaseDocNum = line.DocNum.ToString();
                        entity.U_RscCode = line.RscCode;
                        entity.U_BaseLineNum = line.RscLine;
                        entity.U_OprCode = line.OprCode;
                        entity.U_TimeType = Enums.RecordingTimeType.RunTime;
                        entity.U_Remarks = line.Remarks;
                        entity.U_NrOfResources = (Convert.ToInt32(line.NrOfResources) < 1 ? 1 : Convert.ToInt32(line.NrOfResources));
                        entity.U_StartDate = line.StartDate;
                        entity.U_StartTime = line.StartDate;
                        entity.U_EndDate = line.StartDate.AddMinutes(line.Duration);
                        entity.U_EndTime = line.StartDate.AddMinutes(line.Duration);
                        entity.U_WorkingHours = TimeSpan.FromSeconds(line.Duration * 60 * entity.U_NrOfResources.Value);
                        entity.U_ReceiptedQty = line.Quantity;
                        entity.U_CloseTask = line.IsClosed ? Enums.YesNoType.Yes : Enums.YesNoType.No;
                        entity.EmployeeTimeRecords = new List<OperationTimeRecordingEmployeeTimeRecords>();
                        var employeeTimeRecord = new OperationTimeRecordingEmployeeTimeRecords();
                        employeeTimeRecord.U_DateFrom = line.StartDate;
                        employeeTimeRecord.U_TimeFrom = line.StartDate;
                        employeeTimeRecord.U_DateTo = entity.U_EndDate;
                        employeeTimeRecord.U_TimeTo = entity.U_EndTime;
                        employeeTimeRecord.U_EmplID = BaseModel.EmployeeID;
                        entity.EmployeeTimeRecords.Add(employeeTimeRecord);
                        employeeTimeBooking.Lines.Add(entity);
                    }
                    // Stock rows, with the same mapping as the queue loop.
                    foreach (var line in SavedLines.Where(l => l.TimeType == TimeTypes.Stock))
                    {
                        OperationTimeRecordingLines entity = new OperationTimeRecordingLines();
                        entity.U_BaseEntry = line.DocEntry;
                        entity.U_BaseDocNum = line.DocNum.ToString();
                        entity.U_RscCode = line.RscCode;
                        entity.U_BaseLineNum = line.RscLine;
                        entity.U_OprCode = line.OprCode;
                        entity.U_TimeType = Enums.RecordingTimeType.StockTime;
                        entity.U_Remarks = line.Remarks;
                        entity.U_NrOfResources = (Convert.ToInt32(line.NrOfResources) < 1 ? 1 : Convert.ToInt32(line.NrOfResources));
                        entity.U_StartDate = line.StartDate;
                        entity.U_StartTime = line.StartDate;
                        entity.U_EndDate = line.StartDate.AddMinutes(line.Duration);
                        entity.U_EndTime = line.StartDate.AddMinutes(line.Duration);
                        entity.U_WorkingHours = TimeSpan.FromSeconds(line.Duration * 60 * entity.U_NrOfResources.Value);
                        entity.U_ReceiptedQty = line.Quantity;
                        entity.U_CloseTask = line.IsClosed ? Enums.YesNoType.Yes : Enums.YesNoType.No;
                        entity.EmployeeTimeRecords = new List<OperationTimeRecordingEmployeeTimeRecords>();
                        var employeeTimeRecord = new OperationTimeRecordingEmployeeTimeRecords();
                        employeeTimeRecord.U_DateFrom = line.StartDate;
                        employeeTimeRecord.U_TimeFrom = line.StartDate;
                        employeeTimeRecord.U_DateTo = entity.U_EndDate;
                        employeeTimeRecord.U_TimeTo = entity.U_EndTime;
                        employeeTimeRecord.U_EmplID = BaseModel.EmployeeID;
                        entity.EmployeeTimeRecords.Add(employeeTimeRecord);
                        employeeTimeBooking.Lines.Add(entity);
                    }
                    timeBookingModel.employeeTimeBooking = employeeTimeBooking;
                    // The base code set to empty on the header above is replaced with this fixed
                    // code just before sending.
                    timeBookingModel.employeeTimeBooking.U_BaseCode = "QTB";
                    // .Result blocks this thread until the app engine answers, and a failure of
                    // the call comes out as an AggregateException, which the first catch handles.
                    timeBookingModel = BaseModel.AppEngineClient.Commands.CreateTimeBooking(timeBookingModel).Result;
                    // Runs the reset on the UI thread because SavedLines and the paging state are
                    // bound to the view. Invoke is synchronous, so the grid has been reloaded
                    // before the lock is released.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // Resets paging before LoadLines so the reload starts from the first page.
                        CurrentPage = 1;
                        // SavedLines is only cleared after the post succeeded; any exception above
                        // skips this block and leaves the entries for another try.
                        SavedLines.Clear();
                        LoadLines();
                    });
                }
                catch (AggregateException ex)
                {
                    // The inner exception holds the real error from the awaited call, so it is
                    // logged in preference to the wrapper.
                    if (ex.InnerException != null)
                    {
                        logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                    }
                    else
                    {
                        logger.LogException(LogLevel.Error, ex.Message, ex);
                    }
                    // Shows the same message that was logged: the inner one when present,
                    // otherwise the wrapper's own.
                    LastDocumetnAddMessage = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                }
                catch (Exception e)
                {
                    // Any other failure, for example while building the lines or inside the
                    // dispatcher call, is logged and its message shown.
                    logger.Log(LogLevel.Error, e.Message, e);
                    LastDocumetnAddMessage = e.Message;
                    AddingDocument = false;
                }
                finally
                {
                    // Runs on success and on failure, so the adding flag is always reset once the
                    // call ends.
                    AddingDocument = false;
                    // Tells bindings to re-read SumOfDuration, whose value depends on SavedLines;
                    // after a successful post these have just been cleared.
                    OnPropertyChanged("SumOfDuration");
                }
            }
        }
        /// <summary>
        /// Lets ExecCancel be used as an event handler: the sender is passed on as the window to
        /// close.
        /// </summary>
        internal void ExecCancel(object sender, EventArgs e)
        {
            ExecCancel(sender);
        }
        /// <summary>
        /// Toggles the per-resource rows of the operation that p belongs to. When rows with
        /// resources shown exist for the same DocEntry, OprCode and OprName, they are collapsed;
        /// otherwise one row per extra resource is inserted after p.
        /// </summary>
        private void ExecExpandResources(object p)
        {
            // Any parameter that is not a QuickBookingEntry, including null, makes the call do
            // nothing.
            QuickBookingEntry line = p as QuickBookingEntry;
            if (line != null)
            {
                // Becomes true after the first matching row, so only that first row is kept and
                // all later matches are removed.
                bool current = false;
                // The matches are copied to a list first, because rows are removed from Lines
                // while the loop runs.
                foreach (var item in Lines.Where(l => l.IsVisibleRsc && l.DocEntry == line.DocEntry && l.OprCode == line.OprCode && l.OprName == line.OprName).ToList())
                {
                    // Removes every row that is not a master line, and every row after the first
                    // match, even a master line.
                    if (!item.MasterLine || current)
                    {
                        Lines.Remove(item);
                    }
                    else
                    {
                        // The first matching master row stays and becomes the single summary row
                        // again; its time-type flag is cleared as well, so it no longer counts as
                        // expanded at either level.
                        item.IsVisibleRsc = false;
                        item.IsVisibleTimeType = false;
                        // The summary row shows the totals across all resources: resources with
                        // ActualQty 4 and 6 give 10.
                        item.ActualQty = item.Resources.Sum(t => t.ActualQty);
                        item.ActualRecordedTime = item.Resources.Sum(t => t.ActualRecordedTime);
                    }
                    current = true;

                }
                // No visible resource rows were found, so the group is expanded.
                if (!current)
                {
                    // Starts at 1 because the row passed in stays in place and stands for the
                    // first resource; with 3 resources this adds rows for resources 1 and 2.
                    for (int i = 1; i < line.Resources.Count; i++)
                    {
                        // Each added row has the resource code and name of resource i but shares
                        // the row's resource list, keys and dates. It is a master line, so later
                        // collapse calls and ExecExpandLines treat it as a row of its own.
                        var entry = new QuickBookingEntry(
                            line.Key,
                            line.DocNum,
                            line.DocEntry,
                            line.MorStatus,
                            line.ItemCode,
                            line.ItemName,
                            line.Routing,
                            line.OprCode,
                            line.OprName,
                            line.Resources[i].ResourceCode,
                            line.Resources[i].ResourceName,
                            line.PlannedQuantity,
                            line.Resources,
                            line.RscLine,
                            line.MorReqDate,
                            line.TaskStartDate,
                            this,
                            true,
                            false,
                            TimeTypes.Run,
                            false)
                        { MasterLine = true };
                        // Planned times, status and start are copied from the row that was
                        // expanded, so every resource row shows the same planned figures.
                        entry.Batch = line.Batch;
                        entry.SetupTime = line.SetupTime;
                        entry.RunTime = line.RunTime;
                        entry.StockTime = line.StockTime;
                        entry.QueueTime = line.QueueTime;
                        entry.OprStatus = line.OprStatus;
                        // Actual quantity and recorded time come from this resource alone, not
                        // from the total.
                        entry.ActualQty = line.Resources[i].ActualQty;
                        entry.ActualRecordedTime = line.Resources[i].ActualRecordedTime;
                        entry.StartDate = line.StartDate;
                        entry.StartTime = line.StartTime;
                        // IndexOf is looked up again on each pass. Rows are only added after the
                        // expanded row, so with the row at index 5 the new rows land at 6, 7 and
                        // so on, in resource order.
                        Lines.Insert(Lines.IndexOf(line) + i, entry);
                    }
                    // Marks the expanded row so the next call on this group takes the collapse
                    // branch.
                    line.IsVisibleRsc = true;
                    // The expanded row now shows only the first resource's actuals instead of the
                    // total. First() throws on an empty sequence, so Resources must hold at least
                    // one entry here.
                    line.ActualQty = line.Resources.First().ActualQty;
                    line.ActualRecordedTime = line.Resources.First().ActualRecordedTime;
                }
            }
        }
        /// <summary>
        /// Toggles the time-type rows of one resource row. When rows with time types shown exist
        /// for the same DocEntry, OprCode, OprName and RscCode, they are collapsed; otherwise one
        /// row for each enabled time type replaces p.
        /// </summary>
        private void ExecExpandTimeTypes(object p)
        {
            QuickBookingEntry line = p as QuickBookingEntry;
            if (line != null)
            {
                bool current = false;
                // Unlike the resource toggle, this match includes RscCode, so each resource's time
                // types open and close independently.
                foreach (var item in Lines.Where(l => l.IsVisibleTimeType && l.DocEntry == line.DocEntry && l.OprCode == line.OprCode && l.OprName == line.OprName && line.RscCode == l.RscCode).ToList())
                {
                    // Only the first of the expanded rows is a master line, so every other
                    // time-type row is removed and that first row stays.
                    if (!item.MasterLine)
                    {
                        Lines.Remove(item);
                    }
                    else
                    {
                        // The remaining master row keeps the time type it had when expanded, for
                        // example Queue; clearing the flag makes the next call on it expand again.
                        item.IsVisibleTimeType = false;
                    }
                    current = true;

                }
                // No expanded time-type rows were found, so they are built in the order queue,
                // setup, run, stock, each for an enabled type only.
                if (!current)
                {
                    // Counts the rows inserted so far. It decides where the next row goes and
                    // whether that row is the master: only the row inserted while count is 0 is
                    // one.
                    int count = 0;
                    if (IsQueue)
                    {
                        // A saved row with the same keys and type is reused instead of building a
                        // new one, so entries the user already made reappear when the group is
                        // opened again.
                        var entryFromSaved = SavedLines.Where(s => s.DocEntry == line.DocEntry && s.OprCode == line.OprCode && s.OprName == line.OprName && s.RscCode == line.RscCode && s.TimeType == TimeTypes.Queue).FirstOrDefault();
                        if (entryFromSaved != null)
                        {
                            // Queue is the first type handled, so its row is always inserted while
                            // count is still 0 and is always made the master.
                            entryFromSaved.MasterLine = true;
                            // Marks the reused row as visible at both levels so the collapse
                            // branches can find it.
                            entryFromSaved.IsVisibleRsc = true;
                            entryFromSaved.IsVisibleTimeType = true;
                            // The offset 1 + count puts each new row right after p and after the
                            // rows already inserted for earlier types.
                            Lines.Insert(Lines.IndexOf(line) + 1 + count, entryFromSaved);
                            count++;
                        }
                        else if (line.QueueTime > 0 || !IsOnlyTimesHigherThanZero)
                        {
                            // With no saved row, a new queue row is only added when its planned
                            // queue time is above zero or the zero filter is off. Example:
                            // QueueTime 0 with IsOnlyTimesHigherThanZero set adds nothing, and
                            // count stays 0.
                            var entry = new QuickBookingEntry(
                                   line.Key,
                                   line.DocNum,
                                   line.DocEntry,
                                   line.MorStatus,
                                   line.ItemCode,
                                   line.ItemName,
                                   line.Routing,
                                   line.OprCode,
                                   line.OprName,
                                   line.RscCode,
                                   line.RscName,
                                   line.PlannedQuantity,
                                   line.Resources,
                                   line.RscLine,
                                   line.MorReqDate,
                                   line.TaskStartDate,
                                   this,
                                   true,
                                   true,
                                   TimeTypes.Queue,
                                   false)
                            { MasterLine = true };
                            entry.Batch = line.Batch;
                            entry.SetupTime = line.SetupTime;
                            entry.RunTime = line.RunTime;
                            entry.StockTime = line.StockTime;
                            entry.QueueTime = line.QueueTime;
                            entry.OprStatus = line.OprStatus;
                            entry.ActualQty = line.ActualQty;
                            entry.ActualRecordedTime = line.ActualRecordedTime;
                            entry.StartDate = line.StartDate;
                            entry.StartTime = line.StartTime;
                            Lines.Insert(Lines.IndexOf(line) + 1 + count, entry);
                            count++;
                        }
                    }
                    if (IsSetup)
                    {
                        // Setup works like queue, except that its row is the master only when no
                        // queue row was inserted before it.
                        var entryFromSaved = SavedLines.Where(s => s.DocEntry == line.DocEntry && s.OprCode == line.OprCode && s.OprName == line.OprName && s.RscCode == line.RscCode && s.TimeType == TimeTypes.Setup).FirstOrDefault();
                        if (entryFromSaved != null)
                        {
                            // A reused saved row takes the master role only if it is the first row
                            // inserted for this group.
                            if (count == 0)
                            {
                                entryFromSaved.MasterLine = true;
                            }
                            else
                            {
                                entryFromSaved.MasterLine = false;
                            }
                            entryFromSaved.IsVisibleTimeType = true;
                            entryFromSaved.IsVisibleRsc = true;
                            Lines.Insert(Lines.IndexOf(line) + 1 + count, entryFromSaved);
                            count++;
                        }
                        else if (line.SetupTime > 0 || !IsOnlyTimesHigherThanZero)
                        {
                            // The two branches build the same setup row and differ only in
                            // MasterLine, which is true only when nothing was inserted before it.
                            if (count == 0)
                            {
                                var entry = new QuickBookingEntry(
                                       line.Key,
                                       line.DocNum,
                                       line.DocEntry,
                                       line.MorStatus,
                                       line.ItemCode,
                                       line.ItemName,
                                       line.Routing,
                                       line.OprCode,
                                       line.OprName,
                                       line.RscCode,
                                       line.RscName,
                                       line.PlannedQuantity,
                                       line.Resources,
                                       line.RscLine,
                                       line.MorReqDate,
                                       line.TaskStartDate,
                                       this,
                                       true,
                                       true,
                                       TimeTypes.Setup,
                                       false)
                                { MasterLine = true };
                                entry.Batch = line.Batch;
                                entry.SetupTime = line.SetupTime;
                                entry.RunTime = line.RunTime;
                                entry.StockTime = line.StockTime;
                                entry.QueueTime = line.QueueTime;
                                entry.OprStatus = line.OprStatus;
                                entry.ActualQty = line.ActualQty;
                                entry.ActualRecordedTime = line.ActualRecordedTime;
                                entry.StartDate = line.StartDate;
                                entry.StartTime = line.StartTime;
                                Lines.Insert(Lines.IndexOf(line) + 1 + count, entry);
                            }
                            else
                            {
                                var entry = new QuickBookingEntry(
                                       line.Key,
                                       line.DocNum,
                                       line.DocEntry,
                                       line.MorStatus,
                                       line.ItemCode,
                                       line.ItemName,
                                       line.Routing,
                                       line.OprCode,
                                       line.OprName,
                                       line.RscCode,
                                       line.RscName,
                                       line.PlannedQuantity,
                                       line.Resources,
                                       line.RscLine,
                                       line.MorReqDate,
                                       line.TaskStartDate,
                                       this,
                                       true,
                                       true,
                                       TimeTypes.Setup,
                                       false)
                                { MasterLine = false };
                                entry.Batch = line.Batch;
                                entry.SetupTime = line.SetupTime;
                                entry.RunTime = line.RunTime;
                                entry.StockTime = line.StockTime;
                                entry.QueueTime = line.QueueTime;
                                entry.OprStatus = line.OprStatus;
                                entry.ActualQty = line.ActualQty;
                                entry.ActualRecordedTime = line.ActualRecordedTime;
                                entry.StartDate = line.StartDate;
                                entry.StartTime = line.StartTime;
                                Lines.Insert(Lines.IndexOf(line) + 1 + count, entry);
                            }
                            count++;
                        }
                    }
                    // Run follows the same rules as setup, using RunTime for the zero filter.
                    if (IsRun)
                    {
                        // Looks for a saved run row with the same keys.
                        var entryFromSaved = SavedLines.Where(s => s.DocEntry == line.DocEntry && s.OprCode == line.OprCode && s.OprName == line.OprName && s.RscCode == line.RscCode && s.TimeType == TimeTypes.Run).FirstOrDefault();
                        if (entryFromSaved != null)
                        {
                            if (count == 0)
                            {
                                entryFromSaved.MasterLine = true;
                            }
                            else
                            {
                                entryFromSaved.MasterLine = false;
                            }
                            entryFromSaved.IsVisibleTimeType = true;
                            entryFromSaved.IsVisibleRsc = true;
                            Lines.Insert(Lines.IndexOf(line) + 1 + count, entryFromSaved);
                            count++;
                        }
                        else if (line.RunTime > 0 || !IsOnlyTimesHigherThanZero)
                        {
                            // Example: with only setup and run enabled, SetupTime 0, RunTime 10
                            // and the zero filter on, setup is skipped, so this run row is built
                            // while count is 0 and becomes the master.
                            if (count == 0)
                            {
                                var entry = new QuickBookingEntry(
                                       line.Key,
                                       line.DocNum,
                                       line.DocEntry,
                                       line.MorStatus,
                                       line.ItemCode,
                                       line.ItemName,
                                       line.Routing,
                                       line.OprCode,
                                       line.OprName,
                                       line.RscCode,
                                       line.RscName,
                                       line.PlannedQuantity,
                                       line.Resources,
                                       line.RscLine,
                                       line.MorReqDate,
                                       line.TaskStartDate,
                                       this,
                                       true,
                                       true,
                                       TimeTypes.Run,
                                       false)
                                { MasterLine = true };
                                entry.Batch = line.Batch;
                                entry.SetupTime = line.SetupTime;
                                entry.RunTime = line.RunTime;
                                entry.StockTime = line.StockTime;
                                entry.QueueTime = line.QueueTime;
                                entry.OprStatus = line.OprStatus;
                                entry.ActualQty = line.ActualQty;
                                entry.ActualRecordedTime = line.ActualRecordedTime;
                                entry.StartDate = line.StartDate;
                                entry.StartTime = line.StartTime;
                                Lines.Insert(Lines.IndexOf(line) + 1 + count, entry);
                            }
                            else
                            {
                                var entry = new QuickBookingEntry(
                                       line.Key,
                                       line.DocNum,
                                       line.DocEntry,
                                       line.MorStatus,
                                       line.ItemCode,
                                       line.ItemName,
                                       line.Routing,
                                       line.OprCode,
                                       line.OprName,
                                       line.RscCode,
                                       line.RscName,
                                       line.PlannedQuantity,
                                       line.Resources,
                                       line.RscLine,
                                       line.MorReqDate,
                                       line.TaskStartDate,
                                       this,
                                       true,
                                       true,
                                       TimeTypes.Run,
                                       false)
                                { MasterLine = false };
                                entry.Batch = line.Batch;
                                entry.SetupTime = line.SetupTime;
                                entry.RunTime = line.RunTime;
                                entry.StockTime = line.StockTime;
                                entry.QueueTime = line.QueueTime;
                                entry.OprStatus = line.OprStatus;
                                entry.ActualQty = line.ActualQty;
                                entry.ActualRecordedTime = line.ActualRecordedTime;
                                entry.StartDate = line.StartDate;
                                entry.StartTime = line.StartTime;
                                Lines.Insert(Lines.IndexOf(line) + 1 + count, entry);
                            }
                            count++;
                        }
                    }
                    // Stock is the last type and follows the same rules, using StockTime for the
                    // zero filter.
                    if (IsStock)
                    {
                        // Looks for a saved stock row with the same keys.
                        var entryFromSaved = SavedLines.Where(s => s.DocEntry == line.DocEntry && s.OprCode == line.OprCode && s.OprName == line.OprName && s.RscCode == line.RscCode && s.TimeType == TimeTypes.Stock).FirstOrDefault();
                        if (entryFromSaved != null)
                        {
                            if (count == 0)
                            {
                                entryFromSaved.MasterLine = true;
                            }
                            else
                            {
                                entryFromSaved.MasterLine = false;
                            }
                            entryFromSaved.IsVisibleTimeType = true;
                            entryFromSaved.IsVisibleRsc = true;
                            Lines.Insert(Lines.IndexOf(line) + 1 + count, entryFromSaved);
                            count++;
                        }
                        else if (line.StockTime > 0 || !IsOnlyTimesHigherThanZero)
                        {
                            // As with setup and run, the stock row is the master only when no
                            // earlier type inserted a row.
                            if (count == 0)
                            {
                                var entry = new QuickBookingEntry(
                                       line.Key,
                                       line.DocNum,
                                       line.DocEntry,
                                       line.MorStatus,
                                       line.ItemCode,
                                       line.ItemName,
                                       line.Routing,
                                       line.OprCode,
                                       line.OprName,
                                       line.RscCode,
                                       line.RscName,
                                       line.PlannedQuantity,
                                       line.Resources,
                                       line.RscLine,
                                       line.MorReqDate,
                                       line.TaskStartDate,
                                       this,
                                       true,
                                       true,
                                       TimeTypes.Stock,
                                       false)
                                { MasterLine = true };
                                entry.Batch = line.Batch;
                                entry.SetupTime = line.SetupTime;
                                entry.RunTime = line.RunTime;
                                entry.StockTime = line.StockTime;
                                entry.QueueTime = line.QueueTime;
                                entry.OprStatus = line.OprStatus;
                                entry.ActualQty = line.ActualQty;
                                entry.ActualRecordedTime = line.ActualRecordedTime;
                                entry.StartDate = line.StartDate;
                                entry.StartTime = line.StartTime;
                                Lines.Insert(Lines.IndexOf(line) + 1 + count, entry);
                            }
                            else
                            {
                                var entry = new QuickBookingEntry(
                                       line.Key,
                                       line.DocNum,
                                       line.DocEntry,
                                       line.MorStatus,
                                       line.ItemCode,
                                       line.ItemName,
                                       line.Routing,
                                       line.OprCode,
                                       line.OprName,
                                       line.RscCode,
                                       line.RscName,
                                       line.PlannedQuantity,
                                       line.Resources,
                                       line.RscLine,
                                       line.MorReqDate,
                                       line.TaskStartDate,
                                       this,
                                       true,
                                       true,
                                       TimeTypes.Stock,
                                       false)
                                { MasterLine = false };
                                entry.Batch = line.Batch;
                                entry.SetupTime = line.SetupTime;
                                entry.RunTime = line.RunTime;
                                entry.StockTime = line.StockTime;
                                entry.QueueTime = line.QueueTime;
                                entry.OprStatus = line.OprStatus;
                                entry.ActualQty = line.ActualQty;
                                entry.ActualRecordedTime = line.ActualRecordedTime;
                                entry.StartDate = line.StartDate;
                                entry.StartTime = line.StartTime;
                                Lines.Insert(Lines.IndexOf(line) + 1 + count, entry);
                            }
                            count++;
                        }
                    }
                    // The original row is removed only when at least one time-type row replaced
                    // it. If every type was disabled or filtered out, it stays unchanged and the
                    // next call tries to expand it again.
                    if (count > 0)
                    {
                        Lines.Remove(line);
                    }
                }
            }
        }
        /// <summary>
        /// Expands every master row one level: a row whose resources are not shown gets its
        /// resource rows, and a row whose resources are shown gets its time-type rows. So a row
        /// needs two calls to reach the time types.
        /// </summary>
        private void ExecExpandLines(object p)
        {
            // Works on a copy of the current master rows, because the toggles insert and remove
            // rows in Lines while the loop runs.
            foreach (var item in Lines.Where(l => l.MasterLine).ToList())
            {
                // Rows whose time types are already shown are skipped, because toggling them would
                // collapse them.
                if (!item.IsVisibleTimeType)
                {
                    if (!item.IsVisibleRsc)
                    {
                        ExecExpandResources(item);
                    }
                    else
                    {
                        ExecExpandTimeTypes(item);
                    }
                }
            }
        }
        /// <summary>
        /// Collapses every master row one level: a row that shows time types is collapsed to its
        /// single row first, and otherwise resource rows are folded back into their summary row.
        /// </summary>
        private void ExecCollapseLines(object p)
        {
            // Works on a copy of the master rows, taken before any toggle removes rows from Lines.
            foreach (var Line in Lines.Where(l => l.MasterLine).ToList())
            {
                // Time types are checked first, so a row open at both levels only loses its
                // time-type rows in this pass and keeps its resource rows.
                if (Line.IsVisibleTimeType)
                {
                    // Goes ahead only while a master row with the same keys is still in Lines, so
                    // a row that an earlier toggle in this pass has removed is not passed in,
                    // which would make the toggle expand it again.
                    if (Lines.Any(l => l.MasterLine && l.DocEntry == Line.DocEntry && l.OprCode == Line.OprCode && l.OprName == Line.OprName && l.RscCode == Line.RscCode))
                    {
                        ExecExpandTimeTypes(Line);
                    }
                }
                else if (Line.IsVisibleRsc && Lines.Any(l => l.MasterLine && l.DocEntry == Line.DocEntry && l.OprCode == Line.OprCode && l.OprName == Line.OprName && l.RscCode == Line.RscCode))
                {

                    // Collapses the resource rows of this operation into the first of them, which
                    // keeps the summed actuals.
                    ExecExpandResources(Line);
                }
            }
        }
        /// <summary>
        /// Closes the quick booking window given in p and drops the static reference to it. The
        /// cast throws if p is not a MetroWindow.
        /// </summary>
        private void ExecCancel(object p)
        {
            var window = (MetroWindow)p;
            // Removing the data context first stops the window's bindings from reading this model
            // while it closes.
            window.DataContext = null;
            // Close is only called on a window that is still visible, so calling this again on a
            // window that is no longer shown does not close it a second time.
            if (window.IsVisible)
            {
                window.Close();
            }
            // Clearing the stored window lets the next request create a new quick booking window.
            MainWindow.QuickBookingWindow = null;
        }
    }
}
