/*
 * Decides whether a from/to time pair forms an acceptable range, allowing an end at exactly
 * midnight to fall before the start.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    [Log]
    class CalendarTemplateTools
    {
        internal static bool ValidateTimeRange(DateTime fromTime, DateTime toTime)
        {
            // When both are at midnight, this returns true, even if they are equal.
            if (fromTime.Date == fromTime && toTime.Date == toTime) return true;

            if (fromTime == toTime) return false;

            // For example, 22:00 to 00:00 on the same day returns true here.
            if (toTime.Date == toTime && toTime < fromTime) return true;

            if (toTime < fromTime) return false;

            return true;
        }
    }
}
