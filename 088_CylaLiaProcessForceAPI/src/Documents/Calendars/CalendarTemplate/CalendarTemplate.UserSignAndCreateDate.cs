/*
 * Stores a calendar template's user sign, transfered value and create date, each with its own
 * change event. A setter stores a new value only when it differs from the current one, then
 * notifies subscribers only if RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    internal partial class CalendarTemplate : UDOBean, ICalendarTemplate
    {
        /// <summary>
        /// Subscriptions are kept in a backing delegate that the UserSign setter invokes.
        /// </summary>
        public event EventHandler UserSignChanged
        {
            add { userSignHandlers += value; }
            remove { userSignHandlers -= value; }
        }

        public int UserSign
        {
            get { return _userSign; }
            set
            {
                // An equal assignment is ignored, so setting 5 when the value is already 5 raises
                // no event.
                if (_userSign != value)
                {
                    _userSign = value;
                    if (userSignHandlers != null && RaiseEvents == true)
                        userSignHandlers(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler TransferedChanged
        {
            add { transferedHandlers += value; }
            remove { transferedHandlers -= value; }
        }

        public string Transfered
        {
            get { return _transfered; }
            set
            {
                // String inequality compares contents, so an equal string held in another instance
                // raises no event.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (transferedHandlers != null && RaiseEvents == true)
                        transferedHandlers(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CreateDateChanged
        {
            add { createDateHandlers += value; }
            remove { createDateHandlers -= value; }
        }

        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // DateTime equality compares ticks only, so a value that differs only in Kind
                // counts as unchanged.
                if (_createDate != value)
                {
                    _createDate = value;
                    if (createDateHandlers != null && RaiseEvents == true)
                        createDateHandlers(this, EventArgs.Empty);
                }
            }
        }
    }
}
