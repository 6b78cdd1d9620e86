/*
 * Exception derived from ApplicationException, offering a constructor for a message and another
 * that also wraps an inner exception.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.History
{
    internal class ResourceCalendarHistoryCreateException : ApplicationException
    {
        public ResourceCalendarHistoryCreateException(string message) : base(message)
        {
        }

        public ResourceCalendarHistoryCreateException(string message, Exception ex) : base(message, ex)
        {
        }

    }
}
