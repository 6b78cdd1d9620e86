/*
 * Holds the backing fields of an operation time recording adjustment line and works out its
 * working hours from a start and end date-time and the number of resources. CalculateDuration
 * multiplies the plain span by U_NrOfResources. CalculateDurationBaseOnResourceCalendar loads the
 * resource calendar for U_RscCode, splits the span into periods, drops holiday periods, clips each
 * period to that weekday's working hours, subtracts working-hours exceptions, and then applies the
 * same multiplication. If no calendar code is found, or any step inside throws, it falls back to
 * the plain span. OperationStatus is filled on first read and raises a change handler when it is
 * set to a new value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Core.Factory;
    using static CylaLia.ProcessForce.API.Documents.OperationTimeRecording.OperationTimeRecordingLines;
    using CylaLia.ProcessForce.API.Enumerators;
    using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;

    internal partial class OperationTimeRecordingAdjustmentLines :
        ChildBeans,
        IOperationTimeRecordingAdjustmentLines
    {

        string _object = string.Empty;
        string _u_BaseType = string.Empty;
        string _u_RelatedType = string.Empty;
        string _u_OprCode = string.Empty;
        string _u_RscCode = string.Empty;
        /// <summary>
        /// Backing fields for the line's properties, with their starting values; a new line counts
        /// as one resource until U_NrOfResources is set.
        /// </summary>
        RecordingTimeType _u_TimeType = RecordingTimeType.QueueTime;
        DateTime _u_StartDate = DateTime.Today;
        /// <summary>
        /// Only the hour and minute of the start and end times are used by the duration methods;
        /// the date parts come from the start and end date fields.
        /// </summary>
        DateTime _u_StartTime = DateTime.MinValue;
        DateTime _u_EndDate = DateTime.Today;
        DateTime _u_EndTime = DateTime.MaxValue;
        TimeSpan _u_Effort = TimeSpan.Zero;
        TimeSpan _u_WorkingHours = TimeSpan.Zero;
        int _u_NrOfResources = 1;
        string _u_U_MORDocNum = string.Empty;
        string _u_Remarks = string.Empty;
        string _u_acctCode = string.Empty;
        string _u_Project = string.Empty;
        string _u_OcrCode = string.Empty;
        string _u_OcrCode2 = string.Empty;
        string _u_OcrCode3 = string.Empty;
        string _u_OcrCode4 = string.Empty;
        string _u_OcrCode5 = string.Empty;
        YesNoType _U_CloseTask = YesNoType.No;
        YesNoType _U_Closed = YesNoType.No;
        YesNoType _U_IsCleared = YesNoType.No;

        internal string _operationstatus = string.Empty;
        public string OperationStatus
        {
            get
            {
                // The status is fetched only when the cached value is empty and an operation code
                // is set; it is then cached, so later reads skip GetOperationStatus until the
                // field is cleared again.
                if (_operationstatus == string.Empty && U_OprCode != string.Empty)
                {
                    // Assigning the field here, not the property, means the first fetch never
                    // raises the change handler.
                    _operationstatus = GetOperationStatus();
                }
                return _operationstatus;
            }
            set
            {
                // Setting the same value again does nothing, and the handler fires only when one
                // is attached and RaiseEvents is true.
                if (_operationstatus != value)
                {
                    _operationstatus = value;
                    if (operationStatusChangedHandler != null && RaiseEvents)
                    {
                        operationStatusChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Each constructor only passes its arguments to the ChildBeans base.
        /// </summary>
        public OperationTimeRecordingAdjustmentLines(bool master, IUDOBean bean) : base(master, bean) { }
        public OperationTimeRecordingAdjustmentLines(bool master) : base(master) { }
        public OperationTimeRecordingAdjustmentLines(ChildBeans master) : base(master) { }

        public IEnumerator<IOperationTimeRecordingAdjustmentLines> GetEnumerator()
        {
            // Gives typed enumeration over the child lines, so callers can iterate them as
            // IOperationTimeRecordingAdjustmentLines.
            return new ChildBeansEnum<IOperationTimeRecordingAdjustmentLines>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void CalculateDuration()
        {
            try
            {
                // Seconds are dropped: the date comes from U_StartDate and only the hour and
                // minute from U_StartTime. For example, start 08:30 and end 16:45 on the same day
                // with 2 resources gives 8h15m times 2, so 16h30m; an end before the start gives a
                // negative result.
                var _startDate = new DateTime(U_StartDate.Year, U_StartDate.Month, U_StartDate.Day, U_StartTime.Hour, U_StartTime.Minute, 0);
                var _endDate = new DateTime(U_EndDate.Year, U_EndDate.Month, U_EndDate.Day, U_EndTime.Hour, U_EndTime.Minute, 0);
                TimeSpan TimeDifference = _endDate - _startDate;

                U_WorkingHours = TimeSpan.FromSeconds(TimeDifference.TotalSeconds * U_NrOfResources);
            }
            catch
            {
                throw;
            }
        }

        public void CalculateDurationBaseOnResourceCalendar()
        {
            try
            {
                var _startDate = new DateTime(U_StartDate.Year, U_StartDate.Month, U_StartDate.Day, U_StartTime.Hour, U_StartTime.Minute, 0);
                var _endDate = new DateTime(U_EndDate.Year, U_EndDate.Month, U_EndDate.Day, U_EndTime.Hour, U_EndTime.Minute, 0);

                try
                {
                    // GetTimePeriods splits the whole span into periods; the holiday, clipping and
                    // exception steps below read each period's startDate and endDate.
                    var DatePeriods = GetTimePeriods(_startDate, _endDate);
                    IResourceCalendar resourceCalendar = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ResourceCalendar);
                    resourceCalendar.GetByResourceCode(U_RscCode);
                    // An empty calendar code means no calendar was found for the resource, so the
                    // else branch uses the plain span instead.
                    if (!string.IsNullOrEmpty(resourceCalendar.Code))
                    {
                        foreach (var holiday in resourceCalendar.Holidays)
                        {
                            // Removes at most one period per holiday, the first whose start
                            // matches the holiday date and time exactly; when none matches,
                            // FirstOrDefault gives null and Remove leaves the list unchanged.
                            DatePeriods.Remove(DatePeriods.Where(d => d.startDate == holiday.U_Date).FirstOrDefault());
                        }
                        var calendarPeriods = GetCalendarPeriod(resourceCalendar.WorkingHours);

                        var dp = new List<TimePeriod>();
                        foreach (var period in DatePeriods)
                        {
                            // Each working-hours entry for the period's weekday can produce its
                            // own clipped period, so a weekday with two entries adds two periods.
                            foreach (var CalendarPeriod in calendarPeriods.Where(p => p.dayOfWeek == period.startDate.DayOfWeek))
                            {
                                var startDate = period.startDate;
                                var endDate = period.endDate;
                                //ShortStart
                                if (period.startDate.Hour < CalendarPeriod.startDate.Hour || (period.startDate.Hour == CalendarPeriod.startDate.Hour && period.startDate.Minute < CalendarPeriod.startDate.Minute))
                                {
                                    // Moves a start that falls before the calendar's start time
                                    // forward to it on the same date; for example 07:00 against a
                                    // calendar start of 08:00 becomes 08:00.
                                    startDate = period.startDate.AddHours(CalendarPeriod.startDate.Hour - period.startDate.Hour).AddMinutes(CalendarPeriod.startDate.Minute - period.startDate.Minute);
                                }
                                // Only the day of the month is compared. When it matches, a late
                                // end is pulled back to the calendar end time; otherwise the end
                                // is set to the calendar end time on the start's date.
                                if (period.startDate.Day == period.endDate.Day)
                                {
                                    //ShortEnd
                                    if (period.endDate.Hour > CalendarPeriod.endDate.Hour || (period.endDate.Hour == CalendarPeriod.endDate.Hour && period.endDate.Minute > CalendarPeriod.endDate.Minute))
                                    {
                                        endDate = period.endDate.AddHours(CalendarPeriod.endDate.Hour - period.endDate.Hour).AddMinutes(CalendarPeriod.endDate.Minute - period.endDate.Minute);
                                    }
                                }
                                else
                                {
                                    endDate = period.startDate.AddHours(CalendarPeriod.endDate.Hour - period.startDate.Hour).AddMinutes(CalendarPeriod.endDate.Minute - period.startDate.Minute);
                                }
                                // Drops periods that end up empty or reversed, such as a period
                                // from 18:00 to 20:00 against calendar hours of 08:00 to 16:00,
                                // which clips to 18:00 to 16:00.
                                if (startDate < endDate)
                                {
                                    dp.Add(new TimePeriod(startDate, endDate));
                                }
                            }
                        }
                        DatePeriods = dp;
                        double Duration = 0;
                        foreach (var period in DatePeriods)
                        {
                            // The durations are summed in seconds so the result can be multiplied
                            // by the resource count before it becomes a TimeSpan.
                            Duration += (period.endDate - period.startDate).TotalSeconds;
                        }

                        double ExceptionDuration = 0;
                        foreach (var exc in resourceCalendar.WorkingHoursExceptions)
                        {
                            // Only the first clipped period on the exception's date is checked, so
                            // any later periods on that date get no deduction.
                            TimePeriod period = DatePeriods.Where(p => p.startDate.Date == exc.U_Date.Date).FirstOrDefault();
                            if (period != null)
                            {
                                // This writes the rebuilt times back onto the exception objects,
                                // putting the exception's hour and minute onto its own date so
                                // that they can be compared with full period date-times.
                                exc.U_FromTime = exc.U_Date.AddHours(exc.U_FromTime.Hour).AddMinutes(exc.U_FromTime.Minute);
                                exc.U_ToTime = exc.U_Date.AddHours(exc.U_ToTime.Hour).AddMinutes(exc.U_ToTime.Minute);
                                DateTime _Start = exc.U_FromTime;
                                DateTime _End = exc.U_ToTime;
                                // Only the overlap is subtracted; for example, an exception from
                                // 12:00 to 13:00 inside a period from 08:00 to 16:00 removes one
                                // hour, leaving seven.
                                if ((exc.U_FromTime) < period.endDate && exc.U_ToTime > period.startDate)
                                {
                                    if (period.startDate > exc.U_FromTime)
                                    {
                                        _Start = period.startDate;
                                    }
                                    if (period.endDate < exc.U_ToTime)
                                    {
                                        _End = period.endDate;
                                    }
                                    ExceptionDuration += (_End - _Start).TotalSeconds;
                                }
                            }
                        }
                        Duration -= ExceptionDuration;

                        U_WorkingHours = TimeSpan.FromSeconds(Duration * U_NrOfResources);
                    }
                    else
                    {
                        TimeSpan TimeDifference = _endDate - _startDate;
                        U_WorkingHours = TimeSpan.FromSeconds(TimeDifference.TotalSeconds * U_NrOfResources);
                    }
                }
                catch
                {
                    // Any failure while loading the calendar or computing the periods ends up here
                    // and falls back to the plain span times the resource count.
                    TimeSpan TimeDifference = _endDate - _startDate;
                    U_WorkingHours = TimeSpan.FromSeconds(TimeDifference.TotalSeconds * U_NrOfResources);

                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Turns the calendar's working-hours rows into per-weekday periods by mapping the
        /// three-letter day codes; a row with any other code adds nothing, so that weekday has no
        /// working time.
        /// </summary>
        private List<CalendarPeriod> GetCalendarPeriod(IResourceCalendarWorkingHours workingHours)
        {
            var calendarPeriods = new List<CalendarPeriod>();
            foreach (IResourceCalendarWorkingHours day in workingHours)
            {
                switch (day.U_Day)
                {
                    case "MON":
                        {
                            calendarPeriods.Add(new CalendarPeriod(day.U_FromTime, day.U_ToTime, DayOfWeek.Monday));
                            break;
                        }
                    case "TUE":
                        {
                            calendarPeriods.Add(new CalendarPeriod(day.U_FromTime, day.U_ToTime, DayOfWeek.Tuesday));
                            break;
                        }
                    case "WED":
                        {
                            calendarPeriods.Add(new CalendarPeriod(day.U_FromTime, day.U_ToTime, DayOfWeek.Wednesday));
                            break;
                        }
                    case "THU":
                        {
                            calendarPeriods.Add(new CalendarPeriod(day.U_FromTime, day.U_ToTime, DayOfWeek.Thursday));
                            break;
                        }
                    case "FRI":
                        {
                            calendarPeriods.Add(new CalendarPeriod(day.U_FromTime, day.U_ToTime, DayOfWeek.Friday));
                            break;
                        }
                    case "SAT":
                        {
                            calendarPeriods.Add(new CalendarPeriod(day.U_FromTime, day.U_ToTime, DayOfWeek.Saturday));
                            break;
                        }
                    case "SUN":
                        {
                            calendarPeriods.Add(new CalendarPeriod(day.U_FromTime, day.U_ToTime, DayOfWeek.Sunday));
                            break;
                        }
                }
            }

            return calendarPeriods;
        }

    }
}
