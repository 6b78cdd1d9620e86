/*
 * Holds three string values of the adjustment, Handwrtten, Canceled and Object, each paired with a
 * change event. A setter stores only a differing value and then notifies the matching handler, but
 * only while RaiseEvents is true.
 */
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    using System;
    using CylaLia.ProcessForce.API.Core;

    internal partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {
        /// <summary>
        /// Subscribers are combined into handwrttenChangedHandler, the delegate the Handwrtten
        /// setter invokes.
        /// </summary>
        public event EventHandler HandwrttenChanged
        {
            add { handwrttenChangedHandler += value; }
            remove { handwrttenChangedHandler -= value; }
        }

        public string Handwrtten
        {
            get { return _handwrtten; }
            set
            {
                // Strings compare by value, so setting equal text again, or null over null, stores
                // nothing and raises nothing.
                if (_handwrtten != value)
                {
                    _handwrtten = value;
                    // The null check skips the call when nothing subscribed; with RaiseEvents
                    // false the value still changes but listeners are not told.
                    if (handwrttenChangedHandler != null && RaiseEvents)
                    {
                        handwrttenChangedHandler(this, EventArgs.Empty);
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
                if (_object != value)
                {
                    _object = value;
                    // As with the other properties, the handler runs after the new value is
                    // stored, so reading Object inside it returns the new value.
                    if (objectChangedHandler != null && RaiseEvents)
                    {
                        objectChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
