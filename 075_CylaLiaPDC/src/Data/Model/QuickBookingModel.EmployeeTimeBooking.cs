/*
 * Turns the rows the user has saved in the quick-booking grid into one operation time recording
 * and sends it through the app engine client. On success it may print the new document on a
 * background task, then clears the saved rows and reloads the grid on the UI thread. The same
 * partial class also expands and collapses grid rows in the shared Lines collection: one operation
 * row can split into one row per resource, and a resource row can split into one row per enabled
 * time type. Rows saved in SavedLines are put back into the grid when the time types are expanded
 * again, so entered values reappear. ExecExpandLines runs these expansions for every master row.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking;
using CylaLia.Gateway.Plugin.Interfaces;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model.Printing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using TimeoutException = System.TimeoutException;

namespace CylaLia.PDC.Data.Model
{
    internal partial class QuickBookingModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Builds the whole document in memory, sends it with a blocking call, and then resets the
        /// grid. The body runs under _lock, so only one thread at a time runs it on this instance.
        /// Document lines are grouped by time type in a fixed order (queue, setup, run, stock), not
        /// in the order of SavedLines.
        /// </summary>
        public void CreateTimeBooking()
        {
            lock (_lock)
            {
                try
                {
                    // Cleared first so an error message from an earlier attempt does not stay
                    // shown after this attempt succeeds.
                    LastDocumetnAddMessage = string.Empty;
                    TimeBookingModel timeBookingModel = new TimeBookingModel();
                    // The header has both document date and posting date set to today's date with
                    // no time part. Its line list starts empty and is filled by the four loops
                    // below.
                    timeBookingModel.employeeTimeBooking = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecording();
                    //main entity of time booking
                    timeBookingModel.employeeTimeBooking.U_DocDate = DateTime.Today;
                    timeBookingModel.employeeTimeBooking.U_PostingDate = DateTime.Today;
                    timeBookingModel.employeeTimeBooking.U_Remarks = string.Empty;
                    timeBookingModel.employeeTimeBooking.U_BaseCode = string.Empty;
                    timeBookingModel.employeeTimeBooking.U_Ref2 = string.Empty;
                    timeBookingModel.employeeTimeBooking.Lines = new List<OperationTimeRecordingLines>();
                    //time booking lines
                    foreach (QuickBookingEntry elem in SavedLines.Where(l => l.TimeType == TimeTypes.Queue))
                    {
                        // Each saved Queue row becomes one recording line tagged QueueTime. The
                        // loops for Setup, Run and Stock below map the fields the same way and
                        // differ only in the filter and the time type tag.
                        CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingLines timeBookingLine = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingLines();
                        timeBookingLine.U_BaseEntry = elem.DocEntry;
                        timeBookingLine.U_BaseDocNum = elem.DocNum.ToString();//docNum on doc
                        timeBookingLine.U_RscCode = elem.RscCode;
                        timeBookingLine.U_BaseLineNum = elem.RscLine;//saved rsc line
                        timeBookingLine.U_OprCode = elem.OprCode;
                        timeBookingLine.U_TimeType = Enums.RecordingTimeType.QueueTime;
                        timeBookingLine.U_Remarks = elem.Remarks;
                        // The resource count is clamped to at least 1, so 0 or a negative count is
                        // booked as 1 (for example 0 → 1, 3 → 3). The clamped value is then used
                        // to compute the working hours.
                        timeBookingLine.U_NrOfResources = Convert.ToInt32(elem.NrOfResources) < 1 ? 1 : Convert.ToInt32(elem.NrOfResources);
                        // Date and time fields both get the full DateTime, so each pair holds the
                        // same value.
                        timeBookingLine.U_StartDate = elem.StartDate;
                        timeBookingLine.U_StartTime = elem.StartDate;
                        // The end is the start plus Duration minutes. For example, a start of
                        // 08:00 with Duration 90 gives an end of 09:30.
                        timeBookingLine.U_EndDate = elem.StartDate.AddMinutes(elem.Duration);
                        timeBookingLine.U_EndTime = elem.StartDate.AddMinutes(elem.Duration);
                        // Working hours are the duration multiplied by the resource count.
                        // Duration is in minutes, so it is multiplied by 60 to get seconds. For
                        // example, Duration 90 with 2 resources gives 90 × 60 × 2 = 10800 s, which
                        // is 3 hours.
                        timeBookingLine.U_WorkingHours = TimeSpan.FromSeconds(elem.Duration * 60 * timeBookingLine.U_NrOfResources.Value);
                        timeBookingLine.U_ReceiptedQty = elem.Quantity;
                        // IsClosed on the grid row decides whether the task is closed when the
                        // document is posted.
                        timeBookingLine.U_CloseTask = elem.IsClosed ? Enums.YesNoType.Yes : Enums.YesNoType.No;
                        timeBookingLine.EmployeeTimeRecords = new List<OperationTimeRecordingEmployeeTimeRecords>();
                        CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingEmployeeTimeRecords timeBookingEmployee = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingEmployeeTimeRecords();
                        // The employee record is not based on StartDate. It ends at the current
                        // clock time and starts Duration minutes earlier. Each field reads the
                        // clock on its own.
                        timeBookingEmployee.U_DateFrom = DateTime.Now.AddMinutes(-elem.Duration);
                        timeBookingEmployee.U_TimeFrom = DateTime.Now.AddMinutes(-elem.Duration);
                        timeBookingEmployee.U_DateTo = DateTime.Now;
                        timeBookingEmployee.U_TimeTo = DateTime.Now;
                        // Every line gets exactly one employee record, always for the logged-in
                        // employee held in BaseModel.
                        timeBookingEmployee.U_EmplID = BaseModel.EmployeeID;
                        timeBookingLine.EmployeeTimeRecords.Add(timeBookingEmployee);
                        //add line
                        timeBookingModel.employeeTimeBooking.Lines.Add(timeBookingLine);
                    }
                    // Second group: setup rows, tagged SetupTime. They follow all the queue lines
                    // in the document.
                    foreach (QuickBookingEntry elem in SavedLines.Where(l => l.TimeType == TimeTypes.Setup))
                    {
                        CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingLines timeBookingLine = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingLines();
                        timeBookingLine.U_BaseEntry = elem.DocEntry;
                        timeBookingLine.U_BaseDocNum = elem.DocNum.ToString();//docNum on doc
                        timeBookingLine.U_RscCode = elem.RscCode;
                        timeBookingLine.U_BaseLineNum = elem.RscLine;//saved rsc line
                        timeBookingLine.U_OprCode = elem.OprCode;
                        timeBookingLine.U_TimeType = Enums.RecordingTimeType.SetupTime;
                        timeBookingLine.U_Remarks = elem.Remarks;
                        timeBookingLine.U_NrOfResources = Convert.ToInt32(elem.NrOfResources) < 1 ? 1 : Convert.ToInt32(elem.NrOfResources);
                        timeBookingLine.U_StartDate = elem.StartDate;
                        timeBookingLine.U_StartTime = elem.StartDate;
                        timeBookingLine.U_EndDate = elem.StartDate.AddMinutes(elem.Duration);
                        timeBookingLine.U_EndTime = elem.StartDate.AddMinutes(elem.Duration);
                        timeBookingLine.U_WorkingHours = TimeSpan.FromSeconds(elem.Duration * 60 * timeBookingLine.U_NrOfResources.Value);
                        timeBookingLine.U_ReceiptedQty = elem.Quantity;
                        timeBookingLine.U_CloseTask = elem.IsClosed ? Enums.YesNoType.Yes : Enums.YesNoType.No;
                        timeBookingLine.EmployeeTimeRecords = new List<OperationTimeRecordingEmployeeTimeRecords>();
                        CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingEmployeeTimeRecords timeBookingEmployee = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingEmployeeTimeRecords();
                        timeBookingEmployee.U_DateFrom = DateTime.Now.AddMinutes(-elem.Duration);
                        timeBookingEmployee.U_TimeFrom = DateTime.Now.AddMinutes(-elem.Duration);
                        timeBookingEmployee.U_DateTo = DateTime.Now;
                        timeBookingEmployee.U_TimeTo = DateTime.Now;
                        timeBookingEmployee.U_EmplID = BaseModel.EmployeeID;
                        timeBookingLine.EmployeeTimeRecords.Add(timeBookingEmployee);
                        //add line
                        timeBookingModel.employeeTimeBooking.Lines.Add(timeBookingLine);
                    }
                    // Third group: run rows, tagged RunTime.
                    foreach (QuickBookingEntry elem in SavedLines.Where(l => l.TimeType == TimeTypes.Run))
                    {
                        CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingLines timeBookingLine = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingLines();
                        timeBookingLine.U_BaseEntry = elem.DocEntry;
                        timeBookingLine.U_BaseDocNum = elem.DocNum.ToString();//docNum on doc
                        timeBookingLine.U_RscCode = elem.RscCode;
                        timeBookingLine.U_BaseLineNum = elem.RscLine;//saved rsc line
                        timeBookingLine.U_OprCode = elem.OprCode;
                        timeBookingLine.U_TimeType = Enums.RecordingTimeType.RunTime;
                        timeBookingLine.U_Remarks = elem.Remarks;
                        timeBookingLine.U_NrOfResources = Convert.ToInt32(elem.NrOfResources) < 1 ? 1 : Convert.ToInt32(elem.NrOfResources);
                        timeBookingLine.U_StartDate = elem.StartDate;
                        timeBookingLine.U_StartTime = elem.StartDate;
                        timeBookingLine.U_EndDate = elem.StartDate.AddMinutes(elem.Duration);
                        timeBookingLine.U_EndTime = elem.StartDate.AddMinutes(elem.Duration);
                        timeBookingLine.U_WorkingHours = TimeSpan.FromSeconds(elem.Duration * 60 * timeBookingLine.U_NrOfResources.Value);
                        timeBookingLine.U_ReceiptedQty = elem.Quantity;
                        timeBookingLine.U_CloseTask = elem.IsClosed ? Enums.YesNoType.Yes : Enums.YesNoType.No;
                        timeBookingLine.EmployeeTimeRecords = new List<OperationTimeRecordingEmployeeTimeRecords>();
                        CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingEmployeeTimeRecords timeBookingEmployee = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingEmployeeTimeRecords();
                        timeBookingEmployee.U_DateFrom = DateTime.Now.AddMinutes(-elem.Duration);
                        timeBookingEmployee.U_TimeFrom = DateTime.Now.AddMinutes(-elem.Duration);
                        timeBookingEmployee.U_DateTo = DateTime.Now;
                        timeBookingEmployee.U_TimeTo = DateTime.Now;
                        timeBookingEmployee.U_EmplID = BaseModel.EmployeeID;
                        timeBookingLine.EmployeeTimeRecords.Add(timeBookingEmployee);
                        //add line
                        timeBookingModel.employeeTimeBooking.Lines.Add(timeBookingLine);
                    }
                    // Last group: stock rows, tagged StockTime. Saved rows with any other time
                    // type are not booked.
                    foreach (QuickBookingEntry elem in SavedLines.Where(l => l.TimeType == TimeTypes.Stock))
                    {
                        CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingLines timeBookingLine = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingLines();
                        timeBookingLine.U_BaseEntry = elem.DocEntry;
                        timeBookingLine.U_BaseDocNum = elem.DocNum.ToString();//docNum on doc
                        timeBookingLine.U_RscCode = elem.RscCode;
                        timeBookingLine.U_BaseLineNum = elem.RscLine;//saved rsc line
                        timeBookingLine.U_OprCode = elem.OprCode;
                        timeBookingLine.U_TimeType = Enums.RecordingTimeType.StockTime;
                        timeBookingLine.U_Remarks = elem.Remarks;
                        timeBookingLine.U_NrOfResources = Convert.ToInt32(elem.NrOfResources) < 1 ? 1 : Convert.ToInt32(elem.NrOfResources);
                        timeBookingLine.U_StartDate = elem.StartDate;
                        timeBookingLine.U_StartTime = elem.StartDate;
                        timeBookingLine.U_EndDate = elem.StartDate.AddMinutes(elem.Duration);
                        timeBookingLine.U_EndTime = elem.StartDate.AddMinutes(elem.Duration);
                        timeBookingLine.U_WorkingHours = TimeSpan.FromSeconds(elem.Duration * 60 * timeBookingLine.U_NrOfResources.Value);
                        timeBookingLine.U_ReceiptedQty = elem.Quantity;
                        timeBookingLine.U_CloseTask = elem.IsClosed ? Enums.YesNoType.Yes : Enums.YesNoType.No;
                        timeBookingLine.EmployeeTimeRecords = new List<OperationTimeRecordingEmployeeTimeRecords>();
                        CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingEmployeeTimeRecords timeBookingEmployee = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecordingEmployeeTimeRecords();
                        timeBookingEmployee.U_DateFrom = DateTime.Now.AddMinutes(-elem.Duration);
                        timeBookingEmployee.U_TimeFrom = DateTime.Now.AddMinutes(-elem.Duration);
                        timeBookingEmployee.U_DateTo = DateTime.Now;
                        timeBookingEmployee.U_TimeTo = DateTime.Now;
                        timeBookingEmployee.U_EmplID = BaseModel.EmployeeID;
                        timeBookingLine.EmployeeTimeRecords.Add(timeBookingEmployee);
                        //add line
                        timeBookingModel.employeeTimeBooking.Lines.Add(timeBookingLine);
                    }
                    // This overwrites the empty base code set on the header above, just before
                    // sending.
                    timeBookingModel.employeeTimeBooking.U_BaseCode = "QTB"; //quick time booking
                    // .Result blocks this thread until the app engine answers, and a failed call
                    // surfaces as an AggregateException, which is handled below. The response
                    // replaces the local model, so the created document entry is read from the
                    // server's answer.
                    timeBookingModel = BaseModel.AppEngineClient.Commands.CreateTimeBooking(timeBookingModel).Result;
                    // Printing only happens when this connection flag is set. It runs on a
                    // thread-pool task, so the booking flow does not wait for it, and print errors
                    // are only logged, never shown to the user.
                    if (BaseModel.isConnectedToNorraZo)
                    {
                        Task.Run(() =>
                        {
                            try
                            {
                                // A positive entry is taken as proof that a document was created.
                                // Otherwise nothing is printed.
                                if (timeBookingModel.CreatedTimeBookingDocEntry > 0)
                                {
                                    // The printer is created for the "TimeBooking" layout and
                                    // prints the new document by its entry, with an empty second
                                    // argument.
                                    Printer printer = new Printer("TimeBooking");
                                    printer.PrintAfterAddDoc(timeBookingModel.CreatedTimeBookingDocEntry, "");
                                }
                            }
                            catch (AggregateException agEx)
                            {
                                // The inner exception is logged when there is one, because it
                                // carries the actual cause rather than the wrapper's message.
                                if (agEx.InnerException != null)
                                    logger.LogException(LogLevel.Error, (agEx.InnerException).Message, agEx.InnerException);
                                else
                                    logger.LogException(LogLevel.Error, agEx.Message, agEx);
                            }
                            catch (Exception exc)
                            {
                                // Any other print failure is logged and swallowed, so it never
                                // reaches the booking's catch blocks.
                                logger.Log(LogLevel.Error, exc.Message, exc);
                            }
                        });
                    }
                    // Invoke runs the reset on the UI thread and waits for it to finish, so the
                    // grid is already reloaded when the finally block raises its change
                    // notification.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // This is reached only when no exception was thrown. After a failure,
                        // SavedLines is kept so the user can try the booking again. Clearing it
                        // here stops the same rows from being booked twice.
                        CurrentPage = 1;
                        SavedLines.Clear();
                        LoadLines();
                    });
                }
                catch (AggregateException agEx)
                {
                    // Same unwrapping as for printing; the message is shown as the result of the add.
                    if (agEx.InnerException != null)
                        logger.LogException(LogLevel.Error, (agEx.InnerException).Message, agEx.InnerException);
                    else
                        logger.LogException(LogLevel.Error, agEx.Message, agEx);
                    // The user sees the inner message when present, for example the error returned
                    // by the CreateTimeBooking call.
                    LastDocumetnAddMessage = agEx.InnerException != null ? agEx.InnerException.Message : agEx.Message;
                }
                catch (Exception exc)
                {
                    // Any error not wrapped in an AggregateException is logged and its message is
                    // shown directly.
                    logger.Log(LogLevel.Error, exc.Message, exc);
                    LastDocumetnAddMessage = exc.Message;
                    AddingDocument = false;
                }
                finally
                {
                    // Runs after both success and failure, so the busy flag is always reset and
                    // the sum of durations is refreshed whether the saved rows were cleared or
                    // kept.
                    AddingDocument = false;
                    OnPropertyChanged("SumOfDuration");
                }
            }
        }

        /// <summary>
        /// Adapts the event-handler signature to the one-argument ExecCancel overload, passing the
        /// sender and dropping the event args.
        /// </summary>
        internal void ExecCancel(object sender, EventArgs e)
        {
            ExecCancel(sender);
        }

        /// <summary>
        /// Toggles resource rows for one operation, identified by DocEntry, OprCode and OprName. If
        /// any matching rows are expanded, it collapses them back to a single row with totals over
        /// all resources. Otherwise it inserts one extra row for each resource after the first.
        /// </summary>
        void ExecExpandResources(object p)
        {
            // Arguments that are not a QuickBookingEntry are ignored, so the command does nothing.
            QuickBookingEntry line = p as QuickBookingEntry;
            if (line != null)
            {
                bool isRscExpanded = false;
                // The filter is copied to a list because Lines is changed inside the loop. Only
                // rows flagged IsVisibleRsc for the same document and operation take part.
                foreach (QuickBookingEntry resLine in Lines.Where(l => l.IsVisibleRsc && l.DocEntry == line.DocEntry && l.OprCode == line.OprCode && l.OprName == line.OprName).ToList())
                {
                    // Only the first matching row is kept, and only if it is a master row. After
                    // the first pass isRscExpanded is true, so every later match is removed, even
                    // master rows. For example, matching rows A, B and C (all master) leave only
                    // A.
                    if (!resLine.MasterLine || isRscExpanded)
                    {
                        Lines.Remove(resLine);
                    }
                    else
                    {
                        // The kept row loses both expansion flags, so it can be expanded again
                        // from scratch.
                        resLine.IsVisibleRsc = false;
                        resLine.IsVisibleTimeType = false;
                        // The collapsed row shows totals across all resources. For example,
                        // resources with actual quantities 5 and 3 show 8.
                        resLine.ActualQty = resLine.Resources.Sum(t => t.ActualQty);
                        resLine.ActualRecordedTime = resLine.Resources.Sum(t => t.ActualRecordedTime);
                    }
                    isRscExpanded = true;
                }
                // Nothing was expanded, so the operation is split by resource instead.
                if (!isRscExpanded)
                {
                    // The loop starts at 1 because the clicked row itself stands for Resources[0].
                    // For example, 3 resources give 2 new rows at IndexOf(line)+1 and +2, in
                    // resource order.
                    for (int i = 1; i < line.Resources.Count; i++)
                    {
                        // The new row takes resource i's code and name and copies everything else
                        // from the clicked row, with Run as its time type.
                        QuickBookingEntry newLine = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName,
                           line.Routing, line.OprCode, line.OprName, line.Resources[i].ResourceCode, line.Resources[i].ResourceName, line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate,
                           line.TaskStartDate, this, true, false, TimeTypes.Run, false);
                        // Marked as master so it can be expanded by time type on its own and is
                        // picked up by ExecExpandLines.
                        newLine.MasterLine = true;
                        newLine.Batch = line.Batch;
                        newLine.SetupTime = line.SetupTime;
                        newLine.RunTime = line.RunTime;
                        newLine.StockTime = line.StockTime;
                        newLine.QueueTime = line.QueueTime;
                        newLine.OprStatus = line.OprStatus;
                        // Actual quantity and recorded time come from this resource alone, not the
                        // operation total.
                        newLine.ActualQty = line.Resources[i].ActualQty;
                        newLine.ActualRecordedTime = line.Resources[i].ActualRecordedTime;
                        newLine.StartDate = line.StartDate;
                        // The clicked row comes before all inserted rows, so its index does not
                        // move and offset i keeps the resource order.
                        Lines.Insert(Lines.IndexOf(line) + i, newLine);
                    }
                    // The clicked row now represents only the first resource, so its figures are
                    // switched from totals to that resource's values.
                    line.IsVisibleRsc = true;
                    line.ActualQty = line.Resources.First().ActualQty;
                    line.ActualRecordedTime = line.Resources.First().ActualRecordedTime;
                }
            }
        }

        /// <summary>
        /// Toggles time-type rows for one operation on one resource. If any are shown, it collapses
        /// them. Otherwise it inserts one row per enabled time type (IsQueue, IsSetup, IsRun,
        /// IsStock) below the clicked row. A saved row is reused if one exists for that resource
        /// and type; if not, a new row is built.
        /// </summary>
        void ExecExpandTimeTypes(object p)
        {
            // Non-QuickBookingEntry arguments are ignored.
            QuickBookingEntry line = p as QuickBookingEntry;
            if (line != null)
            {
                bool isVisibleTimeType = false;
                // Unlike the resource toggle, the match also needs the same RscCode, so expanded
                // time types of other resources of the operation are left alone.
                foreach (QuickBookingEntry resLine in Lines.Where(l => l.IsVisibleTimeType && l.DocEntry == line.DocEntry && l.OprCode == line.OprCode && l.OprName == line.OprName && line.RscCode == l.RscCode).ToList())
                {
                    // Non-master time-type rows are removed. The master row stays in the grid with
                    // its flag cleared, and it becomes the single row for that resource.
                    if (!resLine.MasterLine)
                    {
                        Lines.Remove(resLine);
                    }
                    else
                    {
                        resLine.IsVisibleTimeType = false;
                    }
                    isVisibleTimeType = true;
                }
                if (!isVisibleTimeType)
                {
                    // expandCount counts the rows inserted so far. Each row goes to
                    // IndexOf(line)+1+expandCount, so they appear below the clicked row in the
                    // order queue, setup, run, stock. The first row inserted is the master; later
                    // ones are not.
                    int expandCount = 0;
                    if (IsQueue)
                    {
                        // A row the user already saved for this resource and time type is put back
                        // into the grid instead of a blank one, so entered values reappear. It is
                        // the same object that CreateTimeBooking will book.
                        QuickBookingEntry addBefore = SavedLines.Where(s => s.DocEntry == line.DocEntry && s.OprCode == line.OprCode && s.OprName == line.OprName && s.RscCode == line.RscCode && s.TimeType == TimeTypes.Queue).
                            FirstOrDefault();
                        if (addBefore != null)
                        {
                            // Queue is handled first, so expandCount is always 0 here and the
                            // reused row is always the master.
                            addBefore.MasterLine = true;
                            addBefore.IsVisibleRsc = true;//sicne it is not visible on Time Type expand
                            addBefore.IsVisibleTimeType = true;//sicne it is not visible on Time Type expand
                            Lines.Insert(Lines.IndexOf(line) + 1 + expandCount, addBefore);
                            expandCount += 1;
                        }
                        else
                        {
                            // A new queue row is only created when planned queue time is positive
                            // or when the "only times higher than zero" filter is off. For
                            // example, QueueTime 0 with the filter on adds no row.
                            if (line.QueueTime > 0 || IsOnlyTimesHigherThanZero == false)
                            {
                                // The new row copies the clicked row's identity and resource and
                                // gets Queue as its time type.
                                QuickBookingEntry newLine = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName,
                               line.Routing, line.OprCode, line.OprName, line.RscCode, line.RscName, line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate,
                               line.TaskStartDate, this, true, true, TimeTypes.Queue, false);
                                newLine.MasterLine = true;
                                newLine.Batch = line.Batch;
                                newLine.SetupTime = line.SetupTime;
                                newLine.RunTime = line.RunTime;
                                newLine.StockTime = line.StockTime;
                                newLine.QueueTime = line.QueueTime;
                                newLine.OprStatus = line.OprStatus;
                                newLine.ActualQty = line.ActualQty;
                                newLine.ActualRecordedTime = line.ActualRecordedTime;
                                // The start date is copied, so a later booking of this row starts
                                // where the operation row did.
                                newLine.StartDate = line.StartDate;
                                Lines.Insert(Lines.IndexOf(line) + 1 + expandCount, newLine);
                                expandCount += 1;
                            }
                        }
                    }
                    if (IsSetup)
                    {
                        QuickBookingEntry addBefore = SavedLines.Where(s => s.DocEntry == line.DocEntry && s.OprCode == line.OprCode && s.OprName == line.OprName && s.RscCode == line.RscCode && s.TimeType == TimeTypes.Setup).
                            FirstOrDefault();
                        if (addBefore != null)
                        {
                            // The reused setup row is master only if no queue row was inserted
                            // before it.
                            addBefore.MasterLine = expandCount == 0 ? true : false;
                            addBefore.IsVisibleTimeType = true;//sicne it is not visible on Time Type expand
                            addBefore.IsVisibleRsc = true;//sicne it is not visible on Time Type expand

                            Lines.Insert(Lines.IndexOf(line) + 1 + expandCount, addBefore);
                            expandCount += 1;
                        }
                        else
                        {
                            // Same rule as for queue, but using the planned setup time.
                            if (line.SetupTime > 0 || IsOnlyTimesHigherThanZero == false)
                            {
                                // The two branches build identical rows and differ only in
                                // MasterLine, which is true only for the first inserted row.
                                if (expandCount == 0)
                                {
                                    QuickBookingEntry newLine = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName,
                                    line.Routing, line.OprCode, line.OprName, line.RscCode, line.RscName, line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate,
                                    line.TaskStartDate, this, true, true, TimeTypes.Setup, false);
                                    newLine.MasterLine = true;
                                    newLine.Batch = line.Batch;
                                    newLine.SetupTime = line.SetupTime;
                                    newLine.RunTime = line.RunTime;
                                    newLine.StockTime = line.StockTime;
                                    newLine.QueueTime = line.QueueTime;
                                    newLine.OprStatus = line.OprStatus;
                                    newLine.ActualQty = line.ActualQty;
                                    newLine.ActualRecordedTime = line.ActualRecordedTime;
                                    newLine.StartDate = line.StartDate;
                                    Lines.Insert(Lines.IndexOf(line) + 1 + expandCount, newLine);
                                }
                                else
                                {
                                    QuickBookingEntry newLine = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName,
                                    line.Routing, line.OprCode, line.OprName, line.RscCode, line.RscName, line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate,
                                    line.TaskStartDate, this, true, true, TimeTypes.Setup, false);
                                    newLine.MasterLine = false;
                                    newLine.Batch = line.Batch;
                                    newLine.SetupTime = line.SetupTime;
                                    newLine.RunTime = line.RunTime;
                                    newLine.StockTime = line.StockTime;
                                    newLine.QueueTime = line.QueueTime;
                                    newLine.OprStatus = line.OprStatus;
                                    newLine.ActualQty = line.ActualQty;
                                    newLine.ActualRecordedTime = line.ActualRecordedTime;
                                    newLine.StartDate = line.StartDate;
                                    Lines.Insert(Lines.IndexOf(line) + 1 + expandCount, newLine);
                                }
                                expandCount += 1;
                            }
                        }
                    }
                    // Run follows setup. For example, with queue off, setup enabled but SetupTime
                    // 0 with the filter on, and RunTime 30, the run row is inserted at +1 as
                    // master and expandCount becomes 1.
                    if (IsRun)
                    {
                        QuickBookingEntry addBefore = SavedLines.Where(s => s.DocEntry == line.DocEntry && s.OprCode == line.OprCode && s.OprName == line.OprName && s.RscCode == line.RscCode && s.TimeType == TimeTypes.Run).
                            FirstOrDefault();
                        if (addBefore != null)
                        {
                            // The reused run row is master only when nothing was inserted before
                            // it.
                            addBefore.MasterLine = expandCount == 0 ? true : false;
                            addBefore.IsVisibleTimeType = true;//sicne it is not visible on Time Type expand
                            addBefore.IsVisibleRsc = true;//sicne it is not visible on Time Type expand
                            Lines.Insert(Lines.IndexOf(line) + 1 + expandCount, addBefore);
                            expandCount += 1;
                        }
                        else
                        {
                            // A run row is created only when planned run time is positive or the
                            // filter is off.
                            if (line.RunTime > 0 || IsOnlyTimesHigherThanZero == false)
                            {
                                if (expandCount == 0)
                                {
                                    QuickBookingEntry newLine = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName,
                                    line.Routing, line.OprCode, line.OprName, line.RscCode, line.RscName, line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate,
                                    line.TaskStartDate, this, true, true, TimeTypes.Run, false);
                                    newLine.MasterLine = true;
                                    newLine.Batch = line.Batch;
                                    newLine.SetupTime = line.SetupTime;
                                    newLine.RunTime = line.RunTime;
                                    newLine.StockTime = line.StockTime;
                                    newLine.QueueTime = line.QueueTime;
                                    newLine.OprStatus = line.OprStatus;
                                    newLine.ActualQty = line.ActualQty;
                                    newLine.ActualRecordedTime = line.ActualRecordedTime;
                                    newLine.StartDate = line.StartDate;
                                    Lines.Insert(Lines.IndexOf(line) + 1 + expandCount, newLine);
                                }
                                else
                                {
                                    QuickBookingEntry newLine = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName,
                                    line.Routing, line.OprCode, line.OprName, line.RscCode, line.RscName, line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate,
                                    line.TaskStartDate, this, true, true, TimeTypes.Run, false);
                                    newLine.MasterLine = false;
                                    newLine.Batch = line.Batch;
                                    newLine.SetupTime = line.SetupTime;
                                    newLine.RunTime = line.RunTime;
                                    newLine.StockTime = line.StockTime;
                                    newLine.QueueTime = line.QueueTime;
                                    newLine.OprStatus = line.OprStatus;
                                    newLine.ActualQty = line.ActualQty;
                                    newLine.ActualRecordedTime = line.ActualRecordedTime;
                                    newLine.StartDate = line.StartDate;
                                    Lines.Insert(Lines.IndexOf(line) + 1 + expandCount, newLine);
                                }
                                expandCount += 1;
                            }
                        }
                    }
                    // Stock is last. In the example above, an enabled stock type with StockTime
                    // above 0 would go to +2 as a non-master row.
                    if (IsStock)
                    {
                        QuickBookingEntry addBefore = SavedLines.Where(s => s.DocEntry == line.DocEntry && s.OprCode == line.OprCode && s.OprName == line.OprName && s.RscCode == line.RscCode && s.TimeType == TimeTypes.Stock).
                            FirstOrDefault();
                        if (addBefore != null)
                        {
                            // The reused stock row is master only if it is the first row inserted.
                            addBefore.MasterLine = expandCount == 0 ? true : false;
                            addBefore.IsVisibleTimeType = true;//sicne it is not visible on Time Type expand
                            addBefore.IsVisibleRsc = true;//sicne it is not visible on Time Type expand
                            Lines.Insert(Lines.IndexOf(line) + 1 + expandCount, addBefore);
                            expandCount += 1;
                        }
                        else
                        {
                            // A stock row is created only when planned stock time is positive or
                            // the filter is off.
                            if (line.StockTime > 0 || IsOnlyTimesHigherThanZero == false)
                            {
                                if (expandCount == 0)
                                {
                                    QuickBookingEntry newLine = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName,
                                    line.Routing, line.OprCode, line.OprName, line.RscCode, line.RscName, line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate,
                                    line.TaskStartDate, this, true, true, TimeTypes.Stock, false);
                                    newLine.MasterLine = true;
                                    newLine.Batch = line.Batch;
                                    newLine.SetupTime = line.SetupTime;
                                    newLine.RunTime = line.RunTime;
                                    newLine.StockTime = line.StockTime;
                                    newLine.QueueTime = line.QueueTime;
                                    newLine.OprStatus = line.OprStatus;
                                    newLine.ActualQty = line.ActualQty;
                                    newLine.ActualRecordedTime = line.ActualRecordedTime;
                                    newLine.StartDate = line.StartDate;
                                    Lines.Insert(Lines.IndexOf(line) + 1 + expandCount, newLine);
                                }
                                else
                                {
                                    QuickBookingEntry newLine = new QuickBookingEntry(line.Key, line.DocNum, line.DocEntry, line.MorStatus, line.ItemCode, line.ItemName,
                                    line.Routing, line.OprCode, line.OprName, line.RscCode, line.RscName, line.PlannedQuantity, line.Resources, line.RscLine, line.MorReqDate,
                                    line.TaskStartDate, this, true, true, TimeTypes.Stock, false);
                                    newLine.MasterLine = false;
                                    newLine.Batch = line.Batch;
                                    newLine.SetupTime = line.SetupTime;
                                    newLine.RunTime = line.RunTime;
                                    newLine.StockTime = line.StockTime;
                                    newLine.QueueTime = line.QueueTime;
                                    newLine.OprStatus = line.OprStatus;
                                    newLine.ActualQty = line.ActualQty;
                                    newLine.ActualRecordedTime = line.ActualRecordedTime;
                                    newLine.StartDate = line.StartDate;
                                    Lines.Insert(Lines.IndexOf(line) + 1 + expandCount, newLine);
                                }
                                expandCount += 1;
                            }
                        }
                    }
                    // The clicked row is replaced by the time-type rows inserted below it. If no
                    // time type produced a row, the operation row stays.
                    if (expandCount > 0)
                        Lines.Remove(line);
                }
            }
        }

        /// <summary>
        /// Expands every master row one level: a row with no resource expansion is split by
        /// resource, and a row already split by resource is split by time type. The list is copied
        /// first because the called methods insert and remove rows. Rows inserted during this pass
        /// are not visited until the next call.
        /// </summary>
        void ExecExpandLines(object p)
        {
            foreach (QuickBookingEntry line in Lines.Where(l => l.MasterLine).ToList())
            {
                // Rows whose time types are already shown are skipped, because expanding them
                // again would collapse them.
                if (!line.IsVisibleTimeType)
                {
                    // A master row without resource expansion gets its resources expanded first.
                    if (!line.IsVisibleRsc)
                    {
                        ExecExpandResources(line);
                    }
                    else
                    {
                        // A row already expanded by resource is split by time type next.
                        ExecExpandTimeTypes(line);
                    }
                }
            }
        }
    }
}
