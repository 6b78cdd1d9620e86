using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    partial class CalendarTemplate
    {
        /// <summary>
        /// Delegates stay null until a handler is added.
        /// </summary>
        private EventHandler createDateHandlers;
        private EventHandler transferedHandlers;
        private EventHandler userSignHandlers;
    }
}
