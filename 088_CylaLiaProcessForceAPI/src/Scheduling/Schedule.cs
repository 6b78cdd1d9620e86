/*
 * Keeps the list of time intervals already taken on one production resource and searches it for a
 * free window of a given effort, either backward to end by a date or forward to start from a date.
 * The list is filled from two recordsets by LoadAvalibility, from a caller's list, or by
 * AddInterval, and both searches read it. Each interval carries a reference, so a search can
 * ignore the intervals of the operation being placed. A resource flagged as infinite skips the
 * list: nothing is stored for it and windows come only from the working calendar of BaseSchedule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public class Schedule : BaseSchedule
    {
        public CylaLia.ProcessForce.API.Enumerators.ResourceType RscType
        {
            get { return Resource.U_RscType; }

        }

        /// <summary>
        /// Cached infinite flag; null means the resource record has not been read yet.
        /// </summary>
        private bool? _infinite;

        /// <summary>
        /// Occupied intervals, in no set order; each Reference is the source document number or the
        /// caller's value.
        /// </summary>
        protected List<ITimeInterval> assigned_Operations = new List<ITimeInterval>();

        public Schedule(string token, string resourceCode, List<int> ExcludingDocEntryList, DateTime FromDate)
            : base(token, resourceCode)
        {
            // Loads at once, so an instance built this way is ready to search.
            LoadAvalibility(ExcludingDocEntryList, FromDate);
        }

        public Schedule(string resourceCode) : base(resourceCode) { }

        public Schedule(string _Token, List<DateTime> _holidays,
             Dictionary<DayOfWeek, TimeIntervals> _standardWeek,
             Dictionary<DateTime, TimeIntervals> _workexceptions, List<ITimeInterval> _avalibility)
            : base(_Token, _holidays, _standardWeek, _workexceptions)
        {
            // The caller's list object itself becomes the store, so later AddInterval or
            // RemoveIngervalsReferences calls change that same list.
            assigned_Operations = _avalibility;
        }

        #region Properties
        public bool ResourceInfinite
        {
            get
            {
                // Reads U_Infinite for this resource only on first use; only the value "Y" counts
                // as infinite. Setting the property skips the query.
                if (_infinite == null)
                {
                    _infinite = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_ORSC", "U_Infinite", "U_RscCode", ResourceCode).Equals("Y");
                }
                return _infinite.Value;
            }
            set { _infinite = value; }
        }

        #endregion


        public List<ITimeInterval> GetAssignedOperations()
        {
            if (!ResourceInfinite)
            {
                // Returns a new list sorted by start, so sorting or editing it leaves the stored
                // intervals untouched.
                return assigned_Operations.OrderBy(p => p.FromDate).ToList();
            }
            return new List<ITimeInterval>();
        }

        internal void RemoveIngervalsReferences(string Reference)
        {
            // Drops every interval whose Reference equals the given one, for example all intervals
            // of one document before it is placed again.
            assigned_Operations.RemoveAll(p => p.Reference.Equals(Reference));
        }

        /// <summary>
        /// Backward search: returns a window of Effort that ends no later than fromDate, or null
        /// when the calendar cannot fit the effort. It recurses past each blocking interval, moving
        /// the bound earlier each time, until the gap before the bound is large enough or no
        /// interval is left before it.
        /// </summary>
        public virtual TimeInterval GetFreeTimeToDate(DateTime fromDate, TimeSpan Effort, String references = "")
        {
            try
            {
                // A bound at exactly midnight moves back one tick, so it counts as the end of the
                // day before.
                if (fromDate != DateTime.MinValue && fromDate.Date == fromDate)
                {
                    fromDate = fromDate.AddTicks(-1);
                }
                if (ResourceInfinite)
                {
                    // Infinite resource: the window ends at the last working time before the bound
                    // and starts Effort of working time earlier.
                    var endDate = GetPreviousWorkingTime(fromDate);
                    var stratDate = GetStart(endDate, Effort);
                    if (!stratDate.HasValue)
                    {
                        return null;
                    }
                    return new TimeInterval(stratDate.Value, endDate);
                }
                IEnumerable<ITimeInterval> avalibility;
                if (!String.IsNullOrEmpty(references))
                {
                    // Intervals carrying the given reference are ignored, so an operation being
                    // moved does not block its own new place.
                    avalibility = assigned_Operations.Where(p => !object.Equals(p.Reference, references));
                }
                else
                {
                    avalibility = assigned_Operations;
                }

                ITimeInterval cycle = avalibility.
                        Where(p => p.FromDate <= fromDate && p.ToDate >= fromDate).
                    OrderBy(k => k.FromDate).FirstOrDefault();
                if (cycle != null)
                {
                    // When the bound falls inside a taken interval, it moves to that interval's
                    // start; with several covering intervals, the one starting earliest wins.
                    fromDate = cycle.FromDate;
                }

                // The nearest taken interval that ends at or before the bound limits the free gap;
                // zero-length intervals never limit it.
                ITimeInterval endDateCycle = avalibility.Where(p => p.ToDate <= fromDate && p.Duration > TimeSpan.Zero)
                    .OrderByDescending(k => k.ToDate).FirstOrDefault();
                if (endDateCycle == null)
                {
                    var enddate = GetPreviousWorkingTime(fromDate);
                    var stratdate = GetStart(enddate, Effort);
                    if (!stratdate.HasValue)
                    {
                        return null;
                    }
                    return new TimeInterval(stratdate.Value, enddate);
                }
                // Example: taken 08:00–10:00 and 11:00–12:00, bound 11:30, Effort one hour. The
                // bound moves to 11:00, the limiting interval ends at 10:00, and if the effort
                // available from 10:00 to 11:00 is at least one hour the window ends at the
                // working time before 11:00.
                if (GetAvailbleEffort(endDateCycle.ToDate, fromDate) >= Effort)
                {
                    var enddate = GetPreviousWorkingTime(fromDate);
                    var stratdate = GetStart(enddate, Effort);
                    if (!stratdate.HasValue)
                    {
                        return null;
                    }
                    return new TimeInterval(stratdate.Value, enddate);
                }
                else
                {
                    if (endDateCycle.Duration == TimeSpan.Zero && endDateCycle.FromDate != DateTime.MinValue)
                    {
                        return GetFreeTimeToDate(endDateCycle.FromDate.AddSeconds(-1), Effort, references);
                    }

                    // Gap too short: search again with the limiting interval's start as the new
                    // bound.
                    return GetFreeTimeToDate(endDateCycle.FromDate, Effort, references);
                }
            }
            catch (Exception e)
            {
                // Wraps any failure and adds the resource code to the message, keeping the first
                // exception as the inner one.
                throw new Exception(String.Format("{0} - Rsc:{1}", e.Message, Resource.U_RscCode), e);
            }
        }

        /// <summary>
        /// Forward search: returns a window of Effort that starts no earlier than date, or null
        /// when the calendar cannot fit the effort. It recurses past each blocking interval until a
        /// gap is large enough or no later interval is left.
        /// </summary>
        public virtual TimeInterval GetFreeTimeFromDate(DateTime date, TimeSpan Effort, String references = "")
        {
            try
            {
                if (ResourceInfinite)
                {
                    var startDate = GetNextWorkingTime(date);
                    var endDate = GetFinish(startDate, Effort);
                    if (!endDate.HasValue)
                    {
                        return null;
                    }
                    return new TimeInterval(startDate, endDate.Value);
                }
                IEnumerable<ITimeInterval> avalibility;
                if (!String.IsNullOrEmpty(references))
                {
                    avalibility = assigned_Operations.Where(p => !object.Equals(p.Reference, references));
                }
                else
                {
                    avalibility = assigned_Operations;
                }

                ITimeInterval cycle = avalibility.
                    Where(p => p.FromDate <= date && p.ToDate >= date).
                    OrderByDescending(k => k.ToDate).FirstOrDefault();
                if (cycle != null)
                {
                    // When the date falls inside taken intervals, it moves to the latest end among
                    // those covering it.
                    date = cycle.ToDate;
                }

                // The earliest taken interval that starts at or after the date limits the gap
                // ahead; zero-length intervals never limit it.
                ITimeInterval startDateCycle = avalibility.Where(p => p.FromDate >= date && p.Duration > TimeSpan.Zero)
                    .OrderBy(k => k.FromDate).FirstOrDefault();
                if (startDateCycle == null)
                {
                    var startdate = GetNextWorkingTime(date);
                    // Nothing taken ahead, so the end is worked out with GetFinish from the date
                    // itself.
                    var enddate = GetFinish(date, Effort);
                    if (!enddate.HasValue)
                    {
                        return null;
                    }
                    return new TimeInterval(startdate, enddate.Value);
                }
                // Example: taken 09:00–10:00 and 10:30–12:00, date 09:30, Effort one hour. The
                // date moves to 10:00, and the gap up to 10:30 is too short, so the search starts
                // again from 12:00.
                if (GetAvailbleEffort(date, startDateCycle.FromDate) >= Effort)
                {
                    var startDate = GetNextWorkingTime(date);
                    var endDate = GetFinish(startDate, Effort);
                    if (!endDate.HasValue)
                    {
                        return null;
                    }
                    return new TimeInterval(startDate, endDate.Value);
                }
                else
                {
                    if (startDateCycle.Duration == TimeSpan.Zero)
                    {
                        return GetFreeTimeFromDate(startDateCycle.ToDate.AddSeconds(1), Effort, references);
                    }
                    // The next search starts where the limiting interval ends.
                    return GetFreeTimeFromDate(startDateCycle.ToDate, Effort, references);
                }
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("{0} - Rsc:{1}", e.Message, Resource.U_RscCode), e);
            }
        }

        public void AddInterval(TimeInterval interval)
        {
            // Validation runs even for an infinite resource, though nothing is stored for one.
            interval.Validate();
            if (!ResourceInfinite)
            {
                assigned_Operations.Add(interval);
            }
        }

        /// <summary>
        /// Loads the intervals occupied on the resource by documents such as production orders and outsourcing orders.
        /// </summary>
        /// <param name="excludingDocentrys">Document entries to leave out</param>
        /// <param name="From_Date">start time of the load</param>
        public virtual void LoadAvalibility(List<int> excludingDocentrys, DateTime From_Date)
        {
            // Clears first, so each call replaces the loaded intervals instead of adding to them.
            assigned_Operations.Clear();
            // Labour resources get no loaded intervals, so both searches see them as free apart
            // from any intervals added later.
            if (Resource.U_RscType != ResourceType.Labour)
            {
                #region Production Lines

                // First source: rows for this resource from From_Date on, leaving out the given
                // document entries; each interval spans setup start to run end.
                using (CTRecordset resultsSet = Query.SchedulingQueries.GetLoadAvalibliForResource(Token, ResourceCode, From_Date, excludingDocentrys))
                {
                    for (int i = 0; i < resultsSet.RecordCount; i++)
                    {

                        TimeInterval time = new TimeInterval(
                            SqlCommandTool.GetDateTime(resultsSet.Fields.Item("U_SetupStartDate").Value, resultsSet.Fields.Item("U_SetupStartTime").Value),
                            SqlCommandTool.GetDateTime(resultsSet.Fields.Item("U_RunEndDate").Value, resultsSet.Fields.Item("U_RunEndTime").Value),
                            resultsSet.Fields.Item("DocNum").Value.ToString()
                            );
                        // Only intervals of positive length are validated.
                        if (time.Duration > TimeSpan.Zero)
                        {
                            time.Validate();
                        }
                        // Zero-length rows are skipped; MoveNext must still run before continue,
                        // or the next pass would read the same row again.
                        if (time.FromDate == time.ToDate)
                        {
                            resultsSet.MoveNext();
                            continue;
                        }
                        assigned_Operations.Add(time);
                        resultsSet.MoveNext();
                    }
                }
                #endregion

                #region Outsourcing

                // Second source: rows for this resource found by resource code alone, with no date
                // or exclusion filter; each interval spans the scheduled start to the scheduled
                // end.
                using (CTRecordset resultsSet = Query.SchedulingQueries.GetLoadAvalibliForResourceFromMO(Token, ResourceCode))
                {
                    for (int i = 0; i < resultsSet.RecordCount; i++)
                    {

                        TimeInterval time = new TimeInterval(
                            SqlCommandTool.GetDateTime(resultsSet.Fields.Item("U_SchStartDate").Value, resultsSet.Fields.Item("U_SchStartTime").Value),
                            SqlCommandTool.GetDateTime(resultsSet.Fields.Item("U_SchEndDate").Value, resultsSet.Fields.Item("U_SchEndTime").Value),
                            resultsSet.Fields.Item("DocNum").Value.ToString()
                            );
                        if (time.Duration > TimeSpan.Zero)
                        {
                            time.Validate();
                        }
                        if (time.FromDate == time.ToDate)
                        {
                            resultsSet.MoveNext();
                            continue;
                        }
                        // Intervals from both sources go into the same list with the document
                        // number as reference, so a later search with that number ignores them.
                        assigned_Operations.Add(time);
                        resultsSet.MoveNext();
                    }
                }
                #endregion


            }
        }


    }
}
