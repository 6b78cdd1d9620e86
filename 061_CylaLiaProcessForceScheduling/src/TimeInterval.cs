/*
 * Represents a span between a start and an end date, optionally tagged with remarks and a related
 * task, and checks that the end does not come before the start. Constructors take either an end
 * date or a duration and run Validate, which throws when ToDate is earlier than FromDate.
 * Equality, cloning and overlap tests work only on the two dates.
 */
using System;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.Scheduling
{
    class TimeInterval:ITimeInterval, IEquatable<ITimeInterval>, ICloneable
    {
        private DateTime _fromDate;

        private DateTime _toDate;


        
        /// <summary>
        /// Leaves both dates at DateTime.MinValue, a zero-length interval, without calling
        /// Validate.
        /// </summary>
        public TimeInterval() { }
        public TimeInterval(DateTime fromDate, TimeSpan duratuion)
        {
            _fromDate = fromDate;
            // The end is derived as start plus duration, so a negative duration makes Validate
            // throw.
            _toDate = FromDate + duratuion;
            Reference = null;
            Validate();
        }

        public void Validate()
        {
            if (ToDate < FromDate)
            {
               throw new Exception("Bad Dates Exception");
            }
        }

        public TimeInterval(DateTime fromDate, TimeSpan duratuion,string remarks)
         {
             _fromDate = fromDate;
             _toDate = FromDate + duratuion;
             Remarks = remarks;
             Reference = null;
             Validate();
         }
 



        public TimeInterval(DateTime fromDate, TimeSpan duratuion, string remarks, IBaseTask refrerences)
        {
            _fromDate = fromDate;
            _toDate = FromDate + duratuion;
            Remarks = remarks;
            Reference = refrerences;
            Validate();
        }

        /// <summary>
        /// Passing false skips Validate, so ToDate may precede FromDate and Duration becomes
        /// negative.
        /// </summary>
        public TimeInterval(DateTime fromDate, DateTime toDate , bool validate = true)
        {
            _fromDate = fromDate;
            _toDate = toDate;
            Reference = null;
            if (validate)
            {
                Validate();
            }
        }

        public TimeInterval(DateTime fromDate, DateTime toDate, string remarks)
        {
            _fromDate = fromDate;
            _toDate = toDate;
            Remarks = remarks;
            Reference = null;
            Validate();
        }



        public TimeInterval(DateTime fromDate, DateTime toDate, string remarks, IBaseTask refrerences)
        {
            _fromDate = fromDate;
            _toDate = toDate;
            Remarks = remarks;
            Reference = refrerences;
            Validate();
        }

        public IBaseTask Reference { get; set; }
        public string Remarks { get; set; }

        public DateTime FromDate
        {
            get { return _fromDate; }
            // The field is written before Validate runs, so a throwing set still keeps the new
            // value; to move an interval later, set ToDate first.
            set { _fromDate = value; Validate(); }
        }

        public DateTime ToDate
        {
            get { return _toDate; }
            set { _toDate = value; Validate(); }
        }

        public TimeSpan Duration
        {
            get { return ToDate - FromDate; }
        }

        public bool Equals(ITimeInterval other)
        {
            // Remarks and Reference are ignored; two intervals are equal when both dates match.
            return FromDate == other.FromDate && ToDate == other.ToDate;
        }

        public override string ToString()
        {
           return string.Format("Form {0} to {1}", FromDate , ToDate);
        }
        public object Clone()
        {
            // Only dates and remarks are copied; the clone's Reference is null.
            return new TimeInterval(FromDate, ToDate, Remarks);
        }

        public bool IsOverlapped(ITimeInterval timeInterval)
        {
            // Equal starts or equal ends count as overlap, even for zero-length intervals.
            if (FromDate == timeInterval.FromDate || ToDate == timeInterval.ToDate)
                return true;

            // Strict comparisons mean touching intervals do not overlap: 9–10 and 10–11 fail both
            // tests and return false.
            if ( (FromDate > timeInterval.FromDate && FromDate < timeInterval.ToDate) || (timeInterval.FromDate > FromDate && timeInterval.FromDate < ToDate) )
                return  true;


            else return false;
        }



    }
}
