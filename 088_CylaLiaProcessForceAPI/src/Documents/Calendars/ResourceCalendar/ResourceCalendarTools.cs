/*
 * Checks whether a from-to pair of times forms an acceptable range: midnight values are treated
 * specially, and the other cases compare the full DateTime values.
 */
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar
{
    class ResourceCalendarTools
    {
        /// <summary>
        /// Validate From-To time range.
        ///  Cases considered as values possible from database
        /// </summary>
        internal static bool ValidateTimeRange(DateTime fromTime, DateTime toTime)
        {
            if (fromTime == new DateTime(1, 1, 1, 0, 0, 0) && toTime == new DateTime(1, 1, 1, 0, 0, 0))
            {
                return true;
            }

            // Only hours and minutes are tested, so both times at midnight pass whatever their
            // dates or seconds.
            if (fromTime.Hour == 0 && fromTime.Minute == 0 && toTime.Minute == 0 && toTime.Hour == 0)
            {
                return true;
            }
            if (fromTime == toTime)
            {
                return false;
            }
            // A midnight end before the start is accepted, e.g. 22:00 to 00:00 on the same date;
            // any other reversed range fails below.
            if (toTime.Hour == 0 && toTime.Minute == 0 && toTime < fromTime) 
            {
                return true;
            }
            if (toTime < fromTime)
            {
                return false;
            }
            return true;
        }
    }
}
