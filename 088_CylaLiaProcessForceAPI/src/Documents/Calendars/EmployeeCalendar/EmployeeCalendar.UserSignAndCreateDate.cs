/*
 * Holds three change-notifying values for the employee calendar: the user sign, the transfer flag
 * text and the creation date. Each setter stores only a new value and then notifies its own
 * event's subscribers when RaiseEvents allows.
 */
using CylaLia.ProcessForce.API.Core;

using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    internal partial class EmployeeCalendar : UDOBean, IEmployeeCalendar
    {
        /// <summary>
        /// Subscriptions are kept in a delegate field so the setter can invoke it directly.
        /// </summary>
        public event EventHandler UserSignChanged
        {
            add { userSignChangedHandler += value; }
            remove { userSignChangedHandler -= value; }
        }

        public int UserSign
        {
            get { return _userSign; }
            set
            {
                // Assigning the current value, such as 5 over 5, does nothing and raises no event.
                if (_userSign != value)
                {
                    _userSign = value;

                    // With RaiseEvents false the value still changes, but no one is notified.
                    if (userSignChangedHandler != null && RaiseEvents)
                        userSignChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler TransferedChanged
        {
            add { transferedChangedHandler += value; }
            remove { transferedChangedHandler -= value; }
        }

        public string Transfered
        {
            get { return _transfered; }
            set
            {
                // String comparison is by value, so null and an empty string count as different.
                if (_transfered != value)
                {
                    _transfered = value;

                    if (transferedChangedHandler != null && RaiseEvents)
                        transferedChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CreateDateChanged
        {
            add { createDateChangedHandler += value; }
            remove { createDateChangedHandler -= value; }
        }

        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // DateTime inequality compares ticks and ignores Kind, so a change of time of day
                // alone still fires.
                if (_createDate != value)
                {
                    _createDate = value;

                    if (createDateChangedHandler != null && RaiseEvents)
                        createDateChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
