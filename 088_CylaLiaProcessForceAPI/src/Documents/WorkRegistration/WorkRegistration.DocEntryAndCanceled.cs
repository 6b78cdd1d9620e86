/*
 * Exposes a work registration's DocEntry, Canceled and Object values as properties that raise
 * their own change event only when a set alters the stored value and RaiseEvents is true.
 */
using System;
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.WorkRegistration;
using CylaLia.ProcessForce.API.Core.Converter;
using CylaLia.Core.DI.Attributes;
namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{
    internal partial class WorkRegistration : UDOBean, IWorkRegistration
    {
        /// <summary>
        /// Custom accessors store subscribers in the docEntryChangedHandler delegate field, which
        /// the setter invokes directly.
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
                // Setting the current value again does nothing: if DocEntry is already 5,
                // assigning 5 fires no event.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // The null check skips the call when nobody subscribed; with RaiseEvents false
                    // the value still changes, silently.
                    if (docEntryChangedHandler != null && RaiseEvents) docEntryChangedHandler(this, EventArgs.Empty);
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
                // String inequality compares contents, so assigning an equal string raises
                // nothing.
                if (_canceled != value)
                {
                    _canceled = value;
                    if (canceledChangedHandler != null && RaiseEvents) canceledChangedHandler(this, EventArgs.Empty);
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
                    if (objectChangedHandler != null && RaiseEvents) objectChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
