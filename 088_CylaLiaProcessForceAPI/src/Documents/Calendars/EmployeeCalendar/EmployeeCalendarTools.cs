/*
 * Checks whether a from/to time pair forms a valid range, treating the default DateTime (year 1,
 * midnight) as an unset value.
 */
using CylaLia.Core.DI.Database;
using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    internal class EmployeeCalendarTools
    {
        internal static bool ValidateTimeRange(DateTime fromTime, DateTime toTime)
        {
            try
            {
                // Both ends unset counts as valid, so an empty range passes.
                if ((fromTime == new DateTime(1, 1, 1, 0, 0, 0)) && (toTime == new DateTime(1, 1, 1, 0, 0, 0)))
                {
                    return true;
                }
                else if (fromTime == toTime)
                {
                    return false;
                }
                else if ((toTime == new DateTime(1, 1, 1, 0, 0, 0)) && toTime < fromTime)
                {
                    return true;
                }
                else if (toTime < fromTime)
                {
                    return false;
                }
                else
                {

                    return true;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
