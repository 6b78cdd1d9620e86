/*
 * Holds three record values, a user number, a transfer text and a creation date, each with its own
 * change event. Each setter ignores an unchanged value, stores a new one, then notifies
 * subscribers only when some are attached and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    internal partial class ItemProperty : UDOBean, IItemProperty
    {
        public event EventHandler UserSignChanged
        {
            // The custom accessors keep subscribers in a delegate field that the UserSign setter
            // invokes directly.
            add { userSignHandlers += value; }
            remove { userSignHandlers -= value; }
        }

        public int UserSign
        {
            get { return _userSign; }
            set
            {
                if (_userSign != value)
                {
                    // The field is written before the event fires, so handlers that read UserSign
                    // see the new value.
                    _userSign = value;
                    if (userSignHandlers != null && RaiseEvents)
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
                // String inequality compares contents, so assigning an equal but separate string
                // raises nothing.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (transferedHandlers != null && RaiseEvents)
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
                // DateTime inequality compares ticks only, so a value differing just in Kind
                // counts as unchanged.
                if (_createDate != value)
                {
                    _createDate = value;
                    if (createDateHandlers != null && RaiseEvents)
                        createDateHandlers(this, EventArgs.Empty);
                }
            }
        }

    }
}
