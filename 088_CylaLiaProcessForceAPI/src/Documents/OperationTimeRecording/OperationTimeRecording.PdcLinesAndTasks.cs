/*
 * Checks whether time can be booked on order operations and builds operation time lines from open
 * shop-floor time entries. ValidatePossibilityRecordOnOperations queries, for each line that
 * points to an order operation forcing execution order, whether that operation may start, and
 * throws if it may not. CloseChildTasksForResource loads the entries keyed by GetCloseList and
 * stamps the current time on each entry's first open interval. Only after all entries are closed
 * does it pass each one to CreateLinesFromPDCDocument and save it. That method appends at most one
 * setup line and at most one run line to Lines, and adds one EmployeeTimeRecords row per interval.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Resources.Technology;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    /// <summary>
    /// Class representing operation time recording
    /// </summary>
    internal partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
    {
        private void ValidatePossibilityRecordOnOperations()
        {
            // Lines without a positive base entry or without an operation code are never checked
            // and cause no queries.
            var morLines = Lines.Where(l => l.U_BaseEntry > 0 && !string.IsNullOrEmpty(l.U_OprCode));

            foreach (var l in morLines)
            {
                var forceExecOrder = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_MOR12",
                    "U_ForceExecOrder", new[] { "DocEntry", "U_OprCode" },
                    l.U_BaseEntry.ToString(), l.U_OprCode);

                // Only operations whose U_ForceExecOrder is Y go through the start check; any
                // other value lets the line pass.
                if (forceExecOrder.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                {

                    var actionOnOprEndType = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG",
                        "U_PDCBlockTimeType");
                    var sql = QueryResourceManager.GetResurce("CanStartOperation");
                    // The CanStartOperation query is keyed by the operation's line number, so that
                    // number is looked up from the same table by base entry and operation code.
                    var lineNum = QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_MOR12",
                        "U_LineNum", new[] { "DocEntry", "U_OprCode" },
                        l.U_BaseEntry.ToString(), l.U_OprCode);

                    var canStart = false;

                    var qm = new QueryManager { CommandText = sql };
                    qm.AddParameter("MorEntry", l.U_BaseEntry);
                    qm.AddParameter("MorLineNum", lineNum);

                    using (var rs = qm.Execute(Token))
                    {
                        // canStart stays false unless the CanStart field is exactly 1.
                        if ((rs.Fields.Item("CanStart").Value == 1))
                            canStart = true;
                    }

                    if (!canStart)
                    {
                        // With block type A, every time type is refused. Otherwise only run time
                        // is refused, so setup time can still be booked when the start check
                        // fails.
                        if (actionOnOprEndType.Equals("A", StringComparison.CurrentCultureIgnoreCase))
                            throw new Exception(
                                Translation.GetTranslatedMessage("CT_PF_TimeBookingPreviousOperationIsNotFinished"));
                        else if (l.U_TimeType == RecordingTimeType.RunTime)
                            throw new Exception(
                                Translation.GetTranslatedMessage("CT_PF_TimeBookingPreviousOperationIsNotFinished"));

                    }
                }
            }
        }

        /// <summary>
        /// Method used for closing the open TimeTempRegistrationEntry UDOs and creating lines of the OperationTimeRecording from them
        /// </summary>
        private void CloseChildTasksForResource()
        {
            // Each item is a key that GetByKey uses to load one TimeTempRegEntry.
            var beans = GetCloseList();

            var TimeTempRegEntryList = new List<TimeTempRegEntry.TimeTempRegEntry>();

            foreach (var item in beans)
            {
                TimeTempRegEntry.TimeTempRegEntry newEntry = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.TimeTempRegEntry);
                newEntry.GetByKey(item);
                TimeTempRegEntryList.Add(newEntry);
            }

            foreach (var UdoObject in TimeTempRegEntryList)
            {
                // Both DateTime.MinValue and DateTime.MaxValue count as unset. A line is open when
                // its start is set and its end is not, and only the first open line of each entry
                // is closed.
                var LineToClose = UdoObject.Lines.FirstOrDefault(p => (p.U_StartDate != DateTime.MinValue && p.U_StartDate != DateTime.MaxValue)
                                                        && (p.U_EndDate == DateTime.MinValue || p.U_EndDate == DateTime.MaxValue));
                if (LineToClose != null)
                {
                    // Date and time both come from Now. getdate later takes the day from U_EndDate
                    // and the hour and minute from U_EndTime.
                    LineToClose.U_EndDate = DateTime.Now;
                    LineToClose.U_EndTime = DateTime.Now;
                }
            }

            // Lines are built in a separate pass so every entry's interval already has its end
            // time. Update then saves the closed interval and the status set in
            // CreateLinesFromPDCDocument.
            foreach (var UdoObject in TimeTempRegEntryList)
            {
                CreateLinesFromPDCDocument(UdoObject);
                UdoObject.Update();
            }
        }

        /// <summary>
        /// Method used for creating date time from separated date and time 
        /// </summary>
        /// <param name="date"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private DateTime getdate(DateTime date, DateTime time)
        {
            // Seconds and smaller units are dropped, so a time of 14:37:52 becomes 14:37:00 on the
            // given day, and all derived durations are whole minutes.
            return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 0);
        }

        /// <summary>
        /// Method used for creating lines of the OperationTimeRecording from the TimeTempRegistrationEntry UDO
        /// </summary>
        /// <param name="UdoObject"></param>
        private void CreateLinesFromPDCDocument(TimeTempRegEntry.TimeTempRegEntry UdoObject)
        {
            // The status change is only in memory here and is persisted by the caller's Update.
            UdoObject.U_Status = "C";
            // The code moves to the last row and adds a row only if that one is filled. This
            // reuses an empty trailing row, such as the one left by the final Lines.Add of a
            // previous call, instead of stacking blank rows.
            Lines.SetCurrentLine(Lines.Count - 1);
            if ((Lines as ChildBeans).IsRowFilled())
                Lines.Add();
            EmployeeTimeRecords.SetCurrentLine(EmployeeTimeRecords.Count - 1);
            if ((EmployeeTimeRecords as ChildBeans).IsRowFilled())
                EmployeeTimeRecords.Add();
            // Entry lines typed S feed the setup block and lines typed R feed the run block. A
            // type with no lines produces no operation line.
            bool hasSetupLine = UdoObject.Lines.Any(p => p.U_Type == "S");

            bool hasRunLine = UdoObject.Lines.Any(p => p.U_Type == "R");

            if (hasSetupLine)
            {
                Lines.U_BaseEntry = UdoObject.U_BaseEntry;
                Lines.U_BaseDocNum = UdoObject.U_BaseNum.ToString();
                Lines.U_BaseLineNum = UdoObject.U_RscLine;
                Lines.U_RscCode = UdoObject.U_RscCode;
                Lines.U_OprCode = UdoObject.U_OprCode;
                Lines.U_TimeType = RecordingTimeType.SetupTime;
                Lines.U_NrOfResources = 1;


                // The operation line spans from the earliest start to the latest end. Working
                // hours are instead the sum of each interval, so gaps are excluded. For example, S
                // intervals 08:00–09:00 and 10:00–10:30 give start 08:00, end 10:30 and 5400
                // seconds, not 2.5 hours.
                DateTime stDate = UdoObject.Lines.Where(p => p.U_Type == "S").Min(p => getdate(p.U_StartDate, p.U_StartTime));
                DateTime edDate = UdoObject.Lines.Where(p => p.U_Type == "S").Max(p => getdate(p.U_EndDate, p.U_EndTime));
                TimeSpan span = TimeSpan.FromSeconds(UdoObject.Lines.Where(p => p.U_Type == "S")
                                    .Select(p => new { Start = getdate(p.U_StartDate, p.U_StartTime), End = getdate(p.U_EndDate, p.U_EndTime) })
                                    .Sum(p => (p.End - p.Start).TotalSeconds));
                Lines.U_StartDate = stDate;
                Lines.U_StartTime = stDate;
                Lines.U_EndDate = edDate;
                Lines.U_EndTime = edDate;
                Lines.U_WorkingHours = span;
                Lines.U_ReceiptedQty = 0;
                double scrapQty = 0;
                double reworkQty = 0;
                Lines.U_ScrapQty = scrapQty;
                Lines.U_ReworkQty = reworkQty;
                foreach (var empl in UdoObject.Lines.Where(p => p.U_Type == "S").Select(p => new { Start = getdate(p.U_StartDate, p.U_StartTime), End = getdate(p.U_EndDate, p.U_EndTime) }))
                {
                    // The current row's line number ties each employee record to this operation
                    // line. It must be read before Lines.Add moves to a new row.
                    EmployeeTimeRecords.U_BaseLine = Lines.U_LineNum;
                    EmployeeTimeRecords.U_DateFrom = empl.Start;
                    EmployeeTimeRecords.U_TimeFrom = empl.Start;
                    EmployeeTimeRecords.U_DateTo = empl.End;
                    EmployeeTimeRecords.U_TimeTo = empl.End;
                    EmployeeTimeRecords.U_EmplID = UdoObject.U_EmplID;
                    EmployeeTimeRecords.Add();
                }

                // Adding here opens a fresh row, so the run block below does not overwrite the
                // setup line.
                Lines.Add();
            }

            if (hasRunLine)
            {
                Lines.U_BaseEntry = UdoObject.U_BaseEntry;
                Lines.U_BaseDocNum = UdoObject.U_BaseNum.ToString();
                Lines.U_BaseLineNum = UdoObject.U_RscLine;
                // A non-empty labour code replaces the resource code on the run line; the setup
                // line always uses the resource code.
                if (string.IsNullOrEmpty(UdoObject.U_LabourCode))
                    Lines.U_RscCode = UdoObject.U_RscCode;
                else
                {
                    Lines.U_RscCode = UdoObject.U_LabourCode;
                }
                    
                    Lines.U_OprCode = UdoObject.U_OprCode;
                Lines.U_TimeType = RecordingTimeType.RunTime;
                Lines.U_NrOfResources = 1;

                // Same derivation as the setup block, restricted to R lines. One R interval of
                // 13:15–15:45 gives start 13:15, end 15:45 and 9000 seconds.
                DateTime stDate = UdoObject.Lines.Where(p => p.U_Type == "R").Min(p => getdate(p.U_StartDate, p.U_StartTime));
                DateTime edDate = UdoObject.Lines.Where(p => p.U_Type == "R").Max(p => getdate(p.U_EndDate, p.U_EndTime));

                TimeSpan span = TimeSpan.FromSeconds(UdoObject.Lines.Where(p => p.U_Type == "R")
                                    .Select(p => new { Start = getdate(p.U_StartDate, p.U_StartTime), End = getdate(p.U_EndDate, p.U_EndTime) })
                                    .Sum(p => (p.End - p.Start).TotalSeconds));
                Lines.U_StartDate = stDate;
                Lines.U_StartTime = stDate;
                Lines.U_EndDate = edDate;
                Lines.U_EndTime = edDate;
                Lines.U_WorkingHours = span;
                // The run line is written with the task left open and zero net, scrap and rework
                // quantities.
                Lines.U_CloseTask = YesNoType.No;
                Lines.U_NetQty = 0;
                Lines.U_ScrapQty = 0;
                Lines.U_ReworkQty = 0;

                // One employee record is written per R interval, each carrying the entry's
                // employee ID and its own start and end.
                foreach (var empl in UdoObject.Lines.Where(p => p.U_Type == "R").Select(p => new { Start = getdate(p.U_StartDate, p.U_StartTime), End = getdate(p.U_EndDate, p.U_EndTime) }))
                {
                    EmployeeTimeRecords.U_BaseLine = Lines.U_LineNum;
                    EmployeeTimeRecords.U_DateFrom = empl.Start;
                    EmployeeTimeRecords.U_TimeFrom = empl.Start;
                    EmployeeTimeRecords.U_DateTo = empl.End;
                    EmployeeTimeRecords.U_TimeTo = empl.End;
                    EmployeeTimeRecords.U_EmplID = UdoObject.U_EmplID;
                    EmployeeTimeRecords.Add();
                }

                // This leaves an empty trailing row, which the next call reuses through the
                // IsRowFilled check.
                Lines.Add();
            }
        }

        /// <summary>
        /// Shows if child lines (Strings, Boms, ProductOperations) should be updated when some modifications are made.
        /// </summary>
        public bool SyncChildLines { get; set; }
    }
}
