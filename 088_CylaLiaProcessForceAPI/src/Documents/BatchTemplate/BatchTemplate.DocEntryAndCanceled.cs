/*
 * Adds three change-notifying properties to the batch template. Each setter stores a new value
 * only when it differs from the current one, then raises that property's own event if a handler is
 * attached and RaiseEvents is true. The event accessors combine or remove delegates on backing
 * handler fields, which the setters read.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.BatchTemplate
{
    internal partial class BatchTemplate : UDOBean, IBatchTemplate
    {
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
                // Assigning the value already held does nothing, so repeated writes of the same
                // number never notify handlers.
                if (_docEntry != value)
                {
                    _docEntry = value;

                    // With RaiseEvents false the field still updates, but no subscriber is told.
                    if (docEntryChangedHandler != null && RaiseEvents)
                    {
                        docEntryChangedHandler(this, EventArgs.Empty);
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
                // String != compares contents, so a different instance with equal text is no
                // change, while null versus empty counts as one.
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

                    if (objectChangedHandler != null && RaiseEvents)
                    {
                        objectChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
