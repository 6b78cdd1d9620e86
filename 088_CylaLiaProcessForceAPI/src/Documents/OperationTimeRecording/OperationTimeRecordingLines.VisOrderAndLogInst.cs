/*
 * Holds three values for an operation time recording line (visual order, object and LogInst), each
 * in its own backing field with a change event. Each setter writes the field only when the value
 * differs, then invokes that property's handler delegate if one is subscribed and RaiseEvents is
 * true. The events' custom add and remove accessors keep subscribers in the handler fields the
 * setters invoke.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
    {
        public int VisOrder
        {
            get { return _visOrder; }
            set
            {
                // Setting the current value again, for example 3 then 3, changes nothing and
                // raises no event.
                if (_visOrder != value)
                {
                    _visOrder = value;
                    // When RaiseEvents is false the new value is still stored, only the
                    // notification is skipped.
                    if (visOrderChangedHandler != null && RaiseEvents)
                        visOrderChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Subscribers are combined into the same delegate field the VisOrder setter invokes.
        /// </summary>
        public event EventHandler VisOrderChanged
        {
            add { visOrderChangedHandler += value; }
            remove { visOrderChangedHandler -= value; }
        }

        public string Object
        {
            get { return _object; }
            set
            {
                // String != compares text, so an equal string raises nothing, while null to an
                // empty string counts as a change.
                if (_object != value)
                {
                    _object = value;
                    if (objectChangedHandler != null && RaiseEvents)
                        objectChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ObjectChanged
        {
            add { objectChangedHandler += value; }
            remove { objectChangedHandler -= value; }
        }

        public int LogInst
        {
            get { return _logInst; }
            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (logInstChangedHandler != null && RaiseEvents)
                        logInstChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LogInstChanged
        {
            add { logInstChangedHandler += value; }
            remove { logInstChangedHandler -= value; }
        }
    }
}
