/*
 * Extends TimeInterval with a numeric Rate and passes every interval argument through to a
 * matching base constructor. Only the three constructors that take a rate set it; all the others
 * leave Rate at the double default of 0.
 */
using System;

namespace CylaLia.ProcessForce.API.Scheduling
{
  public  class TimeIntervalRate:TimeInterval
    {
        

        /// <summary>
        /// Nothing here checks the value, so zero or negative rates are stored unchanged.
        /// </summary>
        public double Rate { get; set; }
        

        public TimeIntervalRate(DateTime fromDate, TimeSpan duratuion,double rate):base(fromDate,duratuion)
        {
            this.Rate = rate;
        }

        public TimeIntervalRate(DateTime fromDate, TimeSpan duratuion, string remarks,double rate) : base(fromDate, duratuion, remarks)
        {
            this.Rate = rate;
        }

        public TimeIntervalRate(DateTime fromDate, DateTime toDate,double rate) : base(fromDate, toDate)
        {
            this.Rate = rate;
        }

        /// <summary>
        /// Uses TimeInterval's parameterless constructor and leaves Rate at 0.
        /// </summary>
        public TimeIntervalRate()
        {
        }

        public TimeIntervalRate(DateTime fromDate, TimeSpan duratuion) : base(fromDate, duratuion)
        {
        }

        public TimeIntervalRate(DateTime fromDate, TimeSpan duratuion, string remarks) : base(fromDate, duratuion, remarks)
        {
        }

        public TimeIntervalRate(DateTime fromDate, TimeSpan duratuion, string remarks, object refrerences) : base(fromDate, duratuion, remarks, refrerences)
        {
        }

        public TimeIntervalRate(DateTime fromDate, DateTime toDate, string remarks) : base(fromDate, toDate, remarks)
        {
        }

        public TimeIntervalRate(DateTime fromDate, DateTime toDate, string remarks, object refrerences) : base(fromDate, toDate, remarks, refrerences)
        {
        }
    }
}
