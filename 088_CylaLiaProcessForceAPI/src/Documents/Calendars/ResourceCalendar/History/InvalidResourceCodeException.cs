/*
 * Exception derived from ApplicationException; the date configuration constructor throws it when
 * the resource code it receives is null or empty.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.History
{
    internal class InvalidResourceCodeException : ApplicationException
    {
        public InvalidResourceCodeException(string message) : base(message)
        {
        }

        public InvalidResourceCodeException(string message, Exception ex) : base(message, ex)
        {
        }
    }
}
