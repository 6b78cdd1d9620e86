/*
 * Exposes three string properties of an item property record, each paired with a change event. A
 * setter stores a new value only when it differs from the current one, then invokes the matching
 * handler if one is subscribed and the inherited RaiseEvents flag is true. Subscribing and
 * unsubscribing update the handler fields through a compare-and-swap loop, so concurrent add and
 * remove calls on one event do not overwrite each other's changes.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Threading;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    internal partial class ItemProperty : UDOBean, IItemProperty
    {
        #region Property U_PurOrders

        public event EventHandler U_PurOrdersChanged
        {
            // Reads the current handler list, builds a combined list, and publishes it only if the
            // field still holds the list that was read; otherwise it retries from the newer list.
            add
            {
                EventHandler current = purOrdersChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    // CompareExchange returns the value it found: if this thread read null but
                    // another thread installed h1 meanwhile, it returns h1, so the loop repeats
                    // and combines h1 with value.
                    current = Interlocked.CompareExchange(ref purOrdersChangedHandler, combined, previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = purOrdersChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    // Delegate.Remove drops the last occurrence of value; if value is not in the
                    // list the list stays the same, and removing the only handler yields null.
                    EventHandler removed = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref purOrdersChangedHandler, removed, previous);
                } while (current != previous);
            }
        }

        public string U_PurOrders
        {
            get => _u_PurOrders;
            set
            {
                // String inequality compares contents, so assigning an equal string stores nothing
                // and raises no event.
                if (_u_PurOrders != value)
                {
                    _u_PurOrders = value;
                    // When RaiseEvents is false the new value is still kept; only the notification
                    // is skipped.
                    if (purOrdersChangedHandler != null && RaiseEvents)
                    { purOrdersChangedHandler(this, EventArgs.Empty); }
                }
            }
        }
        #endregion

        #region Property U_Returns

        public event EventHandler U_ReturnsChanged
        {
            // Same lock-free add and remove loop as U_PurOrdersChanged, applied to the returns
            // handler field.
            add
            {
                EventHandler current = returnsChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref returnsChangedHandler, combined, previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = returnsChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler removed = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref returnsChangedHandler, removed, previous);
                } while (current != previous);
            }
        }

        public string U_Returns
        {
            get => _u_Returns;
            set
            {
                // Same change check as U_PurOrders: null to null counts as unchanged, while null
                // to an empty string counts as a change.
                if (_u_Returns != value)
                {
                    _u_Returns = value;
                    if (returnsChangedHandler != null && RaiseEvents)
                    { returnsChangedHandler(this, EventArgs.Empty); }
                }
            }
        }
        #endregion

        #region Property U_Other

        public event EventHandler U_OtherChanged
        {
            // Same compare-and-swap pattern, here for the U_Other handler field.
            add
            {
                EventHandler current = otherChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref otherChangedHandler, combined, previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = otherChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler removed = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref otherChangedHandler, removed, previous);
                } while (current != previous);
            }
        }

        public string U_Other
        {
            get => _u_Other;
            set
            {
                // Only a change in content reaches the notification step; with RaiseEvents false
                // the value is kept and no event is raised.
                if (_u_Other != value)
                {
                    _u_Other = value;
                    if (otherChangedHandler != null && RaiseEvents)
                    { otherChangedHandler(this, EventArgs.Empty); }
                }
            }
        }
        #endregion

    }
}
