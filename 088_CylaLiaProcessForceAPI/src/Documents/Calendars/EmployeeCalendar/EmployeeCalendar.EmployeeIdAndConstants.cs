/*
 * Adds an integer employee id to the calendar bean, with a change notification, and defines two
 * nested value holders for working-hour rows and dated exceptions. A separate class keeps three
 * string keys named for working hours, their exceptions and holidays.
 */
using CylaLia.Core.DI.Database;
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    internal partial class EmployeeCalendar : UDOBean, IEmployeeCalendar
    {
        /// <summary>
        /// Subscriptions are stored in the employeeIdChangedHandler delegate field, which the
        /// U_EmployeeId setter invokes.
        /// </summary>
        public event EventHandler U_EmployeeIdChanged
        {
            add { employeeIdChangedHandler += value; }
            remove { employeeIdChangedHandler -= value; }
        }
        public int U_EmployeeId
        {
            get { return _u_EmployeeId; }
            set
            {
                // Assigning the current value again is ignored, so setting 5 when the id is
                // already 5 fires nothing.
                if (_u_EmployeeId != value)
                {
                    _u_EmployeeId = value;
                    // The new value is always stored, but the event fires only when a handler is
                    // attached and RaiseEvents is true.
                    if (employeeIdChangedHandler != null && RaiseEvents)
                    {
                        employeeIdChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        internal class WorkingHour
        {
            public DateTime FromTime { get; set; }
            public DateTime ToTime { get; set; }
            public string Day { get; set; }

            public WorkingHour()
            {
                // Both times default to DateTime.MinValue, and the day defaults to an empty
                // string.
                FromTime = new DateTime();
                ToTime = new DateTime();
                Day = "";
            }
            public WorkingHour(DateTime fromTime, DateTime toTime, string day)
            {
                FromTime = fromTime;
                ToTime = toTime;
                Day = day;
            }
        }
        internal class WorkingHourException
        {
            public DateTime FromTime { get; set; }
            public DateTime ToTime { get; set; }
            /// <summary>
            /// Unlike WorkingHour, the day here is a DateTime, so it names a specific date rather
            /// than a day label.
            /// </summary>
            public DateTime Day { get; set; }
            public WorkingHourException()
            {
                FromTime = new DateTime();
                ToTime = new DateTime();
                Day = new DateTime();
            }
            public WorkingHourException(DateTime fromTime, DateTime toTime, DateTime day)
            {
                FromTime = fromTime;
                ToTime = toTime;
                Day = day;
            }
        }
    }



    internal class EmployeeCalendarConstants
    {
        public const string WorkingHours = "WrkHrsMtx";
        public const string WorkingHoursExceptions = "WrkHExMtx";
        public const string Holidays = "HolidsMtx";
    }
}
