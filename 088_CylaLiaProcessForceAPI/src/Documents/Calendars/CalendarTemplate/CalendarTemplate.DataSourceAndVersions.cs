/*
 * Holds three string properties of the calendar template, each paired with a change event. A
 * setter stores a different value and then raises its event, but only when handlers are attached
 * and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    internal partial class CalendarTemplate : UDOBean, ICalendarTemplate
    {
        /// <summary>
        /// Subscriptions go into a delegate field that the DataSource setter checks before invoking
        /// it.
        /// </summary>
        public event EventHandler DataSourceChanged { add { dataSourceChangedHandlers += value; } remove { dataSourceChangedHandlers -= value; } }

        /// <summary>
        /// Assigning an equal string, null to null included, skips both the store and the event;
        /// with RaiseEvents false the value still changes silently.
        /// </summary>
        public string DataSource { get => _dataSource; set { if (_dataSource != value) { _dataSource = value; if (dataSourceChangedHandlers != null && RaiseEvents) dataSourceChangedHandlers(this, EventArgs.Empty); } } }

        public event EventHandler U_PFVersionChanged { add { uPFVersionChangedHandlers += value; } remove { uPFVersionChangedHandlers -= value; } }

        /// <summary>
        /// Follows the DataSource pattern, with its own handler field.
        /// </summary>
        public string U_PFVersion { get => _u_PFVersion; set { if (_u_PFVersion != value) { _u_PFVersion = value; if (uPFVersionChangedHandlers != null && RaiseEvents) uPFVersionChangedHandlers(this, EventArgs.Empty); } } }

        public event EventHandler U_PFDBVersionChanged { add { uPFDBVersionChangedHandlers += value; } remove { uPFDBVersionChangedHandlers -= value; } }

        public string U_PFDBVersion { get => _u_PFDBVersion; set { if (_u_PFDBVersion != value) { _u_PFDBVersion = value; if (uPFDBVersionChangedHandlers != null && RaiseEvents) uPFDBVersionChangedHandlers(this, EventArgs.Empty); } } }
    }
}
