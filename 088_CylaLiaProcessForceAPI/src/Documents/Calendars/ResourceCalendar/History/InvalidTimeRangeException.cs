/*
 * Exception derived from ApplicationException, built either from a message alone or from a message
 * plus an inner exception.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.History
{
    internal class InvalidTimeRangeException : ApplicationException
    {
        public InvalidTimeRangeException(string message) : base(message)
        {
        }

        public InvalidTimeRangeException(string message, Exception ex) : base(message, ex)
        {
        }
    }
}
