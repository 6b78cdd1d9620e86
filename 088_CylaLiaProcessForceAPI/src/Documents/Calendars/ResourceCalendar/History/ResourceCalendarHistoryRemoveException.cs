/*
 * Exception thrown when a resource's calendar history rows could not be deleted, with or without
 * the underlying cause.
 */
using CylaLia.Core.Translations;
using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.History
{
    class ResourceCalendarHistoryRemoveException : ApplicationException
    {
        public ResourceCalendarHistoryRemoveException(String message) : base(message) { }

        public ResourceCalendarHistoryRemoveException(String message, Exception ex) : base(message, ex) { }
    }
}
