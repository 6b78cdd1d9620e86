/*
 * Holds three values of an operation document, DocEntry, Canceled and Object, each with its own
 * change event. Each setter stores a new value and then notifies subscribers only if the value
 * really changed and RaiseEvents is true.
 */
using CylaLia.Core.DI.Attributes;
using System;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    using Core;


    internal partial class Operation : UDOBean, IOperation
    {
        /// <summary>
        /// The add and remove accessors combine and remove delegates on a stored handler field.
        /// </summary>
        public event EventHandler DocEntryChanged
        {
            add { docEntryChangedHandler += value; }
            remove { docEntryChangedHandler -= value; }
        }

        public int DocEntry
        {
            get { return _docEntry; }
            set
            {
                // Setting DocEntry to 5 when it is already 5 changes nothing and raises no event.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // When RaiseEvents is false the new value is still stored, but subscribers are
                    // not notified.
                    if (docEntryChangedHandler != null && RaiseEvents)
                    {
                        docEntryChangedHandler.Invoke(this, EventArgs.Empty);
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
                // Strings are compared by value, so null and an empty string count as different
                // values.
                if (_canceled != value)
                {
                    _canceled = value;
                    if (canceledChangedHandler != null && RaiseEvents)
                    {
                        canceledChangedHandler.Invoke(this, EventArgs.Empty);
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
                    if (objectChangedHandler != null && RaiseEvents)
                    {
                        objectChangedHandler.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
