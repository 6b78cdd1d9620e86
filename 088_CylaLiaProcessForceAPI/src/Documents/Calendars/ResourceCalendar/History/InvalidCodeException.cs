/*
 * Exception derived from ApplicationException with two constructors, one taking a message and one
 * also wrapping an inner exception.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.History
{
    internal class InvalidCodeException : ApplicationException
    {
        public InvalidCodeException(string message) : base(message)
        {
        }

        public InvalidCodeException(string message, Exception ex) : base(message, ex)
        {
        }
    }
}
