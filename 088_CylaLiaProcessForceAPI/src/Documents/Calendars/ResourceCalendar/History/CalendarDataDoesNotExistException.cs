/*
 * Exception derived from ApplicationException, with a message-only and a message-plus-inner
 * constructor; thrown when no calendar document is found for a resource code.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.History
{
    internal class CalendarDataDoesNotExistException : ApplicationException
    {
        public CalendarDataDoesNotExistException(string message) : base(message)
        {
        }

        public CalendarDataDoesNotExistException(string message, Exception ex) : base(message, ex)
        {
        }

    }
}
