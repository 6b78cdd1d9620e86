/*
 * Stores three ReasonCode values and tells subscribers, through a separate event for each, when
 * one of them actually changes. Each event keeps its handlers in a private delegate field through
 * custom add and remove accessors, and each setter raises its event only while RaiseEvents is
 * true.
 */
using System;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ReasonCode
{
    internal partial class ReasonCode : Core.UDOBean, IReasonCode
    {
        /// <summary>
        /// rxm, rxn and rxo hold the handlers of DocEntryChanged, CanceledChanged and
        /// ObjectChanged; null means no subscribers.
        /// </summary>
        private EventHandler rxm;
        private EventHandler rxn;
        private EventHandler rxo;
        public event EventHandler DocEntryChanged
        {
            add { rxm += value; }
            remove { rxm -= value; }
        }

        public int DocEntry
        {
            get
            {
                return _docEntry;
            }
            set
            {
                // Setting DocEntry to 5 twice stores it once and raises DocEntryChanged only on
                // the first assignment.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // With RaiseEvents false the new value is still stored; only the notification
                    // is skipped.
                    if (rxm != null && RaiseEvents)
                        rxm(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CanceledChanged
        {
            add { rxn += value; }
            remove { rxn -= value; }
        }

        public string Canceled
        {
            get
            {
                return _canceled;
            }
            set
            {
                if (_canceled != value)
                {
                    _canceled = value;
                    if (rxn != null && RaiseEvents)
                        rxn(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ObjectChanged
        {
            add { rxo += value; }
            remove { rxo -= value; }
        }

        public string Object
        {
            get
            {
                return _object;
            }
            set
            {
                // As with Canceled, strings compare by content here, so assigning an equal string
                // from another instance raises no ObjectChanged.
                if (_object != value)
                {
                    _object = value;
                    if (rxo != null && RaiseEvents)
                        rxo(this, EventArgs.Empty);
                }
            }
        }
    }
}
