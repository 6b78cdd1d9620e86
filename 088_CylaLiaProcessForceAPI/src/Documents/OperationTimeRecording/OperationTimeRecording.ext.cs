/*
 * Adds three string properties to the operation time recording bean, each paired with a change
 * event whose subscribers live in a private delegate field. A setter stores a new value only when
 * it differs from the current one under string equality. It then calls that property's handlers
 * only if some are attached and the inherited RaiseEvents flag is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
    {
        /// <summary>
        /// Backing delegates for the custom event accessors. Each is null until a handler is added,
        /// and null again once the last one is removed.
        /// </summary>
        private EventHandler canceledChangedHandler;
        private EventHandler handwrittenChangedHandler;
        private EventHandler objectChangedHandler;
        public event EventHandler HandwrttenChanged
        {
            add { handwrittenChangedHandler += value; }
            remove { handwrittenChangedHandler -= value; }
        }

        public string Handwrtten
        {
            get { return _handwrtten; }
            set
            {
                // Equal values, including null to null, return without touching the field or
                // raising the event.
                if (_handwrtten != value)
                {
                    _handwrtten = value;
                    // The field is updated even when RaiseEvents is false. Only the notification
                    // is skipped, so no listener hears of that change.
                    if (handwrittenChangedHandler != null && RaiseEvents)
                    {
                        handwrittenChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler CanceledChanged
        {
            add { canceledChangedHandler += value; }
            remove { canceledChangedHandler -= value; }
        }

        public string Canceled
        {
            get { return _canceled; }
            set
            {
                // Canceled follows the same rule, with its own handler list.
                if (_canceled != value)
                {
                    _canceled = value;
                    if (canceledChangedHandler != null && RaiseEvents)
                    {
                        canceledChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler ObjectChanged
        {
            add { objectChangedHandler += value; }
            remove { objectChangedHandler -= value; }
        }

        public string Object
        {
            get { return _object; }
            set
            {
                // For example, setting Object from "A" to "A" does nothing, while setting it from
                // "A" to "B" stores "B" and raises ObjectChanged once.
                if (_object != value)
                {
                    _object = value;
                    if (objectChangedHandler != null && RaiseEvents)
                    {
                        objectChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
