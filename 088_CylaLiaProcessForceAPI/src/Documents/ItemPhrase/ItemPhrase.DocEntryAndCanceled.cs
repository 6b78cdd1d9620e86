/*
 * Holds the DocEntry, Canceled and Object values of an item phrase, each in a field paired with a
 * change event. Each setter stores a new value only when it differs from the current one. It then
 * notifies subscribers if any are attached and RaiseEvents is true. The event accessors add and
 * remove handlers on the private delegates that the setters invoke.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Services;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Documents.ItemPhrase;
using CylaLia.ProcessForce.API.Exceptions;
using SAPbobsCOM;
using System;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.ItemPhrase
{
    partial class ItemPhrase : UDOBean, IItemPhrase

    {

        public event EventHandler DocEntryChanged
        {
            add
            {
                descriptionChangedHandler += value;
            }
            remove
            {
                descriptionChangedHandler -= value;
            }
        }
        public int DocEntry
        {
            get
            {
                return _docEntry;
            }
            set
            {
                // Assigning the current value does nothing. For example, with DocEntry at 5,
                // setting 5 fires no handler, while setting 6 stores 6 and notifies.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // The null check skips the call when no handler is attached, and a false
                    // RaiseEvents lets the value change without notifying anyone.
                    if (descriptionChangedHandler != null && RaiseEvents)
                    {
                        descriptionChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler CanceledChanged
        {
            add
            {
                canceledChangedHandler += value;
            }
            remove
            {
                canceledChangedHandler -= value;
            }
        }
        public string Canceled
        {
            get
            {
                return _canceled;
            }
            set
            {
                // Strings compare by content, so equal text fires nothing, but null to an empty
                // string counts as a change and notifies.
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
            add
            {
                objectChangedHandler += value;
            }
            remove
            {
                objectChangedHandler -= value;
            }
        }
        public string Object
        {
            get
            {
                return _object;
            }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    // Like the other setters, this notifies only after the new value is stored, so
                    // handlers reading Object see the updated text.
                    if (objectChangedHandler != null && RaiseEvents)
                    {
                        objectChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }

}
