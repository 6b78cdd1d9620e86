/*
 * Computes the working time of an operation time recording line, plus a quantity derived from
 * effort. The start and end fields are combined into two timestamps and cut into one period per
 * calendar day. If a calendar is found for the line's resource code, holidays drop day periods,
 * weekday working hours clip the remaining periods, and working-hours exceptions subtract their
 * overlap. The summed seconds, multiplied by U_NrOfResources, become U_WorkingHours. Without a
 * calendar, or if any step throws, the plain elapsed time times the resource count is used
 * instead.
 */
using CylaLia.ProcessForce.API.Core.Factory;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;
using System;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecordingLines:Core.ChildBeans,IOperationTimeRecordingLines
    {
        /// <summary>
        /// Writes U_WorkingHours from the date, time, resource code and resource count fields, so
        /// those must be set before the call.
        /// </summary>
        [Log]
        public void CalculateDurationBaseOnResourceCalendar()
        {
            // Seconds of the time fields are dropped, so both timestamps fall on whole minutes and
            // the later midnight arithmetic stays exact.
            DateTime startDate = new DateTime(U_StartDate.Year, U_StartDate.Month, U_StartDate.Day, U_StartTime.Hour, U_StartTime.Minute, 0);
            DateTime endDate = new DateTime(U_EndDate.Year, U_EndDate.Month, U_EndDate.Day, U_EndTime.Hour, U_EndTime.Minute, 0);
            try
            {
                List<TimePeriod> timePeriods = GetTimePeriods(startDate, endDate);
                IResourceCalendar resourceCalendar = (IResourceCalendar)UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.ResourceCalendar);
                resourceCalendar.GetByResourceCode(U_RscCode);
                // An empty Code after GetByResourceCode is treated as having no calendar, and the
                // raw elapsed time is used.
                if (!string.IsNullOrEmpty(resourceCalendar.Code))
                {
                    foreach (var holiday in resourceCalendar.Holidays)
                    {
                        // Each holiday removes at most one day period: the first one whose start
                        // falls on the holiday date.
                        timePeriods.Remove(timePeriods.Where(d => d.startDate.Date == holiday.U_Date.Date).FirstOrDefault());
                    }
                    List<CalendarPeriod> calendarPeriods = GetCalendarPeriod(resourceCalendar.WorkingHours);
                    List<TimePeriod> timePeriodsAfterCalc = new List<TimePeriod>();

                    foreach (var period in timePeriods)
                    {
                        // A weekday with several working-hour rows yields one clipped range per
                        // row. A weekday with no rows contributes nothing, so that day's time is
                        // dropped entirely.
                        foreach (var calendarPeriod in calendarPeriods.Where(p => p.dayOfWeek == period.startDate.DayOfWeek))
                        {
                            DateTime rangeStart = period.startDate;
                            DateTime rangeEnd = period.endDate;
                            // True when the period starts earlier in the day than the working
                            // hours. The start is then moved to the calendar start time on the
                            // same date, for example 07:30 becomes 08:00.
                            if (!(period.startDate.Hour >= calendarPeriod.startDate.Hour && (period.startDate.Hour != calendarPeriod.startDate.Hour || period.startDate.Minute >= calendarPeriod.startDate.Minute)))
                            {
                                rangeStart = period.startDate.AddHours(calendarPeriod.startDate.Hour - period.startDate.Hour).AddMinutes(calendarPeriod.startDate.Minute - period.startDate.Minute);
                            }
                            // Compares day-of-month. Only the last period of a span ends on its
                            // own day; every earlier one ends at the next midnight. Those earlier
                            // periods get the calendar end time on their start date instead: 07:30
                            // plus 9 h minus 30 min gives 16:00 for an 08:00–16:00 row.
                            if (period.startDate.Day == period.endDate.Day)
                            {
                                if (!(period.endDate.Hour <= calendarPeriod.endDate.Hour && (period.endDate.Hour != calendarPeriod.endDate.Hour || period.endDate.Minute <= calendarPeriod.endDate.Minute)))
                                {
                                    rangeEnd = period.endDate.AddHours(calendarPeriod.endDate.Hour - period.endDate.Hour).AddMinutes(calendarPeriod.endDate.Minute - period.endDate.Minute);
                                }
                            }
                            else
                            {
                                rangeEnd = period.startDate.AddHours(calendarPeriod.endDate.Hour - period.startDate.Hour).AddMinutes(calendarPeriod.endDate.Minute - period.startDate.Minute);
                            }
                            // Drops empty or inverted ranges. For example, a period starting at
                            // 17:00 against an 08:00–16:00 row keeps its 17:00 start but gets a
                            // 16:00 end.
                            if (!(rangeStart >= rangeEnd))
                                timePeriodsAfterCalc.Add(new TimePeriod(rangeStart, rangeEnd));
                        }
                    }
                    timePeriods = timePeriodsAfterCalc;
                    double seconds = 0;
                    foreach (var period in timePeriods)
                        seconds += (period.endDate - period.startDate).TotalSeconds;
                    double secondsToSubstract=0;
                    foreach (var exc in resourceCalendar.WorkingHoursExceptions)
                    {
                        // Every clipped period on the exception's date is checked for
                        // overlap.
                        foreach (var result in timePeriods.Where(p => p.startDate.Date == exc.U_Date.Date))
                        if (result != null)
                        {
                            // Moves the exception's times onto its own date so they compare with
                            // the period timestamps. This writes back into the exception object
                            // itself.
                            exc.U_FromTime = exc.U_Date.AddHours(exc.U_FromTime.Hour).AddMinutes(exc.U_FromTime.Minute);
                            exc.U_ToTime = exc.U_Date.AddHours(exc.U_ToTime.Hour).AddMinutes(exc.U_ToTime.Minute);
                            DateTime startExc = exc.U_FromTime;
                            DateTime endExc = exc.U_ToTime;
                            // Overlap test; only the intersection is subtracted. For example, a
                            // 12:00–13:00 exception inside an 08:00–16:00 range removes 3600
                            // seconds.
                            if (exc.U_FromTime < result.endDate && exc.U_ToTime > result.startDate)
                            {
                                if (result.startDate > exc.U_FromTime)
                                    startExc = result.startDate;
                                if (result.endDate < exc.U_ToTime)
                                    endExc = result.endDate;
                                secondsToSubstract += (endExc - startExc).TotalSeconds;
                            }
                        }
                    }
                    seconds -= secondsToSubstract;
                    // The net seconds are scaled by the resource count, so two resources over 8 h
                    // give 16 h.
                    U_WorkingHours = TimeSpan.FromSeconds(seconds * U_NrOfResources);
                }
                else
                    U_WorkingHours = TimeSpan.FromSeconds(((endDate - startDate).TotalSeconds) * U_NrOfResources);
            }
            catch
            {
                // Any exception from splitting, loading or calculating falls back to raw elapsed
                // time. This path is also reached when DateRange gets an end more than one day
                // before the start.
                U_WorkingHours = TimeSpan.FromSeconds(((endDate - startDate).TotalSeconds) * U_NrOfResources);
            }
        }
        /// <summary>
        /// Turns working-hour rows into weekday-tagged periods. Only the seven three-letter codes
        /// shown are mapped; any other U_Day value adds nothing.
        /// </summary>
        private List<CalendarPeriod> GetCalendarPeriod(IResourceCalendarWorkingHours workingHours)
        {
            List<CalendarPeriod> calendarPeriod = new List<CalendarPeriod>();
            foreach (IResourceCalendarWorkingHours h in workingHours)
            {
                switch (h.U_Day)
                {
                    case "MON":
                        calendarPeriod.Add(new CalendarPeriod(h.U_FromTime,h.U_ToTime, DayOfWeek.Monday)); break;
                    case "TUE":
                        calendarPeriod.Add(new CalendarPeriod(h.U_FromTime, h.U_ToTime, DayOfWeek.Tuesday)); break;
                    case "WED":
                        calendarPeriod.Add(new CalendarPeriod(h.U_FromTime, h.U_ToTime, DayOfWeek.Wednesday)); break;
                    case "THU":
                        calendarPeriod.Add(new CalendarPeriod(h.U_FromTime, h.U_ToTime, DayOfWeek.Thursday)); break;
                    case "FRI":
                        calendarPeriod.Add(new CalendarPeriod(h.U_FromTime, h.U_ToTime, DayOfWeek.Friday)); break;
                    case "SAT":
                        calendarPeriod.Add(new CalendarPeriod(h.U_FromTime, h.U_ToTime, DayOfWeek.Saturday)); break;
                    case "SUN":
                        calendarPeriod.Add(new CalendarPeriod(h.U_FromTime, h.U_ToTime, DayOfWeek.Sunday)); break;
                }
            }
            return calendarPeriod;
        }
        /// <summary>
        /// Splits start to end into consecutive periods that meet at midnight. The first runs from
        /// start, the middle ones cover whole days, and the last ends at end. For example, Mon
        /// 22:00 to Wed 06:30 yields Mon 22:00–Tue 00:00, Tue 00:00–Wed 00:00 and Wed 00:00–06:30.
        /// </summary>
        private List<TimePeriod> GetTimePeriods(DateTime start, DateTime end)
        {
            List<TimePeriod> timePeriods = new List<TimePeriod>();
            foreach (var day in DateRange(start,end))
            {
                // Only the first element of DateRange equals start, because every later element is
                // start plus whole days.
                if (day == start)
                {
                    DateTime endDate = day.AddDays(1).AddHours(-day.Hour).AddMinutes(-day.Minute).AddSeconds(-day.Second);
                    // An end exactly at midnight also closes the loop here, so no zero-length
                    // period is added for the following day.
                    if (endDate < end)
                        timePeriods.Add(new TimePeriod(day, endDate));
                    else
                    {
                        timePeriods.Add(new TimePeriod(day,end));
                        break;
                    }
                }
                else
                {
                    // Strips the time of day that DateRange carried over from start, giving that
                    // day's midnight.
                    DateTime startDate = day.AddHours(-day.Hour).AddMinutes(-day.Minute).AddSeconds(-day.Second);
                    DateTime endDate = day.AddDays(1).AddHours(-day.Hour).AddMinutes(-day.Minute).AddSeconds(-day.Second);
                    if (endDate<end)
                        timePeriods.Add(new TimePeriod(startDate, endDate));
                    else
                    {
                        timePeriods.Add(new TimePeriod(startDate,end));
                        break;
                    }
                }
            }
            return timePeriods;
        }
        /// <summary>
        /// Yields fromDate and each following calendar day up to toDate's date, each keeping
        /// fromDate's time of day. The count is 1 plus the day difference. An end one day earlier
        /// therefore gives nothing, and an end further back gives a negative count, which
        /// Enumerable.Range rejects with ArgumentOutOfRangeException.
        /// </summary>
        [Log]
        public IEnumerable<DateTime> DateRange(DateTime fromDate, DateTime toDate)
        {
            var result = Enumerable
                .Range(0, 1 + toDate.Date.Subtract(fromDate.Date).Days)
                .Select(d => fromDate.AddDays(d));
            return result;
        }
        /// <summary>
        /// Maps a time-type code to a quantity. For FH, FM and FS with hcycle "Y" in any case,
        /// effort in hours, minutes or seconds times resources over ResTime is rounded up and
        /// multiplied by cyclecap. For example, 2.5 h, 2 resources, ResTime 2 and cyclecap 10 give
        /// ceil(2.5) × 10 = 30. Otherwise RescourceQuantity is returned unchanged.
        /// </summary>
        private double CalculateReceiptedQuantity(string TimeType, TimeSpan effort,int nrOfResources,double RescourceQuantity,double ResTime,string hcycle,double cyclecap)
        {
            switch (TimeType)
            {
                case "FH":
                    return hcycle.Equals("Y", StringComparison.InvariantCultureIgnoreCase) ? (Math.Ceiling(effort.TotalHours * nrOfResources / ResTime) * cyclecap) : RescourceQuantity;
                case "FM":
                    return hcycle.Equals("Y", StringComparison.InvariantCultureIgnoreCase) ? (Math.Ceiling(effort.TotalMinutes * nrOfResources / ResTime) * cyclecap) : RescourceQuantity; ;
                case "FS":
                    return hcycle.Equals("Y", StringComparison.InvariantCultureIgnoreCase) ? (Math.Ceiling(effort.TotalSeconds * nrOfResources / ResTime) * cyclecap) : RescourceQuantity;
                // The remaining codes all start from effort in seconds times resources. PPS, PPM
                // and PPH multiply by ResTime, then divide by 1, 60 or 3600; for example, PPM with
                // 120 s, one resource and ResTime 3 gives 6. SPP, MPP and HPP divide by ResTime,
                // ResTime×60 or ResTime×3600.
                case "PPS":
                    return effort.TotalSeconds * nrOfResources * ResTime;
                case "PPM":
                    return effort.TotalSeconds * nrOfResources * ResTime/60;
                case "PPH":
                    return effort.TotalSeconds * nrOfResources * ResTime/3600;
                case "SPP":
                    return effort.TotalSeconds * nrOfResources / ResTime;
                case "MPP":
                    return effort.TotalSeconds * nrOfResources / (ResTime*60);
                case "HPP":
                    return effort.TotalSeconds * nrOfResources / (ResTime*3600);
                // Unknown codes yield 0 rather than an error.
                default:
                    return 0;
            }

        }
    }
}
