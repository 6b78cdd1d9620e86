using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Queries;
using CylaLia.Core.UI.Tools;
using System.ServiceModel;
using CylaLia.Core.UI;
using Sap.Data.Hana;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.Core.DI.Tools
{
    public class HolidaysInfo
    {
        public  DayOfWeek WndStartDay { get; set; }
        public DayOfWeek WndEndDay { get; set; }

        public class HolidaysLineInfo
        {
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
            public string HolidayName { get; set; }
        }

        public List<HolidaysLineInfo> Holidays { get; set; }

        public DateTime Add(DateTime date, TimeSpan value)
        {
            if (IsOff(date))
            {
                while (IsOff(date))
                {
                    // Advances by whole hours to the next midnight; from 14:30 this gives 23:30
                    // and then 00:00 of the following day, so each pass moves to the start of the
                    // next day.
                    DateTime tmpDate = date.AddHours(23 - date.Hour);
                    date = tmpDate.AddMinutes(60 - date.Minute);
                }
                date = date.Date;
            }
            DateTime dtTmp = date.Date;
            // Time left until midnight; for 18:00 this is 6 hours.
            TimeSpan
                eodSpan = dtTmp.AddDays(1) - date;
            DateTime retDate;
            // Only a value strictly shorter than the rest of the day stays on the same date; a
            // value of exactly eodSpan moves to the next day.
            if (eodSpan > value)
            {
                retDate = date + value;
            }
            else
            {
                value -= eodSpan;
                date = date + eodSpan;
                if (IsOff(date))
                {
                    while (IsOff(date))
                    {
                        date = date.AddDays(1);
                    }
                }
                // Whole days of the remainder count only working days; the leftover hours, minutes
                // and seconds are added to the last working day without checking it again.
                if (value.Days > 0)
                {
                    for (int i = 0; i < value.Days; i++)
                    {
                        date = date.AddDays(1);
                        while (IsOff(date))
                        {
                            date = date.AddDays(1);
                        }
                    }
                    retDate = date + new TimeSpan(0, value.Hours, value.Minutes, value.Seconds, value.Milliseconds);
                }
                else
                {
                    retDate = date + value;
                }
            }
            return retDate;
        }
        public bool IsOff(DateTime date)
        {
            bool retVal = this.IsWeekend(date.DayOfWeek) || this.IsHoliday(date);
            return retVal;
        }
        private bool IsHoliday(DateTime date)
        {
            foreach (var hol in Holidays)
            {
                if (date >= hol.StartDate && date <= hol.EndDate)
                {
                    return true;
                }
            }
            return false;
        }
        private bool IsWeekend(DayOfWeek dayofweek)
        {
            int d = (int)dayofweek;
            int ws = (int)this.WndStartDay;
            int wd = (int)this.WndEndDay;
            // WeekEnd inverse
            if (ws > wd)
            {
                // The weekend range wraps past Saturday when the start day number exceeds the end
                // day number, e.g. start Friday (5) and end Monday (1) makes Friday, Saturday,
                // Sunday and Monday off.
                return d >= ws || d <= wd;
            }
            else
            {
                return d >= ws && d <= wd;
            }
        }

        public DateTime Substract(DateTime date, TimeSpan value)
        {
            // A default date with a zero duration is returned unchanged, before any calendar
            // lookup.
            if (date.Equals(DateTime.MinValue) && value.Equals(TimeSpan.Zero))
            {
                return DateTime.MinValue;
            }
            if (IsOff(date))
            {
                while (IsOff(date))
                {
                    date = date.AddDays(-1);
                }
                // Rolling back from a day off lands on the last second of the previous working
                // day, so the subtraction starts from that day's end.
                date = date.Date + new TimeSpan(23, 59, 59);
            }
            TimeSpan
                sofSpan = date - date.Date,
                tFrom1ms = new TimeSpan(0, 0, 0, 0, 1);
            DateTime retDate;
            if (sofSpan >= value)
            {
                retDate = date - value;
            }
            else
            {
                // Steps back to 23:59:59.999 of the previous day; the extra millisecond is taken
                // from value so that the total moved back still equals the original value.
                value = value - sofSpan - tFrom1ms;
                date = date - sofSpan - tFrom1ms;
                if (IsOff(date))
                {
                    while (IsOff(date))
                    {
                        date = date.AddDays(-1);
                    }
                }
                if (value.Days > 0)
                {
                    for (int i = 0; i < value.Days; i++)
                    {
                        date = date.AddDays(-1);
                        while (IsOff(date))
                        {
                            date = date.AddDays(-1);
                        }
                    }
                    retDate = date - new TimeSpan(0, value.Hours, value.Minutes, value.Seconds, value.Milliseconds);
                }
                else
                {
                    retDate = date - value;
                }
            }
            return retDate;
        }

        public static HolidaysInfo GenerateHolidayInfo(string Token)
        {
                CTRecordset rs = Query.Queries.GenerateHolidayInfo(Token);
                HolidaysInfo hInfo = new HolidaysInfo();
                hInfo.Holidays = new List<HolidaysLineInfo>();
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    // The weekend start and end days are read only from the first row, so every
                    // row is expected to carry the same two values.
                    if (i == 0)
                    {
                        int startDay = Convert.ToInt32(rs.Fields.Item(0).Value);
                        hInfo.WndStartDay = GetDayOfWeek(startDay);
                        int endDay = Convert.ToInt32(rs.Fields.Item(1).Value);
                        hInfo.WndEndDay = GetDayOfWeek(endDay);
                    }
                    try
                    {
                        HolidaysLineInfo hlInfo = new HolidaysLineInfo()
                        {
                            StartDate = rs.Fields.Item(2).Value,
                            EndDate = ((DateTime)rs.Fields.Item(3).Value).AddSeconds(86400 - 1),
                            HolidayName = rs.Fields.Item(4).Value
                        };
                        hInfo.Holidays.Add(hlInfo);
                    }
                    catch { }
                    rs.MoveNext();
                }
                rs.CleanMemory();
                return hInfo;
        }

        /// <summary>
        /// Maps day numbers 1 to 7, starting with Sunday, to DayOfWeek; any other number gives
        /// Friday.
        /// </summary>
        private static DayOfWeek GetDayOfWeek(int i)
        {
            switch (i)
            {
                case 1:
                    return DayOfWeek.Sunday;
                case 2:
                    return DayOfWeek.Monday;
                case 3:
                    return DayOfWeek.Tuesday;
                case 4:
                    return DayOfWeek.Wednesday;
                case 5:
                    return DayOfWeek.Thursday;
                case 6:
                    return DayOfWeek.Friday;
                case 7:
                    return DayOfWeek.Saturday;
                default:
                    return DayOfWeek.Friday;
            }
        }
    }
}
