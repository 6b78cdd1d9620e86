using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Scheduling
{
    /// <summary>
    /// Holds a time span that the constructors confine to one calendar day, with free-text remarks
    /// and an arbitrary reference object; equality depends only on the two endpoints.
    /// </summary>
    [Log]
    [Serializable]
    public class ScheduleInterval : ITimeInterval, IEquatable<ITimeInterval>, ICloneable
    {
        /// <summary>
        /// Leaves FromDate and ToDate at DateTime.MinValue and Reference at null, so the same-day
        /// check is skipped until the properties are set.
        /// </summary>
        public ScheduleInterval()
        {
        }

        public ScheduleInterval(DateTime fromDate, TimeSpan duratuion)
        {
            // The end must fall on the start's calendar day: 22:00 plus 3 hours gives 01:00 the
            // next day and throws. A negative duration that stays within the day passes here and
            // yields ToDate before FromDate.
            if ((fromDate + duratuion).Date != fromDate.Date)
                throw new DateOutOfRangeException("Wrong Date Interval");
            this.FromDate = fromDate;
            this.ToDate = this.FromDate + duratuion;
            this.Reference = string.Empty;
        }
        public void Validate()
        {
            // The setters and the same-day constructor checks never order the endpoints, so this
            // is where ToDate earlier than FromDate is caught.
            if (ToDate < FromDate) throw new Exception("Bad Interval Dates");
        }

        public ScheduleInterval(DateTime fromDate, TimeSpan duratuion, string remarks)
        {
            if ((fromDate + duratuion).Date != fromDate.Date)
                throw new DateOutOfRangeException("Wrong Date Interval");
            this.FromDate = fromDate;
            this.ToDate = this.FromDate + duratuion;
            this.Remarks = remarks;
            this.Reference = string.Empty;
        }

        public ScheduleInterval(DateTime fromDate, TimeSpan duratuion, string remarks, object refrerences)
        {
            if ((fromDate + duratuion).Date != fromDate.Date)
                throw new DateOutOfRangeException("Wrong Date Interval");
            this.FromDate = fromDate;
            this.ToDate = this.FromDate + duratuion;
            this.Remarks = remarks;
            this.Reference = refrerences;
        }

        public ScheduleInterval(DateTime fromDate, DateTime toDate)
        {
            // Only the calendar dates are compared, so 18:00 to 09:00 on the same day is accepted.
            if (fromDate.Date != toDate.Date)
                throw new DateOutOfRangeException("Wrong Date Interval");
            this.FromDate = fromDate;
            this.ToDate = toDate;
            this.Reference = string.Empty;
        }

        public ScheduleInterval(DateTime fromDate, DateTime toDate, string remarks)
        {
            if (fromDate.Date != toDate.Date)
                throw new DateOutOfRangeException("Wrong Date Interval");
            this.FromDate = fromDate;
            this.ToDate = toDate;
            this.Remarks = remarks;
            this.Reference = string.Empty;
        }

        public ScheduleInterval(DateTime fromDate, DateTime toDate, string remarks, object refrerences)
        {
            if (fromDate.Date != toDate.Date)
                throw new DateOutOfRangeException("Wrong Date Interval");
            this.FromDate = fromDate;
            this.ToDate = toDate;
            this.Remarks = remarks;
            this.Reference = refrerences;
        }


        public string Remarks { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public TimeSpan Duration
        {
            // Negative when ToDate precedes FromDate.
            get { return this.ToDate - this.FromDate; }
        }

        public object Reference { get; set; }


        public override string ToString()
        {
            var retVal = string.Format("Form {0} to {1}", FromDate, ToDate);
            return retVal;
        }

        public bool Equals(ITimeInterval other)
        {
            if (other == null)
                return false;
            // Remarks and Reference are ignored, so intervals with equal endpoints compare equal
            // whatever they carry.
            if (FromDate == other.FromDate)
            {
                return ToDate == other.ToDate;
            }
            else
            {
                return false;
            }
        }

        public object Clone()
        {
            // Reference is not carried over and becomes string.Empty. The same-day check runs
            // again, so endpoints later set to different days make this throw.
            return new ScheduleInterval(FromDate, ToDate, Remarks);
        }
    }
}
