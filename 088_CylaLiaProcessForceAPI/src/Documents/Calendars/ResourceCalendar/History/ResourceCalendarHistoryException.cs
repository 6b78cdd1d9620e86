/*
 * Exception derived from ApplicationException, constructed from a message or from a message
 * together with an inner exception.
 */
using System;


namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.History
{
    internal class ResourceCalendarHistoryException : ApplicationException
    {
        public ResourceCalendarHistoryException(string message) : base(message)
        {
        }

        public ResourceCalendarHistoryException(string message, Exception ex) : base(message, ex)
        {
        }

    }
}
