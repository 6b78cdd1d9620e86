/*
 * Models a resource's working calendar and answers scheduling questions about it. Every query goes
 * through GetIntervalsForSpecificDays, which resolves one day's working intervals by checking
 * holidays first, then dated exceptions, then the weekly pattern. Range, effort, next or previous
 * working time, and finish or start searches walk day by day from a given instant, forward or
 * backward. They hand the partial first or last day to the ITimeIntervals methods. The holiday,
 * exception and weekly collections are read without null checks, so all three must be assigned
 * before any query.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.Scheduling.Callendars
{
    [Serializable]
    partial class BaseCallendar : IBaseCallendar
    {
        /// <summary>
        /// Entries follow System.DayOfWeek order, with Sunday as 0, so the table can be indexed by
        /// casting a DayOfWeek to int.
        /// </summary>
        [XmlIgnore]
        public static string[] DayOfWeekTable = { "SUN", "MON", "TUE", "WED", "THU", "FRI", "SAT" };
        internal string Token = null;

        public string ResourceCode { get; set; }
        public string ResourceName { get; set; }

        /// <summary>
        /// Weekly pattern keyed by weekday. Only the hour, minute and Duration of each stored
        /// interval are used; GetStandartWeekDay projects them onto the requested date.
        /// </summary>
        public Dictionary<System.DayOfWeek, ITimeIntervals> standardweek = null;
        /// <summary>
        /// Dated overrides. Lookups use day.Date, so a key matches only when it has no time of day.
        /// The stored collection is returned without being projected onto the date, unlike the
        /// weekly pattern.
        /// </summary>
        public Dictionary<System.DateTime, ITimeIntervals> workexceptions = null;


        /// <summary>
        /// Entries are compared with day.Date, so they need a midnight time to match. A holiday
        /// outranks any exception on the same date.
        /// </summary>
        public List<System.DateTime> holidays { get; set; }

        /// <summary>
        /// Rebuilds each weekly interval on the given date and keeps its duration. The caller
        /// checks for the weekday key first, because a missing key makes the indexer throw.
        /// </summary>
        protected ITimeIntervals GetStandartWeekDay(System.DateTime day)
        {
            ITimeIntervals returnList = new TimeIntervals();
            try
            {
                foreach (ITimeInterval interval in this.standardweek[day.DayOfWeek])
                    returnList.Add(new TimeInterval(GetDateTime(day.Date, interval.FromDate), interval.Duration));
                return returnList;
            }
            catch (Exception exception)
            {
                // A bare throw rethrows the same exception with its original stack trace; every
                // method here closes with this pattern.
                throw;
            }
        }

        /// <summary>
        /// Precedence: a holiday gives no working time, then a dated exception applies, then the
        /// weekly pattern, else an empty set. For example, a Monday listed in both holidays and
        /// workexceptions returns empty.
        /// </summary>
        virtual public ITimeIntervals GetIntervalsForSpecificDays(System.DateTime day)
        {
            ITimeIntervals returnList = null;
            try
            {
                if (this.holidays.Contains(day.Date)) returnList = new TimeIntervals();
                else if (this.workexceptions.ContainsKey(day.Date)) returnList = this.workexceptions[day.Date];
                else if (this.standardweek.ContainsKey(day.DayOfWeek)) returnList = GetStandartWeekDay(day);
                else returnList = new TimeIntervals();
                return returnList;
            }
            catch (Exception exception)
            {
                throw;
            }

        }

        /// <summary>
        /// When start equals end, the result is one interval from start to start. A range within
        /// one day trims that day's intervals. A longer range trims each day to its own window.
        /// </summary>
        virtual public List<ITimeInterval> GetIntervalsForSpecificRange(System.DateTime start, System.DateTime end)
        {
            List<ITimeInterval> returnList = new List<ITimeInterval>();
            try
            {
                if (start == end)
                {
                    TimeInterval ti = new TimeInterval(start,start,true);
                    returnList.Add(ti);
                    return returnList;
                }
                if (start.Date == end.Date)
                    return GetIntervalsForSpecificDays(start).TrimIntervals(start, end).GetList();

                for (System.DateTime startDate = start.Date; startDate.Date <= end.Date; startDate = startDate.AddDays(1))
                {
                    // The first day's window begins at start, the last day's ends at end, and the
                    // days between run from midnight to 23:59:59.999. Mon 10:00 to Wed 12:00 gives
                    // Mon 10:00–23:59:59.999, Tue 00:00–23:59:59.999 and Wed 00:00–12:00.
                    System.DateTime binerystart = (start.Date == startDate.Date) ? start : startDate;
                    System.DateTime binerystop = (end.Date == startDate.Date) ? end : startDate.AddDays(1).AddMilliseconds(-1);
                    ITimeIntervals baseList = GetIntervalsForSpecificDays(startDate).TrimIntervals(binerystart, binerystop);
                    returnList.AddRange(baseList.GetList());

                }
                return returnList;
            }
            catch (Exception exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Seconds and smaller units of hour are dropped, so 08:30:45 in the pattern becomes
        /// 08:30:00 on day.
        /// </summary>
        protected System.DateTime GetDateTime(System.DateTime day, System.DateTime hour)
        {
            try
            {
                return new System.DateTime(day.Year, day.Month, day.Day, hour.Hour, hour.Minute, 0);
            }
            catch (Exception exception)
            {
                throw;
            }
        }

        /// <summary>
        /// A reversed range gives zero. Otherwise the total is the first day's effort after from,
        /// plus the full TotalDuration of each day strictly between, plus the last day's effort up
        /// to to. For example, Mon 15:00 to Wed 10:00 sums Monday's remainder, all of Tuesday, and
        /// Wednesday before 10:00.
        /// </summary>
        public System.TimeSpan GetAvailbleEffort(System.DateTime from, System.DateTime to)
        {
            System.TimeSpan returnValue = new System.TimeSpan();
            
            try
            {
                if (to < from) return System.TimeSpan.Zero;
                if (from.Date == to.Date) return GetIntervalsForSpecificDays(from.Date).GetEffortForSpecificTimes(from, to);
                returnValue = System.TimeSpan.Zero;
                returnValue += GetIntervalsForSpecificDays(from.Date).GetEffortFromSpecificDateTime(from);
                for (System.DateTime startDate = from.Date.AddDays(1); startDate.Date <= to.Date; startDate = startDate.AddDays(1))
                {
                    ITimeIntervals workInterval = GetIntervalsForSpecificDays(startDate.Date);
                    if (startDate.Date == to.Date)
                    {
                        returnValue += workInterval.GetEffortToSpecificDateTime(to);
                        break;
                    }
                    else returnValue += workInterval.TotalDuration;
                }
                return returnValue;
            }
            catch (Exception exception)
            {
                throw;
            }
        }

        public System.DateTime GetPreviousWorkingTime(System.DateTime start)
        {
            try
            {
                System.DateTime current = start;
                System.DateTime getPreviousWorkingTime;
                // MinValue passes through unchanged.
                if (current == System.DateTime.MinValue)
                {
                    getPreviousWorkingTime = System.DateTime.MinValue;
                }
                else
                {
                    ITimeIntervals ITimeIntervals = this.GetIntervalsForSpecificDays(current);
                    // A day without working time moves to 23:59:59.999 of the previous day and
                    // tries again, one day per recursive call.
                    if (ITimeIntervals.TotalDuration == System.TimeSpan.Zero)
                    {
                        getPreviousWorkingTime = this.GetPreviousWorkingTime(current.Date.AddMilliseconds(
                            -1.0));
                    }
                    else
                    {
                        // Intervals are half-open: an instant equal to FromDate is inside, while
                        // one equal to ToDate is not.
                        int activeCount = ITimeIntervals.Count<ITimeInterval>(p => current >= p.FromDate && p.ToDate > current);
                        if (activeCount > 0)
                        {
                            getPreviousWorkingTime = current;
                        }
                        else
                        {
                            System.DateTime max = ITimeIntervals.Max<ITimeInterval, System.DateTime>(p => p.ToDate);
                            // At or after the day's last end, the answer is that end. For example,
                            // 18:00 with 08:00–12:00 and 13:00–17:00 gives 17:00.
                            if (current >= max)
                            {
                                getPreviousWorkingTime = max;
                            }
                            else
                            {
                                System.DateTime min = ITimeIntervals.Min<ITimeInterval, System.DateTime>(p => p.FromDate);
                                if (current < min)
                                {
                                    // Before the day's first start, the search continues from the
                                    // end of the previous day.
                                    getPreviousWorkingTime = this.GetPreviousWorkingTime(current.Date.AddMilliseconds(
                                        -1.0));
                                }
                                else
                                {
                                    // Here current lies in a gap between intervals, so the latest
                                    // end at or before it is taken; 12:30 in the example above
                                    // gives 12:00.
                                    getPreviousWorkingTime = ITimeIntervals.Where<ITimeInterval>(p => p.ToDate <= current).OrderByDescending<ITimeInterval, System.DateTime>(k => k.ToDate).FirstOrDefault<ITimeInterval>().ToDate;
                                }
                            }
                        }
                    }
                }
                return getPreviousWorkingTime;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Works like GetPreviousWorkingTime but moves forward, and has no MinValue guard.
        /// Non-working days and instants after the last end restart at the next midnight. Instants
        /// before the first start snap to that start. Instants in a gap snap to the next interval's
        /// start, so 12:30 with 08:00–12:00 and 13:00–17:00 gives 13:00.
        /// </summary>
        public System.DateTime GetNextWorkingTime(System.DateTime start)
        {
            try
            {
                System.DateTime current = start;
                ITimeIntervals ITimeIntervals = this.GetIntervalsForSpecificDays(current);
                System.DateTime getNextWorkingTime;
                if (ITimeIntervals.TotalDuration == System.TimeSpan.Zero)
                {
                    getNextWorkingTime = this.GetNextWorkingTime(current.Date.AddDays(1.0));
                }
                else
                {
                    int activeCount = ITimeIntervals.Count<ITimeInterval>(p => current >= p.FromDate && p.ToDate > current);
                    if (activeCount > 0)
                    {
                        getNextWorkingTime = current;
                    }
                    else
                    {
                        System.DateTime max = ITimeIntervals.Max<ITimeInterval, System.DateTime>(p => p.ToDate);
                        if (current >= max)
                        {
                            getNextWorkingTime = this.GetNextWorkingTime(current.Date.AddDays(1.0));
                        }
                        else
                        {
                            System.DateTime min = ITimeIntervals.Min<ITimeInterval, System.DateTime>(p => p.FromDate);
                            if (current < min)
                            {
                                getNextWorkingTime = min;
                            }
                            else
                            {
                                getNextWorkingTime = ITimeIntervals.Where<ITimeInterval>(p => p.ToDate > current).OrderBy<ITimeInterval, System.DateTime>(k => k.FromDate).FirstOrDefault<ITimeInterval>().FromDate;
                            }
                        }
                    }
                }
                return getNextWorkingTime;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Walks forward day by day, with the local zero holding the effort accumulated so far. A
        /// negative Effort fails the loop test at once and yields null.
        /// </summary>
        public System.DateTime? GetFinish(System.DateTime start, System.TimeSpan Effort)
        {
            try
            {
                System.TimeSpan zero = System.TimeSpan.Zero;
                for (System.DateTime day = start; zero <= Effort; day = day.Date.AddDays(1.0))
                {
                    ITimeIntervals intervalsForSpecificDays = this.GetIntervalsForSpecificDays(day);
                    if (intervalsForSpecificDays.TotalDuration == System.TimeSpan.Zero)
                    {
                        continue;
                    }
                    // Only the first day can begin mid-day; later days start at midnight and count
                    // their whole TotalDuration.
                    System.TimeSpan effort = day - day.Date != System.TimeSpan.Zero ? intervalsForSpecificDays.GetEffortFromSpecificDateTime(day) : intervalsForSpecificDays.TotalDuration;
                    // When this day can cover the remainder, its intervals place the finish. For
                    // example, if Monday from 15:00 gives 2h and Effort is 5h, Tuesday receives
                    // GetFinish(Tue 00:00, 3h).
                    if (zero + effort >= Effort)
                    {
                        System.DateTime? finish = intervalsForSpecificDays.GetFinish(day, Effort - zero);
                        return finish;
                    }
                    zero += effort;
                }
                System.DateTime? notFound = null;
                return notFound;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Counterpart of GetFinish that walks backward. MinValue returns unchanged, and a negative
        /// Effort yields null.
        /// </summary>
        public System.DateTime? GetStart(System.DateTime finish, System.TimeSpan Effort)
        {
            try
            {
                if (finish == System.DateTime.MinValue)
                    return finish;

                // A finish exactly at midnight is moved one tick back into the previous day, and a
                // positive Effort is reduced by 1 ms at the same time.
                if (finish.Date == finish && Effort > System.TimeSpan.Zero)
                {
                    finish = finish.AddTicks(-1);
                    Effort = Effort.Subtract(TimeSpan.FromMilliseconds(1));
                }

                System.TimeSpan zero = System.TimeSpan.Zero;
                // Each step moves to 23:59:59.999 of the prior day, which has a time of day. Those
                // days are therefore measured with GetEffortToSpecificDateTime rather than
                // TotalDuration.
                for (System.DateTime previous = finish; zero <= Effort; previous = previous.Date.AddMilliseconds(-1.0))
                {
                    ITimeIntervals intervalsForSpecificDays = this.GetIntervalsForSpecificDays(previous);
                    if (intervalsForSpecificDays.TotalDuration == System.TimeSpan.Zero)
                    {
                        continue;
                    }
                    System.TimeSpan effort = previous - previous.Date != System.TimeSpan.Zero ? intervalsForSpecificDays.GetEffortToSpecificDateTime(previous) : intervalsForSpecificDays.TotalDuration;
                    if (zero + effort >= Effort)
                    {
                        // The remaining effort is placed within this day by its intervals'
                        // GetStart.
                        System.DateTime? foundStart = intervalsForSpecificDays.GetStart(previous, Effort - zero);
                        return foundStart;
                    }

                    zero += effort;
                    // After each day that is fully used, the target shrinks by one more
                    // millisecond while it stays positive.
                    if (Effort > System.TimeSpan.Zero)
                        Effort = Effort.Subtract(TimeSpan.FromMilliseconds(1));
                }
                System.DateTime? notFound = null;
                return notFound;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
