/*
 * Represents a span between a start and an end DateTime, with free-text remarks and an arbitrary
 * reference object. Each constructor and each date setter stores the dates and then calls
 * Validate. Validate rejects an end earlier than the start, compared at whole-second precision,
 * and recomputes Duration. Duration follows the dates only through Validate, so the parameterless
 * constructor leaves both dates at DateTime.MinValue and Duration at zero.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Scheduling
{
    [Log]
    [Serializable]
    public class TimeInterval : ITimeInterval, IEquatable<ITimeInterval>, ICloneable
    {
        private DateTime _fromDate;
        private DateTime _toDate;

        public TimeInterval() { }

        /// <summary>
        /// The end is fromDate plus the duration, so a duration of minus two seconds puts the end
        /// two seconds before the start and fails validation.
        /// </summary>
        public TimeInterval(DateTime fromDate, TimeSpan duratuion)
        {
            _fromDate = fromDate;
            _toDate = FromDate + duratuion;
            Reference = string.Empty;
            Validate();
        }

        public void Validate()
        {
            try
            {
                // Both ends are truncated to whole seconds before comparing, so a reversal within
                // one second passes. For example, 10:00:00.700 to 10:00:00.200 both truncate to
                // 10:00:00, and Duration becomes minus 0.5 seconds.
                var toDateTrunced = ToDate.AddTicks(-ToDate.Ticks % TimeSpan.TicksPerSecond);

                if (toDateTrunced < FromDate.AddTicks(-FromDate.Ticks % TimeSpan.TicksPerSecond))
                    throw new Exception(string.Format("Bad Dates Exception {0} > {1}", FromDate.ToString("yyyy-MM-dd"),
                        ToDate.ToString("yyyy-MM-dd")));
                Duration = ToDate - FromDate;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public TimeInterval(DateTime fromDate, TimeSpan duratuion, string remarks)
        {
            _fromDate = fromDate;
            _toDate = FromDate + duratuion;
            Remarks = remarks;
            Reference = string.Empty;
            Validate();
        }

        public TimeInterval(DateTime fromDate, TimeSpan duratuion, string remarks, object refrerences)
        {
            _fromDate = fromDate;
            _toDate = FromDate + duratuion;
            Remarks = remarks;
            Reference = refrerences;
            Validate();
        }
        
        public TimeInterval(DateTime fromDate, DateTime toDate)
        {
            _fromDate = fromDate;
            _toDate = toDate;
            Reference = string.Empty;
            Validate();
        }

        public TimeInterval(DateTime fromDate, DateTime toDate, string remarks)
        {
            _fromDate = fromDate;
            _toDate = toDate;
            Remarks = remarks;
            Reference = string.Empty;
            Validate();
        }

        public TimeInterval(DateTime fromDate, DateTime toDate, string remarks, object refrerences)
        {
            _fromDate = fromDate;
            _toDate = toDate;
            Remarks = remarks;
            Reference = refrerences;
            Validate();
        }
        
        public string Remarks { get; set; }

        /// <summary>
        /// Assigns both ends before a single Validate call, so the in-between state is never
        /// checked, as it would be when setting FromDate and then ToDate.
        /// </summary>
        internal void SetDates(DateTime from, DateTime to)
        {
            try
            {
                _fromDate = from;
                _toDate = to;
                Validate();
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public DateTime FromDate
        {
            get { return _fromDate; }
            set
            {
                // The field is written before Validate runs, so a rejected value stays stored when
                // the exception propagates.
                _fromDate = value;
                Validate();
            }
        }

        public DateTime ToDate
        {
            get { return _toDate; }
            set
            {
                _toDate = value;
                Validate();
            }
        }

        public TimeSpan Duration { get; private set; }

        public object Reference { get; set; }

        public override string ToString()
        {
            try
            {
                var ret = $"Form {FromDate} to {ToDate}";
                return ret;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public bool Equals(ITimeInterval other)
        {
            try
            {
                // Only the two dates are compared, and Remarks and Reference are ignored. A null
                // other throws NullReferenceException here.
                return FromDate == other.FromDate && ToDate == other.ToDate;
            }
            catch (Exception e)
            {
                throw;
            }

            
        }

        public object Clone()
        {
            try
            {
                // Goes through the remarks constructor, so the copy gets an empty-string Reference
                // rather than this instance's Reference, and its dates are validated again.
                return new TimeInterval(FromDate, ToDate, Remarks);
            }
            catch (Exception e)
            {
                throw;
            }

        }
    }
}
