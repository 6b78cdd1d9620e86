/*
 * Holds three properties, a user sign, a transfer marker string and a creation date, each paired
 * with its own change event. Every setter stores a new value only when it differs from the current
 * one, then notifies subscribers if any are attached and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI;
namespace CylaLia.ProcessForce.API.Documents.OperationInOutProperty
{
    internal partial class OperationInOutProperty : UDOBean, IOperationInOutProperty
    {
        /// <summary>
        /// Custom accessors merge subscribers into one multicast delegate field that the setter
        /// invokes directly.
        /// </summary>
        public event EventHandler UserSignChanged
        {
            add { this.userSignHandlers += value; }
            remove { this.userSignHandlers -= value; }
        }
        public int UserSign
        {
            get { return _userSign; }
            set
            {
                // Assigning the value already held, such as 5 over 5, changes nothing and raises
                // no event.
                if (this._userSign != value)
                {
                    this._userSign = value;
                    // With RaiseEvents false the value still updates, but subscribers are not
                    // told.
                    if (this.userSignHandlers != null && this.RaiseEvents)
                        this.userSignHandlers(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler TransferedChanged
        {
            add { this.transferedHandlers += value; }
            remove { this.transferedHandlers -= value; }
        }
        public string Transfered
        {
            get { return _transfered; }
            set
            {
                // String comparison is by content, so null to an empty string counts as a change.
                if (this._transfered != value)
                {
                    this._transfered = value;
                    if (this.transferedHandlers != null && this.RaiseEvents)
                        this.transferedHandlers(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler CreateDateChanged
        {
            add { this.createDateHandlers += value; }
            remove { this.createDateHandlers -= value; }
        }
        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // DateTime equality compares ticks, so the same day at another time raises the
                // event.
                if (this._createDate != value)
                {
                    this._createDate = value;
                    if (this.createDateHandlers != null && this.RaiseEvents)
                        this.createDateHandlers(this, EventArgs.Empty);
                }
            }
        }
    }
}
