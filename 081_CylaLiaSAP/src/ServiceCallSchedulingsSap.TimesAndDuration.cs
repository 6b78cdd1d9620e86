/*
 * Exposes the start, end and duration values of a service call scheduling by forwarding every get
 * and set straight to the servicecallschedulings object, so reads and writes reach that object
 * directly, with no caching, conversion or checks in between. Dates and times are kept as separate
 * DateTime properties.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ServiceCallSchedulingsSap :
        CylaLia.SAP.BaseCom.BaseCOMBridge,
        CylaLia.BaseLayer.DI.ServiceCallSchedulings
    {
        public System.DateTime StartDate
        {
            get
            {
                return servicecallschedulings.StartDate;
            }
            set
            {
                servicecallschedulings.StartDate = value;
            }
        }
        /// <summary>
        /// StartTime is a full DateTime apart from StartDate, and the code never merges the two, so
        /// callers set each one themselves.
        /// </summary>
        public System.DateTime StartTime
        {
            get
            {
                return servicecallschedulings.StartTime;
            }
            set
            {
                servicecallschedulings.StartTime = value;
            }
        }
        public System.DateTime EndDate
        {
            get
            {
                return servicecallschedulings.EndDate;
            }
            set
            {
                servicecallschedulings.EndDate = value;
            }
        }
        public System.DateTime EndTime
        {
            get
            {
                return servicecallschedulings.EndTime;
            }
            set
            {
                servicecallschedulings.EndTime = value;
            }
        }
        /// <summary>
        /// Duration and ActualDuration are plain doubles passed through unchanged, and nothing here
        /// ties them to the start and end values.
        /// </summary>
        public double Duration
        {
            get
            {
                return servicecallschedulings.Duration;
            }
            set
            {
                servicecallschedulings.Duration = value;
            }
        }
        public double ActualDuration
        {
            get
            {
                return servicecallschedulings.ActualDuration;
            }
            set
            {
                servicecallschedulings.ActualDuration = value;
            }
        }
    }

}
