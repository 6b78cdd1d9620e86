/*
 * Exposes two field-backed properties and three change-notification events for preferred-vendor
 * data. The properties read and write entries in FieldDictionary, keyed by the property's name.
 * Each event keeps its handlers in its own private delegate field. Handlers are added and removed
 * through a lock-free compare-and-swap loop, so threads that subscribe at the same time cannot
 * lose each other's handlers.
 */
using System;
using System.Threading;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{
    internal partial class PreferredVendors
    {
        public event System.EventHandler TransferedChanged
        {
            add
            {
                // Take a snapshot of the handler list; the loop retries until no other thread has
                // replaced the field between this read and the swap.
                System.EventHandler current = this.handlerSlotEight;
                for (;;)
                {
                    // Combine builds a new invocation list and leaves current unchanged; with no
                    // prior handlers the result is just value, and adding the same handler twice
                    // lists it twice.
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(current, value);
                    // Write value2 only if the field still holds current; the field's previous
                    // content is returned whether or not the write happened.
                    System.EventHandler eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this
                        .handlerSlotEight, value2, current);
                    // A match means the swap succeeded and the new handler is stored.
                    if (eventHandler == current)
                    {
                        break;
                    }
                    // Another thread changed the field first, so retry from its newer list rather
                    // than overwrite its change.
                    current = eventHandler;
                }
            }
            remove
            {
                System.EventHandler current = this.handlerSlotEight;
                for (;;)
                {
                    // Remove drops the last occurrence of value; an unknown handler leaves the
                    // list unchanged, and removing the only handler leaves null.
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(current, value);
                    System.EventHandler eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this
                        .handlerSlotEight, value2, current);
                    if (eventHandler == current)
                    {
                        break;
                    }
                    current = eventHandler;
                }
            }
        }

        /// <summary>
        /// The attribute is metadata only and does not set an initial value; the getter returns
        /// whatever the dictionary entry holds.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string Transfered
        {
            get
            {
                // The literal key must match the entry's name exactly, including its spelling.
                return ((FieldDictionary["Transfered"].Value));
            }

            set
            {
                // The setter only stores the value; it does not raise TransferedChanged itself.
                FieldDictionary["Transfered"].Value = value;
            }
        }

        public event System.EventHandler CreateDateChanged
        {
            add
            {
                // Same compare-and-swap pattern as TransferedChanged, but on the afwe field.
                System.EventHandler current = this.afwe;
                for (;;)
                {
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(current, value);
                    System.EventHandler eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this
                        .afwe, value2, current);
                    if (eventHandler == current)
                    {
                        break;
                    }
                    current = eventHandler;
                }
            }
            remove
            {
                System.EventHandler current = this.afwe;
                for (;;)
                {
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(current, value);
                    System.EventHandler eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this
                        .afwe, value2, current);
                    if (eventHandler == current)
                    {
                        break;
                    }
                    current = eventHandler;
                }
            }
        }

        public System.DateTime CreateDate
        {
            get
            {
                // The entry under "CreateDate" is returned as a DateTime.
                return ((FieldDictionary["CreateDate"].Value));
            }

            set
            {
                FieldDictionary["CreateDate"].Value = value;
            }
        }

        public event System.EventHandler CreateTimeChanged
        {
            add
            {
                // Same retry loop, using createTimeChangedHandler as the shared slot.
                System.EventHandler current = this.createTimeChangedHandler;
                for (;;)
                {
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(current, value);
                    System.EventHandler eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this
                        .createTimeChangedHandler, value2, current);
                    if (eventHandler == current)
                    {
                        break;
                    }
                    current = eventHandler;
                }
            }
            remove
            {
                System.EventHandler current = this.createTimeChangedHandler;
                for (;;)
                {
                    // Removing a handler that is not subscribed still completes the swap, with an
                    // unchanged list.
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(current, value);
                    System.EventHandler eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this
                        .createTimeChangedHandler, value2, current);
                    if (eventHandler == current)
                    {
                        break;
                    }
                    current = eventHandler;
                }
            }
        }
    }
}
