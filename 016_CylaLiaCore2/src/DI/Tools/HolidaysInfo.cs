using System;
using System.Collections.Generic;
using CylaLia.Core2.DI.Queries;
using System.Linq;
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Database;

namespace CylaLia.Core2.DI.Tools
{
    ///<summary>
    /// Model data HolidaysInfo
    ///</summary>
    public class HolidaysInfo
    {
        /// <summary>
        /// WeekendStart Day 
        /// </summary>
        public System.DayOfWeek WndStartDay {get; set; }
        /// <summary>
        /// WeekendEnd Day 
        /// </summary>
        public System.DayOfWeek WndEndDay {get; set; }
        /// <summary>
        /// List of Holidays
        /// </summary>
        public List<HolidaysLineInfo> Holidays {get; set; }

        /// <summary>
        /// Adds the specified time span to the date, skipping days off.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public DateTime Add (DateTime date, TimeSpan value)
        {
            try
            {
                if (IsOff(date))
                {
                    while (IsOff(date))
                    {
                        // This moves to the next hour and then to its top, so from 14:20 the first
                        // step gives 23:20 and the second gives midnight of the next day.
                        var day = date.AddHours(23 - date.Hour);
                        date = day.AddMinutes(60 - date.Minute);
                    }
                    // After a skip the time starts from midnight of the first working day.
                    date = date.Date;
                }
                var dd = date.Date;
                // The time left in the current day, e.g. 10 hours from 14:00.
                var currentDateTimeToEndDate = dd.AddDays(1) - date;
                // If the span fits in what is left of today, no day off is crossed.
                if (currentDateTimeToEndDate > value)
                {
                    return date + value;
                }
                else
                {
                    value -= currentDateTimeToEndDate;
                    // Now at midnight of the next day, with today's remainder taken off the span.
                    date += currentDateTimeToEndDate;
                    if (IsOff(date))
                    {
                        while(IsOff(date))
                        {
                            date = date.AddDays(1);
                        }
                    }
                    // Only whole days in the span move the date day by day past days off; hours
                    // and smaller parts are added at the end.
                    if (value.Days > 0)
                    {
                        var numberOfDays = value.Days;
                        for (int i = 0; i < numberOfDays; i++)
                        {
                            date = date.AddDays(1);
                            while(IsOff(date))
                            {
                                date = date.AddDays(1);
                            }
                        }
                        // The days part is added separately, so only the part under one day is
                        // added here.
                        return date + new TimeSpan(0, value.Hours, value.Minutes, value.Seconds, value.Milliseconds);
                    }
                    else
                    {
                        return date + value;
                    }
                }
            }
            finally
            { }
            
        }

        /// <summary>
        /// Determines whether the specified date is off.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <returns>
        ///   <c>true</c> if the specified date is off; otherwise, <c>false</c>.
        /// </returns>
        public bool IsOff(DateTime date)
        {
            try
            {
                return IsWeekend(date.DayOfWeek) || IsHoliday(date);
            }
            finally
            { 
            }
            
        }

        /// <summary>
        /// Determines whether the specified date is holiday.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <returns>
        ///   <c>true</c> if the specified date is holiday; otherwise, <c>false</c>.
        /// </returns>
        private bool IsHoliday(DateTime date)
        {
            try
            {
                // Holiday periods include both ends, with the end already set to 23:59:59 when
                // loaded.
                foreach (var hol in Holidays)
                    if (date >= hol.StartDate && date <= hol.EndDate) return true;
                return false;
            }
            finally
            {
                
            }
          
        }

        /// <summary>
        /// Determines whether the specified dayofweek is weekend.
        /// </summary>
        /// <param name="dayofweek">The dayofweek.</param>
        /// <returns>
        ///   <c>true</c> if the specified dayofweek is weekend; otherwise, <c>false</c>.
        /// </returns>
        private bool IsWeekend(System.DayOfWeek dayofweek)
        {
            try
            {
                // DayOfWeek numbers Sunday as 0 through Saturday as 6, so the weekend is compared
                // as an inclusive range of those numbers.
                var d = (int) dayofweek;
                var s = (int) WndStartDay;
                var e = (int) WndEndDay;
                // A start later than the end means the weekend wraps past Saturday, e.g. start
                // Friday (5) and end Sunday (0) marks days 5, 6 and 0.
                if (s > e)
                {
                    return d >= s || d <= e;
                }
                else
                    return d >= s && d <= e;
            }
            finally
            { }
            
        }

        /// <summary>
        /// Subtracts the specified time span from the date, skipping days off.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public DateTime Substract(DateTime date, TimeSpan value)
        {
            try
            {
                // A zero span on DateTime.MinValue comes back unchanged, since stepping back from
                // it would go below the range DateTime allows.
                if (date.Equals(DateTime.MinValue) && value.Equals(TimeSpan.Zero))
                    return DateTime.MinValue;
                if (IsOff(date))
                {
                    while (IsOff(date))
                    {
                        date = date.AddDays(-1);
                    }
                    // Landing on an earlier working day, the count starts from the last second of
                    // that day.
                    date = date.Date + new TimeSpan(23,59,59);
                }
                // The time since midnight is how much of the span today can take.
                var rest = date - date.Date;
                if (rest >= value)
                {
                    return date - value;
                }
                else
                {
                    // The date steps back to one millisecond before midnight, the end of the
                    // previous day, and that millisecond is taken off the span too.
                    var oneSec = new TimeSpan(0, 0, 0, 0, 1);
                    value = value - rest - oneSec;
                    date = date - rest-oneSec;
                    if (IsOff(date))
                    {
                        while (IsOff(date))
                        {
                            date = date.AddDays(-1);
                        }
                    }
                    // Whole days are counted back over working days only; the part under one day
                    // is taken off at the end.
                    if (value.Days > 0)
                    {
                        var numberOfDays = value.Days;
                        for (int i = 0; i < numberOfDays; i++)
                        {
                            date = date.AddDays(-1);
                            while(IsOff(date))
                            {
                                date = date.AddDays(-1);
                            }
                        }
                        return date - new TimeSpan(0, value.Hours, value.Minutes, value.Seconds, value.Milliseconds);
                    }
                    else
                    {
                        return date - value;
                    }
                }

            }
            finally
            { }
            
        }
        /// <summary>
        /// Generates the holiday info.
        /// </summary>
        /// <param name="Token">The token.</param>
        /// <returns></returns>
        public static HolidaysInfo GenerateHolidayInfo(string Token)
        {
            try
            {
                var Res = Query.Queries.GenerateHolidayInfo(Token);
                var holidaysInfo = new HolidaysInfo();
                holidaysInfo.Holidays = new List<HolidaysInfo.HolidaysLineInfo>();
                for (int i = 0; i < Res.RecordCount; i++)
                {
                    // Every row repeats the weekend settings, so they are read from the first row
                    // only.
                    if (i == 0)
                    {
                        int startDay = Convert.ToInt32(Res.Fields.Item(0).Value);
                        holidaysInfo.WndStartDay = GetDayOfWeek(startDay);
                        int endDay = Convert.ToInt32(Res.Fields.Item(1).Value);
                        holidaysInfo.WndEndDay = GetDayOfWeek(endDay);
                    }
                    // A row whose dates can't be read is dropped, and the rest of the calendar
                    // still loads.
                    try
                    {
                        var line = new HolidaysLineInfo();
                        line.StartDate = Res.Fields.Item(2).Value;
                        var end = (DateTime)Res.Fields.Item(3).Value;
                        // 86399 seconds is one second short of a day, so a holiday ending on a
                        // date covers that whole date up to 23:59:59.
                        line.EndDate = end.AddSeconds(86399);
                        line.HolidayName = Res.Fields.Item(4).Value;
                        holidaysInfo.Holidays.Add(line);
                    }
                    catch
                    { }
                    // The cursor is moved on even when the row was dropped, so the loop never
                    // reads the same row twice.
                    Res.MoveNext();
                }

                Res.CleanMemory();
                return holidaysInfo;
            }
            finally
            {
                
            }
            
        }
        /// <summary>
        /// Gets the day of week.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns></returns>
        private static DayOfWeek GetDayOfWeek(int i)
        {
            try
            {
                // The calendar numbers days 1 for Sunday through 7 for Saturday, one more than
                // DayOfWeek.
                switch (i)
                {
                    case 1:
                        {
                            return DayOfWeek.Sunday;
                        }
                    case 2:
                        {
                            return DayOfWeek.Monday;
                        }
                    case 3:
                        {
                            return DayOfWeek.Tuesday;
                        }
                    case 4:
                        {
                            return DayOfWeek.Wednesday;
                        }
                    case 5:
                        {
                            return DayOfWeek.Thursday;
                        }
                    case 6:
                        {
                            return DayOfWeek.Friday;
                        }
                    case 7:
                        {
                            return DayOfWeek.Saturday;
                        }
                    // Any number outside 1 to 7 is read as Friday.
                    default:
                        {
                            return DayOfWeek.Friday;
                        }
                }
            }
            finally { }
            
        }

        /// <summary>
        /// Model data HolidaysLineInfo
        /// </summary>
        public class HolidaysLineInfo
        {
            /// <summary>
            /// Start Date of holidays
            /// </summary>
            public DateTime StartDate {get; set; }
            /// <summary>
            /// End Date of holidays
            /// </summary>
            public DateTime EndDate {get; set; }
            /// <summary>
            /// Holiday Name
            /// </summary>
            public string HolidayName {get; set; }
        }

    }
}
