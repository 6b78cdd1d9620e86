/*
 * Keeps a list of working-time intervals and answers effort questions against it, such as how much
 * time lies before or after a moment and when a given effort starts or ends. Add and AddRange send
 * each interval through UpdateAndInsertInterval, which drops, replaces or clips it so the list
 * stays non-overlapping and sorted by FromDate. The effort methods walk _times in that order and
 * depend on that state. Writing through the indexer or straight into _times skips the clipping and
 * sorting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.Scheduling
{
    internal class TimeIntervals : ITimeIntervals, IEnumerable<ITimeInterval>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Holds the intervals, sorted by FromDate and non-overlapping as long as it is filled only
        /// through Add.
        /// </summary>
        public List<ITimeInterval> _times = new List<ITimeInterval>();

        public List<ITimeInterval> GetList()
        {
            return _times;
        }

        #region Indexers & Collections

        public System.Collections.Generic.IEnumerator<ITimeInterval> GetEnumerator()
        {
            return _times.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _times.GetEnumerator();
        }

        [System.Xml.Serialization.XmlIgnore]
        public ITimeInterval this[int pos]
        {
            get
            {
                return _times[pos];
            }
            set
            {
                _times[pos] = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public TimeSpan TotalDuration
        {
            get
            {
                if (_times == null)
                    return TimeSpan.Zero;
                if (_times.Count == 0)
                    return TimeSpan.Zero;
                // Durations are summed as seconds in a double and then turned back into a
                // TimeSpan.
                return TimeSpan.FromSeconds(_times.Sum(p => p.Duration.TotalSeconds));

            }
        }

        public void Add(ITimeInterval interval)
        {
            UpdateAndInsertInterval(interval);
        }

        public void AddRange(IEnumerable<ITimeInterval> collection)
        {
            foreach (var a in collection)
                Add(a);
        }

        private void UpdateAndInsertInterval(ITimeInterval interval)
        {
            // An existing interval that already covers the new one adds nothing. For example, with
            // 8–12 stored, adding 9–10 returns here.
            if (_times.Any(a => a.FromDate <= interval.FromDate && a.ToDate >= interval.ToDate))
                return;
            // Any stored intervals lying wholly inside the new one are removed. The new interval
            // is then added again so it is clipped against whatever partial overlaps remain. For
            // example, with 9–10 and 11–13 stored, adding 8–12 removes 9–10 and the recursive call
            // stores 8–11.
            if (_times.Count(p => p.FromDate >= interval.FromDate
                                      && p.ToDate <= interval.ToDate) > 0)
            {
                _times.RemoveAll(p => p.FromDate >= interval.FromDate && p.ToDate <= interval.ToDate);
                Add(interval);
                return;
            }

            // Picks the stored intervals that contain the new interval's start or its end, in
            // start order.
            var inIntervals = _times
                .Where(p => (p.ToDate > interval.FromDate && p.FromDate <= interval.FromDate)
                            || (p.FromDate < interval.ToDate && p.ToDate >= interval.ToDate)).OrderBy(p => p.FromDate);

            // A new object is built so that clipping does not change the caller's interval.
            ITimeInterval t = new TimeInterval(interval.FromDate, interval.ToDate, interval.Remarks, interval.Reference);
            foreach (var l in inIntervals)
            {
                // If the start falls inside l, it moves forward to l's end. If the end falls
                // inside l, it moves back to l's start.
                if (l.ToDate > t.FromDate && l.FromDate <= t.FromDate)
                    t.FromDate = l.ToDate;

                if (l.FromDate < t.ToDate && l.ToDate >= t.ToDate)
                    t.ToDate = l.FromDate;
            }
            t.Validate();

            // A clipped result with no length left is not stored.
            if (t.Duration > TimeSpan.Zero)
            {
                _times.Add(t);
                _times.Sort(timesSorter);
            }
        }

        private int timesSorter(ITimeInterval a, ITimeInterval b)
        {
            return a.FromDate.CompareTo(b.FromDate);
        }

        #endregion

        #region Effort Calculation
        /// <summary>
        /// Adds up working time before totime. Because the list is sorted, it stops at the first
        /// interval that starts after totime. With 8–12 and 13–17 and totime 14, it gives 4h + 1h =
        /// 5h.
        /// </summary>
        public TimeSpan GetEffortToSpecificDateTime(DateTime totime)
        {
            TimeSpan Effort = TimeSpan.Zero;
            foreach (var p in _times)
            {
                if (p.FromDate > totime)
                    return Effort;
                else if (p.ToDate > totime)
                {
                    Effort = Effort.Add(totime - p.FromDate);
                    return Effort;
                }
                else
                    Effort = Effort.Add(p.Duration);
            }

            return Effort;
        }

        /// <summary>
        /// Adds up working time after fromTime over every interval, counting only the remainder of
        /// an interval that straddles fromTime.
        /// </summary>
        public TimeSpan GetEffortFromSpecificDateTime(DateTime fromTime)
        {
            TimeSpan Effort = TimeSpan.Zero;
            foreach (var p in _times)
            {
                if (p.FromDate >= fromTime)
                    Effort = Effort.Add(p.Duration);
                else if (p.FromDate < fromTime && p.ToDate > fromTime)
                {
                    Effort = Effort.Add(p.ToDate - fromTime);
                }
            }

            return Effort;
        }

        /// <summary>
        /// Walks forward, taking available time after fromTime until Effort is used up. With 8–12
        /// and 13–17, starting at 10 with 3h: the first interval gives 2h, then 13 + 1h = 14 is
        /// returned. If Effort is zero, it returns the start of the first interval that begins at
        /// or after fromTime.
        /// </summary>
        public DateTime? GetFinish(DateTime fromTime, TimeSpan Effort)
        {
            TimeSpan temp = TimeSpan.Zero;
            foreach (var p in _times)
            {
                if (p.ToDate > fromTime)
                {
                    if (p.FromDate >= fromTime)
                    {
                        if (p.Duration + temp < Effort)
                            temp = temp.Add(p.Duration);
                        else
                        {
                            var td = Effort - temp;
                            return p.FromDate + td;
                        }
                    }
                    else
                    {
                        // fromTime lies inside p, so only the time from fromTime to p's end
                        // counts.
                        var td = p.ToDate - fromTime;
                        if (td + temp < Effort)
                            temp = temp.Add(td);
                        else
                        {
                            var tdd = Effort - temp;
                            return fromTime + tdd;
                        }
                    }
                }
            }

            // Reached when the intervals after fromTime hold less than Effort.
            return fromTime;
        }

        /// <summary>
        /// Returns a new collection with each interval clipped to [start, finish]. Both bounds must
        /// fall on the same calendar date.
        /// </summary>
        public ITimeIntervals TrimIntervals(DateTime start, DateTime finish)
        {
            if (start.Date != finish.Date)
                throw new Exceptions.InvaildDatesParametersException("Cannot Trim Intervals for diferent dates");
            var result = new TimeIntervals();
            foreach (var a in _times.OrderBy(p => p.FromDate))
            {
                DateTime start_trim = DateTime.MinValue;
                DateTime finish_trim = DateTime.MinValue;
                if (a.FromDate < start && a.ToDate < start)
                    continue;
                if (a.FromDate > finish && a.ToDate > finish)
                    continue;
                if (a.FromDate < start)
                    start_trim = start;
                else start_trim = a.FromDate;

                if (a.ToDate > finish)
                    finish_trim = finish;
                else finish_trim = a.ToDate;


                // Clipped pieces with no length are dropped.
                if (finish_trim - start_trim > TimeSpan.Zero)
                    result.Add(new TimeInterval(start_trim, finish_trim, a.Remarks, a.Reference));

            }
            return result;
        }


        /// <summary>
        /// Mirrors GetFinish, walking backwards from finish. With 8–12 and 13–17, finish 15 and 3h:
        /// 13–15 gives 2h, then 8–12 covers the last hour, so 12 − 1h = 11 is returned.
        /// </summary>
        public DateTime? GetStart(DateTime finish, TimeSpan Effort)
        {
            TimeSpan temp = TimeSpan.Zero;
            TimeSpan td = TimeSpan.Zero;
            foreach (var p in _times.Where(k => k.FromDate <= finish).OrderByDescending(p => p.FromDate))
            {
                if (finish > p.ToDate)
                    td = p.Duration;
                else
                    td = finish - p.FromDate;

                if (temp + td < Effort)
                    temp += td;
                else
                {
                    var res = Effort - temp;
                    if (finish > p.ToDate)
                        return p.ToDate - res;
                    else
                        return finish - res;
                }
            }

            // Reached when the time before finish is less than Effort.
            return finish;
        }

        /// <summary>
        /// Adds up the overlap of each interval with the window [fromTime, ToTime] on a single
        /// date. For example, interval 8–12 with window 10–11 gives 1h.
        /// </summary>
        public TimeSpan GetEffortForSpecificTimes(DateTime fromTime, DateTime ToTime)
        {
            if (fromTime.Date != ToTime.Date)
                throw new Exceptions.InvaildDatesParametersException("Cannot compute Effort for diferent dates");
            TimeSpan Effort = TimeSpan.Zero;
            foreach (var p in _times)
            {
                if (p.FromDate < fromTime && p.ToDate < fromTime)
                    continue;
                if (p.FromDate > ToTime && p.ToDate > ToTime)
                    continue;
                // The cases are, in order: the interval covers the whole window, it starts before
                // the window and ends inside it, it starts inside and ends after, or it lies
                // wholly within the window.
                if (p.FromDate <= fromTime && p.ToDate >= ToTime)
                    Effort = Effort.Add(ToTime - fromTime);
                else if (p.FromDate <= fromTime && p.ToDate <= ToTime)
                    Effort = Effort.Add(p.ToDate - fromTime);
                else if (p.FromDate > fromTime && p.ToDate > ToTime)
                    Effort = Effort.Add(ToTime - p.FromDate);
                else
                    Effort = Effort.Add(p.Duration);

            }
            return Effort;
        }

        #endregion


    }

}
