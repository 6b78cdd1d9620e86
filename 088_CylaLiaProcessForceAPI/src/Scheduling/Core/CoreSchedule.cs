/*
 * Computes a resource's working time from a calendar made of holiday dates, per-date exception
 * intervals and a weekly template of intervals keyed by DayOfWeek. GetIntervalsForSpecificDays
 * resolves one day's intervals, and every other method is built on it. Range queries trim each
 * day's intervals, effort sums walk the days between two moments, and next or previous working
 * time and start or finish step from day to day until they land in working time. The three
 * collections are public fields that must be assigned before any query, since the methods read
 * them without null checks.
 */
namespace CylaLia.ProcessForce.API.Scheduling.Core
{
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

[Serializable]
public class CoreSchedule
{
    internal string Token;

    /// <summary>
    /// Ordered Sunday first, matching the DayOfWeek enum values 0 to 6, so (int)day indexes the
    /// matching code.
    /// </summary>
    [XmlIgnore]
    public static string[] DayOfWeekTable = new string[] { "SUN", "MON", "TUE", "WED", "THU", "FRI", "SAT" };

    /// <summary>
    /// Looked up with day.Date, so an entry with a time part never matches.
    /// </summary>
    public List<DateTime> holidays;
    /// <summary>
    /// Only the hour and minute of each template FromDate are used (see GetDateTime); its date part
    /// is ignored.
    /// </summary>
    public Dictionary<DayOfWeek, TimeIntervals> standardweek;
    /// <summary>
    /// Looked up by day.Date and returned as stored, so these intervals must already carry the real
    /// date.
    /// </summary>
    public Dictionary<DateTime, TimeIntervals> workexceptions;

    public CoreSchedule(string token)
    {
        this.Token = token;
    }

    public string ResourceCode { get; set; }

    public string ResourceName { get; set; }

    /// <summary>
    /// Rebases each template interval onto the given date and keeps its Duration. The indexer
    /// throws if the weekday has no entry, which is why the caller checks ContainsKey first.
    /// </summary>
    protected TimeIntervals GetStandartWeekDay(DateTime day)
    {
        var timeIntervals = new TimeIntervals();
        foreach (ITimeInterval weekInterval in this.standardweek[day.DayOfWeek])
        {
            var scheduleInterval =
                new ScheduleInterval(
                    this.GetDateTime(
                        day.Date,
                        weekInterval.FromDate),
                    weekInterval.Duration);
            // An end of exactly 00:00 (hour and minute zero, seconds not checked) is moved forward
            // by 24 hours less one millisecond, so an end of 00:00 becomes 23:59:59.999 on that
            // same calendar date.
            if (scheduleInterval.ToDate.Hour == 0)
            {
                if (scheduleInterval.ToDate.Minute == 0)
                {
                    scheduleInterval.ToDate = scheduleInterval.ToDate.AddHours(24).AddMilliseconds(-1);
                }
            }

            timeIntervals.Add(scheduleInterval);
        }

        return timeIntervals;
    }

    /// <summary>
    /// The order of checks sets precedence: a holiday empties the day even if an exception exists,
    /// and an exception replaces the weekly template. A weekday missing from the template yields no
    /// working time.
    /// </summary>
    public virtual TimeIntervals GetIntervalsForSpecificDays(DateTime day)
    {
        if (this.holidays.Contains(day.Date))
        {
            return new TimeIntervals();
        }
        else if (this.workexceptions.ContainsKey(day.Date))
        {
            // Returns the stored object itself rather than a new collection.
            return this.workexceptions[day.Date];
        }
        else if (this.standardweek.ContainsKey(day.DayOfWeek))
        {
            return this.GetStandartWeekDay(day);
        }
        else
        {
            return new TimeIntervals();
        }
    }

    public virtual List<ITimeInterval> GetIntervalsForSpecificRange(
        DateTime start,
        DateTime end)
    {
        var resultIntervals = new List<ITimeInterval>();
        // An empty range gives a single zero-length interval at start.
        if (start == end)
        {
            resultIntervals.Add(new TimeInterval(start, start));
            return resultIntervals;
        }
        else if (start.Date == end.Date)
        {
            return this.GetIntervalsForSpecificDays(start).TrimIntervals(
                start,
                end)._times;
        }

        // If start is on a later date than end, this loop never runs and the list comes back
        // empty.
        for (
            var day = start.Date;
            day.Date <= end.Date;
            day = day.AddDays(1)
        )
        {
            // Only the first and last days are cut at start and end; other days span midnight to
            // 23:59:59.999. For Mon 10:00 to Wed 12:00 this gives Mon 10:00–23:59:59.999, all of
            // Tue, and Wed 00:00–12:00.
            DateTime real_start = start.Date == day.Date ? start : day;
            DateTime real_end = end.Date == day.Date
                ? end
                : day.AddDays(1).AddMilliseconds(-1);
            TimeIntervals intervals = this.GetIntervalsForSpecificDays(day).TrimIntervals(
                real_start,
                real_end);
            resultIntervals.AddRange(intervals._times);
        }

        return resultIntervals;
    }

    protected DateTime GetDateTime(DateTime day, DateTime hour) =>
        new DateTime(day.Year, day.Month, day.Day, hour.Hour, hour.Minute, 0);

    /// <summary>
    /// A reversed or empty span yields zero. Otherwise it counts the first day from `from`, the
    /// middle days in full and the last day up to `to`.
    /// </summary>
    public TimeSpan GetAvailbleEffort(DateTime from, DateTime to)
    {
        if (to <= from)
        {
            return TimeSpan.Zero;
        }
        else if (from.Date == to.Date)
        {
            return this.GetIntervalsForSpecificDays(from.Date)
                .GetEffortForSpecificTimes(from, to);
        }

        var result = TimeSpan.Zero;
        result = this.GetIntervalsForSpecificDays(from.Date)
            .GetEffortFromSpecificDateTime(from);
        for (
            var day = from.Date.AddDays(1);
            day.Date <= to.Date;
            day = day.AddDays(1)
        )
        {
            var dailyIntervals = this.GetIntervalsForSpecificDays(day.Date);
            if (day.Date == to.Date)
            {
                result += dailyIntervals.GetEffortToSpecificDateTime(to);
                break;
            }

            result += dailyIntervals.TotalDuration;
        }

        return result;
    }

    /// <summary>
    /// A start inside any interval, ends included, is returned unchanged. After the day's last end
    /// it returns that end; before the first start it recurses to 23:59:59.999 of the previous day.
    /// Between intervals it returns the latest end before start.
    /// </summary>
    public DateTime GetPreviousWorkingTime(DateTime start)
    {
        var startTemp = start;
        if (startTemp == DateTime.MinValue)
        {
            return DateTime.MinValue;
        }

        var intervals = this.GetIntervalsForSpecificDays(startTemp);
        if (intervals.TotalDuration == TimeSpan.Zero)
        {
            return this.GetPreviousWorkingTime(
                startTemp.Date.AddMilliseconds(-1));
        }

        if (intervals.Count(p => startTemp >= p.FromDate && p.ToDate >= startTemp)
            > 0)
        {
            return startTemp;
        }

        var maxDateTime = intervals.Max(p => p.ToDate);
        if (startTemp >= maxDateTime)
        {
            return maxDateTime;
        }

        var minDateTime = intervals.Min(p => p.FromDate);
        if (startTemp < minDateTime)
        {
            return this.GetPreviousWorkingTime(
                startTemp.Date.AddMilliseconds(-1));
        }

        return intervals.Where(p => p.ToDate < startTemp)
            .OrderByDescending(k => k.ToDate)
            .FirstOrDefault()
            .ToDate;
    }

    /// <summary>
    /// Unlike GetPreviousWorkingTime, interval ends are exclusive here, so a start equal to an end
    /// moves forward. An idle day, or a start at or past the last end, recurses to the next
    /// midnight.
    /// </summary>
    public DateTime GetNextWorkingTime(DateTime start)
    {
        var startTemp = start;
        var intervals = this.GetIntervalsForSpecificDays(startTemp);
        if (intervals.TotalDuration == TimeSpan.Zero)
        {
            return this.GetNextWorkingTime(
                startTemp.Date.AddDays(1));
        }

        if (intervals.Count(
                p => startTemp >= p.FromDate && p.ToDate > startTemp)
            > 0)
        {
            return startTemp;
        }

        var maxDateTime = intervals.Max(p => p.ToDate);
        if (startTemp >= maxDateTime)
        {
            return this.GetNextWorkingTime(
                startTemp.Date.AddDays(1));
        }

        var minDateTime = intervals.Min(p => p.FromDate);
        if (startTemp < minDateTime)
        {
            return minDateTime;
        }

        return intervals.Where(p => p.ToDate > startTemp)
            .OrderBy(k => k.FromDate)
            .FirstOrDefault()
            .FromDate;
    }

    /// <summary>
    /// Walks forward a day at a time, adding each day's effort until the total reaches Effort, then
    /// lets that day's intervals place the finish. With 10h of effort, a first day worth 3h and a
    /// next day worth 8h, the finish falls on the second day with 7h remaining.
    /// </summary>
    public DateTime? GetFinish(DateTime start, TimeSpan Effort)
    {
        var effortTemp = TimeSpan.Zero;
        var currentDateTime = start;
        while (effortTemp <= Effort)
        {
            var adayIntervals = this.GetIntervalsForSpecificDays(
                currentDateTime);
            if (adayIntervals.TotalDuration == TimeSpan.Zero)
            {
                currentDateTime = currentDateTime.Date.AddDays(1);
                continue;
            }

            // Only a day entered mid-day counts effort from the current moment. Later days begin
            // at midnight and count their full total.
            var dateEffort = currentDateTime - currentDateTime.Date
                != TimeSpan.Zero
                ? adayIntervals.GetEffortFromSpecificDateTime(
                    currentDateTime)
                : adayIntervals.TotalDuration;

            if (effortTemp + dateEffort >= Effort)
            {
                return adayIntervals.GetFinish(
                    currentDateTime,
                    Effort - effortTemp);
            }

            effortTemp += dateEffort;

            currentDateTime = currentDateTime.Date.AddDays(1);
        }

        return null;
    }

    /// <summary>
    /// The mirror of GetFinish, stepping back to 23:59:59.999 of each previous day. A finish of
    /// exactly midnight counts nothing for its own day. With zero Effort that day's GetStart is
    /// asked for a start with zero remaining.
    /// </summary>
    public DateTime? GetStart(DateTime finish, TimeSpan Effort)
    {
        var effortTemp = TimeSpan.Zero;
        var currentDateTime = finish;
        if (finish == DateTime.MinValue)
        {
            return finish;
        }

        while (effortTemp <= Effort)
        {
            var adayIntervals = this.GetIntervalsForSpecificDays(currentDateTime);
            if (adayIntervals.TotalDuration == TimeSpan.Zero)
            {
                currentDateTime = currentDateTime.Date.AddMilliseconds(-1);
                continue;
            }

            var dateEffort = currentDateTime - currentDateTime.Date
                != TimeSpan.Zero
                ? adayIntervals.GetEffortToSpecificDateTime(
                    currentDateTime)
                : TimeSpan.Zero;

            if (effortTemp + dateEffort >= Effort)
            {
                return adayIntervals.GetStart(
                    currentDateTime,
                    Effort - effortTemp);
            }

            effortTemp += dateEffort;

            currentDateTime = currentDateTime.Date.AddMilliseconds(-1);
        }

        return null;
    }
}
}
