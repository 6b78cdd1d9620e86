using System;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Scheduling
{
    /// <summary>
    /// The company's working calendar: the weekend days and holidays of SAP's holiday table, read
    /// once when the calendar is made.
    /// </summary>
    internal class SapCalendar
    {
        private readonly HolidaysInfo _holidays;

        public SapCalendar(string token)
        {
            _holidays = HolidaysInfo.GenerateHolidayInfo(token);
        }

        /// <summary>
        /// The calendar span that holds span of working time counted from date: forward when
        /// addPeriod is true, backward otherwise. Weekend days and holidays on the way lengthen it.
        /// </summary>
        public TimeSpan CorrectTimeSpanWithHolidayCallendar(DateTime date, TimeSpan span, bool addPeriod)
        {
            if (addPeriod)
                return _holidays.Add(date, span) - date;
            return date - _holidays.Substract(date, span);
        }
    }
}
