/*
 * Exposes the MSDS, purchase-order and returns fields of an item-details phrase row as change
 * events and string properties. The string properties read and write entries of FieldDictionary
 * keyed by the user field name, so their values live in that dictionary rather than in fields of
 * this class. Each event keeps its subscribers in a delegate field and updates it with a lock-free
 * compare-and-swap loop, so concurrent subscribe and unsubscribe calls on different threads do not
 * overwrite each other's changes.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.ComponentModel;
    using System.Threading;
    using CylaLia.ProcessForce.API.Core;
    using Documents;

    internal partial class ItemDetailsPhrases : ChildBeans, IItemDetailsPhrases, IUDOChildBean, IEnumerable<IItemDetailsPhrases>, IEnumerable
    {
        public event EventHandler U_MSDSChanged
        {
            add
            {
                EventHandler value2;
                EventHandler value3;
                EventHandler combined;
                value2 = msdsChangedHandler;
                // Take a snapshot, build the combined list, and publish it only if the field still
                // holds that snapshot; if another thread changed the field meanwhile, the loop
                // retries with the newer value.
                do
                {
                    value3 = value2;
                    combined = (EventHandler)Delegate.Combine(value3, value);
                    // CompareExchange returns what the field held before the call, which equals
                    // value3 exactly when the swap took place.
                    value2 = Interlocked.CompareExchange(ref msdsChangedHandler, combined, value3);
                }
                while ((object)value2 != value3);
            }
            remove
            {
                EventHandler value2;
                EventHandler value3;
                EventHandler remaining;
                value2 = msdsChangedHandler;
                do
                {
                    value3 = value2;
                    // Delegate.Remove drops the last matching occurrence; a handler that was never
                    // added leaves the list unchanged, and removing the sole handler leaves null.
                    remaining = (EventHandler)Delegate.Remove(value3, value);
                    value2 = Interlocked.CompareExchange(ref msdsChangedHandler, remaining, value3);
                }
                while ((object)value2 != value3);
            }
        }

        /// <summary>
        /// DefaultValue only tells designers and serializers the default; it does not initialise
        /// the field entry.
        /// </summary>
        [DefaultValue("")]
        public string U_MSDS
        {
            get
            {
                return FieldDictionary["U_MSDS"].Value;
            }
            set
            {
                // The value is stored in the shared field entry, so anything reading
                // FieldDictionary["U_MSDS"] sees it.
                FieldDictionary["U_MSDS"].Value = value;
            }
        }

        public event EventHandler U_PurOrdersChanged
        {
            add
            {
                EventHandler value2;
                EventHandler value3;
                EventHandler combined;
                // Same retry loop as the MSDS event, but over its own handler field, so
                // subscribers of different fields stay separate.
                value2 = purOrdersChangedHandler;
                do
                {
                    value3 = value2;
                    combined = (EventHandler)Delegate.Combine(value3, value);
                    value2 = Interlocked.CompareExchange(ref purOrdersChangedHandler, combined, value3);
                }
                while ((object)value2 != value3);
            }
            remove
            {
                EventHandler value2;
                EventHandler value3;
                EventHandler remaining;
                value2 = purOrdersChangedHandler;
                do
                {
                    value3 = value2;
                    remaining = (EventHandler)Delegate.Remove(value3, value);
                    value2 = Interlocked.CompareExchange(ref purOrdersChangedHandler, remaining, value3);
                }
                while ((object)value2 != value3);
            }
        }

        [DefaultValue("")]
        public string U_PurOrders
        {
            get
            {
                return FieldDictionary["U_PurOrders"].Value;
            }
            set
            {
                // Reads and writes go through the "U_PurOrders" entry, so the key here must match
                // the getter's key.
                FieldDictionary["U_PurOrders"].Value = value;
            }
        }

        public event EventHandler U_ReturnsChanged
        {
            add
            {
                EventHandler value2;
                EventHandler value3;
                EventHandler combined;
                // Same retry loop again; no lock is taken, so a busy field only costs extra
                // iterations.
                value2 = returnsChangedHandler;
                do
                {
                    value3 = value2;
                    combined = (EventHandler)Delegate.Combine(value3, value);
                    value2 = Interlocked.CompareExchange(ref returnsChangedHandler, combined, value3);
                }
                while ((object)value2 != value3);
            }
            remove
            {
                EventHandler value2;
                EventHandler value3;
                EventHandler remaining;
                value2 = returnsChangedHandler;
                do
                {
                    value3 = value2;
                    remaining = (EventHandler)Delegate.Remove(value3, value);
                    value2 = Interlocked.CompareExchange(ref returnsChangedHandler, remaining, value3);
                }
                while ((object)value2 != value3);
            }
        }
    }
}
