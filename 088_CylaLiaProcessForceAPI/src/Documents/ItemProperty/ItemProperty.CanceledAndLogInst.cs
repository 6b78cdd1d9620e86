/*
 * Holds the Canceled, Object and LogInst values of an item property and reports changes to them
 * through events. Each setter stores a new value, then raises its event only when the value
 * actually differed and RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    internal partial class ItemProperty : UDOBean, IItemProperty
    {
        #region Events

        /// <summary>
        /// Subscriptions go into delegate fields that the setters invoke. Handlers get
        /// EventArgs.Empty, so they must read the property to learn the new value.
        /// </summary>
        public event EventHandler CanceledChanged { add { canceledChangedHandler += value; } remove { canceledChangedHandler -= value; } }
        public event EventHandler ObjectChanged { add { objectChangedHandler += value; } remove { objectChangedHandler -= value; } }
        public event EventHandler LogInstChanged { add { logInstChangedHandler += value; } remove { logInstChangedHandler -= value; } }

        #endregion Events

        #region Properties

        public string Canceled
        {
            get { return _canceled; }
            set
            {
                // String == compares contents, so assigning an equal string, or null over null,
                // raises nothing.
                if (_canceled != value)
                {
                    _canceled = value;
                    // When RaiseEvents is false, the value is still stored but no one is notified.
                    if (canceledChangedHandler != null && RaiseEvents)
                        canceledChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public string Object
        {
            get { return _object; }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (objectChangedHandler != null && RaiseEvents)
                        objectChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public int LogInst
        {
            get { return _logInst; }
            set
            {
                // Unchanged integers are ignored, so assigning the same value twice raises at most
                // once.
                if (_logInst != value)
                {
                    _logInst = value;
                    if (logInstChangedHandler != null && RaiseEvents)
                        logInstChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        #endregion Properties
    }
}
