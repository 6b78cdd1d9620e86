/*
 * Models a company working calendar in which each day is either fully working or fully off. The
 * token-and-code constructor reads weekend day numbers and an ignore-weekend flag from OHLD,
 * builds the weekend day set, then expands every HLD1 start/end range into single holiday dates.
 * GetIntervalsForSpecificDays turns these rules into one whole-day interval or none. The
 * ICallendar methods adjust the base class's GetStart and GetFinish results by trimming them to
 * whole seconds and rounding end-of-minute or end-of-day values.
 */
using CylaLia.ProcessForce.Scheduling;
using CylaLia.ProcessForce.Scheduling.Callendars;
using CylaLia.Core.DI.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;
using CylaLia;
namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    internal class CompanyCallendar : BaseCallendar, Engine.ICallendar
    {
        /// <summary>
        /// Weekend days use Sunday=1 to Saturday=7 numbering, as produced by buildWeekends and
        /// matched by IsWeekend.
        /// </summary>
        private int[] weekends;
        private int _WeekendStart = 1;
        private int _WeekendEnd = 1;
        /// <summary>
        /// With the default field values of 1, the weekend set is Sunday only and no holidays are
        /// loaded.
        /// </summary>
        public CompanyCallendar()
        {
            holidays = new List<DateTime>();
            weekends = buildWeekends();
        }
        public CompanyCallendar(string Token, string HolidayCode)
        {
            _WeekendStart = 1;
            _WeekendEnd = 1;
            holidays = new List<DateTime>();

            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OHLD";
            qm.SetSimpleResultFields(new string[] { "WndFrm", "WndTo", "ignrWnd" });
            qm.SetSimpleWhereFields(new string[] { "HldCode" });
            // Only the current row is read: its first two fields are weekend day numbers, and the
            // third is a Y/N flag compared case-insensitively.
            using (var recordset = qm.ExecuteSimpleParameters(Token,HolidayCode))
            {
                _WeekendStart = Convert.ToInt32(recordset.Fields.Item(0).Value);
                _WeekendEnd = Convert.ToInt32(recordset.Fields.Item(1).Value);
                IgnoreWeekend = ("Y".Equals(recordset.Fields.Item(2).Value, StringComparison.CurrentCultureIgnoreCase));
            }

            // The weekend set is rebuilt here because the weekend fields were just overwritten;
            // buildWeekends throws if either value is outside 1 to 7.
            weekends = buildWeekends();

            qm = new QueryManager();
            qm.SimpleTableName = "HLD1";
            qm.SetSimpleResultFields(new string[] { "StrDate", "EndDate" });
            qm.SetSimpleWhereFields(new string[] { "HldCode"});
            using (var recordset = qm.ExecuteSimpleParameters(Token,HolidayCode))
            {
                for (int i = 0; i < recordset.RecordCount; i++)
                {
                    var end = recordset.Fields.Item(1).Value;
                    var s = recordset.Fields.Item(0).Value;
                    // AddHolidays takes the end first and the start second.
                    AddHolidays(end, s);
                    recordset.MoveNext();
                }
            }
        }

        /// <summary>
        /// Adds the date part of each day from start to end inclusive, one day at a time, so a
        /// three-day range adds three dates and a start later than end adds nothing. The comparison
        /// and AddDays are resolved at run time on the dynamic values.
        /// </summary>
        public void AddHolidays(dynamic end, dynamic start)
        {
            while (start <= end)
            {
                holidays.Add(start.Date);
                start = start.AddDays(1);
            }
        }

        /// <summary>
        /// Maps DayOfWeek to the 1 to 7 numbering used by the OHLD weekend fields.
        /// </summary>
        private int getDateRepr(DayOfWeek day)
        {
            switch (day)
            {
                case DayOfWeek.Sunday:
                    return 1;
                case DayOfWeek.Monday:
                    return 2;
                case DayOfWeek.Tuesday:
                    return 3;
                case DayOfWeek.Wednesday:
                    return 4;
                case DayOfWeek.Thursday:
                    return 5;
                case DayOfWeek.Friday:
                    return 6;
                case DayOfWeek.Saturday:
                    return 7;
                default:
                    return 7;
            }
        }

        public bool IsWeekend(DayOfWeek day)
        {
            return weekends.Contains(getDateRepr(day));
        }

        private void CheckWeekends()
        {
            // Both weekend bounds must lie in 1 to 7, or the calendar cannot be built.
            if (WeekendEnd <= 0 || WeekendStart <= 0 || WeekendEnd > 7 || WeekendStart > 7)
            {
                throw new Exception("Weekend Days are incorrect");
            }
        }
        private int[] buildWeekends()
        {
            CheckWeekends();
            // Equal bounds mean a single weekend day.
            if (WeekendStart == WeekendEnd)
            {
                return new int[] { WeekendEnd };
            }
            else
            {
                List<int> tempWeekends = new List<int>();
                int q = WeekendStart;
                tempWeekends.Add(q);
                // Walks forward from the start day, wrapping from 7 back to 1, until it reaches
                // the end day. For example, start 7 and end 1 give Saturday and Sunday, and start
                // 6 and end 7 give Friday and Saturday.
                while (true)
                {
                    if (q == this.WeekendEnd)
                    {
                        tempWeekends.Add(q);
                        break;
                    }
                    else
                    {
                        tempWeekends.Add(q);
                        q++;
                        if (q == 8)
                        {
                            q = 1;
                        }
                    }
                }
                return tempWeekends.ToArray();
            }
        }
        private ITimeIntervals getWholDayInterval(DateTime date)
        {
            TimeIntervals ti =new TimeIntervals();
            // The interval starts at the given time and lasts 24 hours; callers pass a midnight
            // value so it covers the whole day.
            ti.Add(new TimeInterval(date, TimeSpan.FromDays(1)));
            return ti;
        }

        public override ITimeIntervals GetIntervalsForSpecificDays(DateTime day)
        {
           
                // Holidays are checked first, so they stay non-working even when IgnoreWeekend is
                // set.
                if (holidays.Contains(day.Date))
                    return new TimeIntervals();

                if (IgnoreWeekend)
                    return getWholDayInterval(day.Date);

                if (IsWeekend(day.DayOfWeek))
                    return new TimeIntervals();
                else
                    return getWholDayInterval(day.Date);
            
          
        }


        #region Config methods
        public bool IgnoreWeekend { get; set; }
        public int WeekendStart
        {
            get
            {
                return _WeekendStart;
            }
            set
            {
                _WeekendStart = value;
                // The set is rebuilt at once with the current WeekendEnd, so setting start and
                // then end also validates the pair in between.
                weekends = buildWeekends();
            }
        }
        public int WeekendEnd 
        {
            get
            {
                return _WeekendEnd;
            }
            set
            {
                _WeekendEnd = value;
                weekends = buildWeekends();
            }
        }

        #endregion

        #region ICallendar methods

        public DateTime SubstractDays(DateTime date, TimeSpan span)
        {
               DateTime tempDate = GetStart(date, span).Value;
                // Rebuilding from its components drops fractions of a second and leaves the
                // DateTime Kind unspecified.
                tempDate = new DateTime(tempDate.Year, tempDate.Month, tempDate.Day, tempDate.Hour, tempDate.Minute, tempDate.Second);

                // A time ending at 59 seconds counts as the end of a minute and is rounded up. For
                // example, 23:59:59 becomes 00:00 of the next day, and if that day is a weekend or
                // holiday it moves back to 00:00 of the original day.
                if (tempDate.Second == 59)
                {
                    DateTime firstDate = new DateTime(tempDate.Year, tempDate.Month, tempDate.Day, tempDate.Hour, tempDate.Minute,0);
                    DateTime secondDate = firstDate.AddMinutes(1);
                   

                    if (this.IsWeekend(secondDate.DayOfWeek)||IsFromHoliday(secondDate)) 
                    {
                        secondDate = secondDate.AddDays(-1);
                    }
                    return secondDate;
                }
                return tempDate;
        }

        private bool IsFromHoliday(DateTime tempDate)
        {
            // Matches by date part only and returns false when the list is null.
            return holidays != null && holidays.Any(d => d.Date == tempDate.Date);
        }

        public DateTime AddDays(DateTime date, TimeSpan span)
        {
                DateTime tempDate = GetFinish(date, span).Value;
                // Only the date part of the finish is passed on, so its time of day is dropped
                // before the next working time is looked up.
                tempDate = GetNextWorkingTime(tempDate.Date);
                tempDate = new DateTime(tempDate.Year, tempDate.Month, tempDate.Day, tempDate.Hour, tempDate.Minute,tempDate.Second);
                // A result of 23:59:59 counts as the end of the day and is returned as midnight of
                // the following day.
                if (tempDate.Hour == 23 && tempDate.Minute == 59 && tempDate.Second == 59)
                {
                    DateTime tmpDate = tempDate.Date;
                    return tmpDate.AddDays(1);
                }
                return tempDate;
        }
        #endregion
    }
}
