/*
 * Holds three properties, DocEntry, Canceled and Object, each paired with a change event whose
 * handlers are stored in a numbered slot. A setter stores a new value only when it differs, then
 * invokes that slot's handlers if any are attached and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemText
{
    internal partial class ItemText : UDOBean, IItemText
    {
        /// <summary>
        /// Subscribers are kept in EventHandlerSlot01, the same delegate the DocEntry setter
        /// invokes.
        /// </summary>
        public event EventHandler DocEntryChanged
        {
            add
            {
                EventHandlerSlot01 += value;
            }

            remove
            {
                EventHandlerSlot01 -= value;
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
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // The null check skips invocation when nothing is subscribed; with RaiseEvents
                    // false the value still changes silently.
                    if (EventHandlerSlot01 != null && RaiseEvents)
                        EventHandlerSlot01(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CanceledChanged
        {
            add
            {
                EventHandlerSlot02 += value;
            }

            remove
            {
                EventHandlerSlot02 -= value;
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
                // String inequality compares contents, so assigning an equal string, or null over
                // null, raises no CanceledChanged.
                if (_canceled != value)
                {
                    _canceled = value;
                    if (EventHandlerSlot02 != null && RaiseEvents)
                        EventHandlerSlot02(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ObjectChanged
        {
            add
            {
                EventHandlerSlot03 += value;
            }

            remove
            {
                EventHandlerSlot03 -= value;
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
                    // ObjectChanged handlers live in EventHandlerSlot03.
                    _object = value;
                    if (EventHandlerSlot03 != null && RaiseEvents)
                        EventHandlerSlot03(this, EventArgs.Empty);
                }
            }
        }
    }
}
