/*
 * Shifts dates by a time span for the MRP engine, leaving the DateTime extremes unchanged.
 */
using System;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    internal class MrpCalendar : ICallendar
    {
        public DateTime AddDays(DateTime date, TimeSpan span)
        {
            // Adding a positive span to MaxValue would throw.
            if (date == DateTime.MaxValue)
                return date;
            else
                return date + span;
        }

        public DateTime SubstractDays(DateTime date, TimeSpan span)
        {
            // Subtracting a positive span from MinValue would throw.
            if (date == DateTime.MinValue)
                return date;
            else
                return date - span;
        }
    }
}
