/*
 * Exposes two string fields of the item-details record, DataSource and U_ItemCode, as properties
 * that read and write entries of the shared FieldDictionary by key. It also declares three change
 * events, each keeping its subscribers in its own field: eventHandlerSlot13, 14 or 15. Their add
 * and remove accessors update that field with a lock-free compare-and-swap loop, so concurrent
 * subscribers do not lose each other's changes.
 */
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        public event System.EventHandler DataSourceChanged
        {
            add
            {
                // The slot is read once before the loop, and each retry reuses the newer value
                // that CompareExchange returns.
                System.EventHandler current = this.eventHandlerSlot13;
                System.EventHandler previous;
                do
                {
                    previous = current;
                    // Delegate.Combine builds a new delegate, and the swap stores it only if the
                    // slot still holds previous. For example, if another thread adds handler B
                    // after the read, the first swap fails and current holds B. The next pass then
                    // stores B combined with value.
                    current = System.Threading.Interlocked.CompareExchange(ref this.eventHandlerSlot13, (System.EventHandler)System.Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                System.EventHandler current = this.eventHandlerSlot13;
                System.EventHandler previous;
                do
                {
                    previous = current;
                    // Removing a handler that is not subscribed returns the same delegate, so the
                    // loop ends without changing anything. Removing the last handler stores null.
                    current = System.Threading.Interlocked.CompareExchange(ref this.eventHandlerSlot13, (System.EventHandler)System.Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// The attribute only tells designers and serializers that an empty string is the default;
        /// it does not set the field.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string DataSource
        {
            get
            {
                // The property keeps no copy of the value, so a change made directly through the
                // dictionary entry shows up here as well.
                return this.FieldDictionary[@"DataSource"].Value;
            }
            set
            {
                this.FieldDictionary[@"DataSource"].Value = value;
            }
        }

        public event System.EventHandler U_ItemCodeChanged
        {
            add
            {
                System.EventHandler current = this.eventHandlerSlot14;
                System.EventHandler previous;
                do
                {
                    previous = current;
                    // This uses the same swap pattern on eventHandlerSlot14.
                    current = System.Threading.Interlocked.CompareExchange(ref this.eventHandlerSlot14, (System.EventHandler)System.Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                System.EventHandler current = this.eventHandlerSlot14;
                System.EventHandler previous;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.eventHandlerSlot14, (System.EventHandler)System.Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string U_ItemCode
        {
            get
            {
                return this.FieldDictionary[@"U_ItemCode"].Value;
            }
            set
            {
                this.FieldDictionary[@"U_ItemCode"].Value = value;
            }
        }

        public event System.EventHandler U_RemarksChanged
        {
            add
            {
                // Each event needs its own slot, because events that shared one would also share
                // subscribers.
                System.EventHandler current = this.eventHandlerSlot15;
                System.EventHandler previous;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.eventHandlerSlot15, (System.EventHandler)System.Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                System.EventHandler current = this.eventHandlerSlot15;
                System.EventHandler previous;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.eventHandlerSlot15, (System.EventHandler)System.Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }
    }
}
