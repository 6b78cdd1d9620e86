/*
 * Stores a resource property's document entry, canceled and object values, each paired with a
 * change event. Each setter writes its backing field only when the value differs, then raises its
 * event if handlers exist and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Database;
using static CylaLia.Core.DI.Database.QueryManager;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ResourceProperty
{
    internal partial class ResourceProperty : UDOBean, IResourceProperty
    {
        /// <summary>
        /// These private delegate fields back the explicit add/remove accessors of the three events
        /// below; a null field means no subscribers.
        /// </summary>
        private EventHandler canceledChanged;
        private EventHandler docEntryChanged;
        private EventHandler objectChanged;
        public event EventHandler DocEntryChanged
        {
            add { docEntryChanged += value; }
            remove { docEntryChanged -= value; }
        }

        public int DocEntry
        {
            get { return _docEntry; }
            set
            {
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // The null check avoids invoking a delegate with no subscribers, and
                    // RaiseEvents lets callers suppress notifications while the new value is still
                    // stored.
                    if (docEntryChanged != null && RaiseEvents)
                        docEntryChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CanceledChanged
        {
            add { canceledChanged += value; }
            remove { canceledChanged -= value; }
        }

        public string Canceled
        {
            get { return _canceled; }
            set
            {
                // String inequality compares contents, so assigning an equal string, or null over
                // null, changes nothing and raises no event.
                if (_canceled != value)
                {
                    _canceled = value;
                    if (canceledChanged != null && RaiseEvents)
                        canceledChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ObjectChanged
        {
            add { objectChanged += value; }
            remove { objectChanged -= value; }
        }

        public string Object
        {
            get { return _object; }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (objectChanged != null && RaiseEvents)
                        objectChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
