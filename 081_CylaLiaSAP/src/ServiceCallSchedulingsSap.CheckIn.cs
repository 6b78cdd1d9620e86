/*
 * Exposes the check-in and check-out fields of a service call scheduling as read/write properties
 * that forward each get and set directly to the wrapped servicecallschedulings object, with no
 * local storage or validation.
 */
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    partial class ServiceCallSchedulingsSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.ServiceCallSchedulings, IDisposable, global::CylaLia.BaseLayer.IBaseSap
    {
        public DateTime CheckInDate { get => servicecallschedulings.CheckInDate; set => servicecallschedulings.CheckInDate = value; }
        /// <summary>
        /// Date and time are separate DateTime properties, and setting one leaves the other
        /// unchanged.
        /// </summary>
        public DateTime CheckInTime { get => servicecallschedulings.CheckInTime; set => servicecallschedulings.CheckInTime = value; }
        public string CheckInLocation { get => servicecallschedulings.CheckInLocation; set => servicecallschedulings.CheckInLocation = value; }
        /// <summary>
        /// Coordinates are strings and pass through without parsing or range checks.
        /// </summary>
        public string CheckInLatitude { get => servicecallschedulings.CheckInLatitude; set => servicecallschedulings.CheckInLatitude = value; }
        public string CheckInLongitude { get => servicecallschedulings.CheckInLongitude; set => servicecallschedulings.CheckInLongitude = value; }
        public DateTime CheckOutDate { get => servicecallschedulings.CheckOutDate; set => servicecallschedulings.CheckOutDate = value; }
    }
}
