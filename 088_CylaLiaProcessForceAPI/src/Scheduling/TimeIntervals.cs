/*
 * Keeps a list of time intervals ordered by start and free of overlaps, and answers scheduling
 * questions about them. Intervals come in through Add or AddRange and pass through
 * UpdateAndInsertInterval, which drops, replaces or clips them against the ones already held, then
 * re-sorts. The effort and date queries walk _times in order and rely on that sorting, which the
 * indexer setter and the public field can bypass. TrimIntervals builds a new instance through the
 * same Add path, so its result keeps the same rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.Scheduling.Exceptions;

namespace CylaLia.ProcessForce.API.Scheduling
{
    [Serializable]
    [Log]
    public class TimeIntervals : IEnumerable<ITimeInterval>
    {
        /// <summary>
        /// Holds the intervals that Add keeps sorted by FromDate.
        /// </summary>
        public List<ITimeInterval> _times = new List<ITimeInterval>();

        public IEnumerator<ITimeInterval> GetEnumerator()
        {
            return _times.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _times.GetEnumerator();
        }

        [XmlIgnore]
        public ITimeInterval this[int pos]
        {
            get
            {
                return this._times[pos];
            }
            set
            {
                this._times[pos] = value;
            }
        }

        [XmlIgnore]
        public TimeSpan TotalDuration
        {
            get
            {
                if (_times == null)
                    return TimeSpan.Zero;

                if (_times.Count == 0)
                    return TimeSpan.Zero;

                // Sums the durations in seconds and rebuilds a TimeSpan, so intervals [8:00-10:00]
                // and [13:00-14:30] give 3:30.
                return TimeSpan.FromSeconds(this._times.Sum(p => p.Duration.TotalSeconds));
            }
        }

        public void Add(ITimeInterval interval)
        {
            UpdateAndInsertInterval(interval);
        }

        public void AddRange(IEnumerable<ITimeInterval> collection)
        {
            foreach (var a in collection)
            {
                // Zero-length intervals are dropped here, before they reach the insertion logic.
                if (a.FromDate == a.ToDate)
                    continue;

                // An end whose hour and minute are both zero is pulled back by one millisecond. An
                // end of 00:00 therefore becomes 23:59:59.999 of the day before.
                if (a.ToDate.Hour == 0 && a.ToDate.Minute == 0)
                {
                    var c = a;
                    c.ToDate = a.ToDate.AddMilliseconds(-1);
                    Add(c);
                    continue;
                }

                Add(a);
            }
        }

        private void UpdateAndInsertInterval(ITimeInterval interval)
        {
            // If a held interval already covers the new one, nothing is added.
            if (this._times.Any(a => a.FromDate <= interval.FromDate && a.ToDate >= interval.ToDate))
                return; //skip

            // If the new interval covers one or more held intervals, those are removed and Add
            // runs again. The second pass then clips it against whatever remains.
            if (this._times.Count(p => p.FromDate >= interval.FromDate && p.ToDate <= interval.ToDate) > 0)
            {
                _times.RemoveAll(p => p.FromDate >= interval.FromDate && p.ToDate <= interval.ToDate);
                this.Add(interval);
                return;
            }

            // The clone is clipped instead of the argument, and Reference is set on it explicitly.
            var d = interval.Clone() as ITimeInterval;
            d.Reference = interval.Reference;

            // A held interval that starts before the new one and runs past its start moves the
            // clone's start to the latest such end. With [8:00-10:00] held, adding [9:00-11:00]
            // stores [10:00-11:00].
            var s = this._times.Where(a => a.ToDate > interval.FromDate && a.FromDate < interval.FromDate).ToList();
            if (s.Count > 0)
            {
                d.FromDate = s.Max(a => a.ToDate);
            }

            // A held interval that starts inside the new one and runs past its end pulls the
            // clone's end back to the earliest such start.
            var e = this._times.Where(a => a.FromDate < interval.ToDate && a.ToDate > interval.ToDate).ToList();
            if (e.Count > 0)
            {
                d.ToDate = e.Min(a => a.FromDate);
            }

            // Clipping can leave nothing when the gap between neighbours is closed.
            if (d.FromDate == d.ToDate)
                return;
            d.Validate();
            if (d.Duration > TimeSpan.Zero)
            {
                _times.Add(d);
                // Re-sorting after each insert keeps the ordering that the query methods depend
                // on.
                _times.Sort(timesSorter);
            }
        }

        private int timesSorter(ITimeInterval a, ITimeInterval b)
        {
            return a.FromDate.CompareTo(b.FromDate);
        }

        /// <summary>
        /// Adds whole intervals that end by totime and the part of the one that straddles it. It
        /// stops at the first interval starting after totime, which is correct only because the
        /// list is sorted.
        /// </summary>
        public TimeSpan GetEffortToSpecificDateTime(DateTime totime)
        {
            TimeSpan effort = TimeSpan.Zero;
            foreach (var interval in this._times)
            {
                if (interval.FromDate > totime)
                    return effort;

                if (interval.ToDate > totime)
                {
                    effort = effort.Add(totime - interval.FromDate);
                    return effort;
                }

                effort = effort.Add(interval.Duration);
            }

            return effort;
        }

        /// <summary>
        /// Adds whole intervals starting at or after fromTime plus the tail of one that contains
        /// it. Intervals ending before fromTime add nothing.
        /// </summary>
        public TimeSpan GetEffortFromSpecificDateTime(DateTime fromTime)
        {
            TimeSpan effort = TimeSpan.Zero;
            foreach (var interval in this._times)
            {
                if (interval.FromDate >= fromTime)
                {
                    effort = effort.Add(interval.Duration);
                    continue;
                }

                if (interval.FromDate < fromTime && interval.ToDate > fromTime)
                {
                    effort = effort.Add(interval.ToDate - fromTime);
                    continue;
                }
            }

            return effort;
        }

        /// <summary>
        /// Walks forward from fromTime, using up Effort across intervals. Example with [8:00-12:00]
        /// and [13:00-17:00], fromTime 10:00 and Effort 4h: the first interval gives 2h, and the
        /// second finishes the remaining 2h, returning 15:00.
        /// </summary>
        public DateTime? GetFinish(DateTime fromTime, TimeSpan Effort)
        {
            TimeSpan effort = TimeSpan.Zero;
            TimeSpan effortOnTime = TimeSpan.Zero;
            TimeSpan cuEffort = TimeSpan.Zero;
            DateTime? resultDate = null;
            foreach (var interval in this._times)
            {
                if (interval.ToDate <= fromTime)
                    continue;

                if (interval.FromDate >= fromTime)
                {
                    if (interval.Duration + effort < Effort)
                    {
                        effort = effort.Add(interval.Duration);
                        continue;
                    }

                    cuEffort = Effort - effort;

                    resultDate = interval.FromDate + cuEffort;
                    return resultDate;
                }

                // Here the interval contains fromTime, so only its part after fromTime counts.
                effortOnTime = interval.ToDate - fromTime;

                if ((effortOnTime + effort) < Effort)
                {
                    effort = effort.Add(effortOnTime);
                    continue;
                }

                cuEffort = Effort - effort;

                resultDate = fromTime + cuEffort;
                return resultDate;
            }

            // If Effort is not reached, the result is fromTime rather than null.
            return fromTime;
        }

        /// <summary>
        /// Both bounds must fall on the same calendar day, otherwise the method throws. Each
        /// interval is clipped to [start, finish] into a new TimeIntervals.
        /// </summary>
        public TimeIntervals TrimIntervals(DateTime start, DateTime finish)
        {
            if (start.Date != finish.Date)
                throw new InvaildDatesParametersException("Cannot Trim Intervals for diferent dates");

            var r = new TimeIntervals();
            foreach (var k in this._times.OrderBy(p => p.FromDate))
            {
                var newFrom = DateTime.MinValue;
                var newTo = DateTime.MinValue;
                // Intervals wholly before start or wholly after finish are skipped.
                if (k.FromDate < start && k.ToDate < start)
                    continue;
                if (k.FromDate > finish && k.ToDate > finish)
                    continue;

                if (k.FromDate < start)
                {
                    newFrom = start;
                }
                else
                {
                    newFrom = k.FromDate;
                }

                if (k.ToDate > finish)
                {
                    newTo = finish;
                }
                else
                {
                    newTo = k.ToDate;
                }
                // A clip that leaves zero or negative length is dropped.
                if (newTo - newFrom <= TimeSpan.Zero)
                    continue;

                var s = new TimeInterval(newFrom, newTo, k.Remarks, k.Reference);
                if (s.ToDate.Hour == 0 && s.ToDate.Minute == 0)
                {
                    s.ToDate.AddHours(24).AddMilliseconds(-1);
                }
                r.Add(s);
            }

            return r;
        }

        /// <summary>
        /// Walks intervals that start at or before finish, latest first, counting effort backwards.
        /// With [8:00-12:00] and [13:00-17:00], finish 15:00 and Effort 4h, the later interval
        /// gives 2h. The earlier one then supplies the other 2h, returning 10:00.
        /// </summary>
        public DateTime? GetStart(DateTime finish, TimeSpan Effort)
        {
            TimeSpan effort = TimeSpan.Zero;
            TimeSpan cuEffort = TimeSpan.Zero;

            foreach (var interval in this._times.Where(k => k.FromDate <= finish).OrderByDescending(p => p.FromDate))
            {
                // An interval ending before finish counts in full. Otherwise only its part up to
                // finish counts.
                if (finish > interval.ToDate)
                    cuEffort = interval.Duration;
                else
                    cuEffort = (finish - interval.FromDate);

                if (effort + cuEffort < Effort)
                {
                    effort = effort + cuEffort;
                    continue;
                }

                var fEffort = Effort - effort;
                return finish > interval.ToDate ? (interval.ToDate - fEffort) : (finish - fEffort);
            }

            // If not enough effort lies before finish, finish itself is returned.
            return finish;
        }

        /// <summary>
        /// Sums how much of each interval overlaps [fromTime, ToTime]. Both bounds must be on the
        /// same calendar day, otherwise the method throws.
        /// </summary>
        public TimeSpan GetEffortForSpecificTimes(DateTime fromTime, DateTime ToTime)
        {
            if (fromTime.Date != ToTime.Date)
                throw new InvaildDatesParametersException("Cannot compute Effort for diferent dates");

            TimeSpan effort = TimeSpan.Zero;
            foreach (var interval in this._times)
            {
                if (interval.FromDate < fromTime && interval.ToDate < fromTime)
                    continue;
                if (interval.FromDate > ToTime && interval.ToDate > ToTime)
                    continue;

                // This case means the interval covers the whole window, so the window's length is
                // added.
                if (interval.FromDate <= fromTime && interval.ToDate >= ToTime)
                    effort = effort.Add(ToTime - fromTime);
                else if (interval.FromDate <= fromTime && interval.ToDate <= ToTime)
                    effort = effort.Add(interval.ToDate - fromTime);
                else if (interval.FromDate > fromTime && interval.ToDate > ToTime)
                    effort = effort.Add(ToTime - interval.FromDate);
                else
                    effort = effort.Add(interval.Duration);
            }

            return effort;
        }
    }
}
