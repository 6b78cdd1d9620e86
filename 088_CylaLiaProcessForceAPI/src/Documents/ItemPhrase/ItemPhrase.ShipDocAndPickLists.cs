/*
 * Holds three string values of an item phrase record, each behind a property paired with a change
 * event. The events use explicit add and remove accessors that keep subscribers in delegate fields
 * of the class, which the setters then invoke directly. Each setter stores a new value only when
 * it differs from the current one. It then notifies subscribers only if any are attached and
 * RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Common;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ItemPhrase
{
    internal partial class ItemPhrase : UDOBean, IItemPhrase
    {
        public event EventHandler U_ShipDocChanged
        {
            add
            {
                shipDocChangeHandlers += value;
            }
            remove
            {
                shipDocChangeHandlers -= value;
            }
        }
        public string U_ShipDoc
        {
            get
            {
                return _u_ShipDoc;
            }
            set
            {
                // The != operator compares string contents, so assigning the same text again, or
                // null over null, stores nothing and raises no event; setting "A" twice fires
                // once.
                if (_u_ShipDoc != value)
                {
                    _u_ShipDoc = value;
                    // The null check skips invoking a delegate with no subscribers; when
                    // RaiseEvents is false the new value is still kept but nobody is notified.
                    if (shipDocChangeHandlers != null && RaiseEvents)
                    { shipDocChangeHandlers(this, EventArgs.Empty); }
                }
            }
        }

        public event EventHandler U_PickListsChanged
        {
            add
            {
                pickListsChangeHandlers += value;
            }
            remove
            {
                pickListsChangeHandlers -= value;
            }
        }
        public string U_PickLists
        {
            get
            {
                return _u_PickLists;
            }
            set
            {
                // Same rule as U_ShipDoc: an unchanged value leaves the field and the subscribers
                // alone.
                if (_u_PickLists != value)
                {
                    _u_PickLists = value;
                    if (pickListsChangeHandlers != null && RaiseEvents)
                    { pickListsChangeHandlers(this, EventArgs.Empty); }
                }
            }
        }

        public event EventHandler U_MSDSChanged
        {
            add
            {
                createdChangedHandler += value;
            }
            remove
            {
                createdChangedHandler -= value;
            }
        }
        public string U_MSDS
        {
            get
            {
                return _u_MSDS;
            }
            set
            {
                if (_u_MSDS != value)
                {
                    _u_MSDS = value;
                    // Handlers attached through U_MSDSChanged live in createdChangedHandler, so
                    // they are the ones invoked here.
                    if (createdChangedHandler != null && RaiseEvents)
                    { createdChangedHandler(this, EventArgs.Empty); }
                }
            }
        }
    }
}
