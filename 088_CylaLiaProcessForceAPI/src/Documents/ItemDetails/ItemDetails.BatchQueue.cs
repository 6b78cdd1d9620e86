/*
 * Exposes two item-detail fields, the batch queue and whether that queue is inherited, each read
 * and written through FieldDictionary under its property's name. It also exposes a change event
 * for each, with handlers held in eventHandlerSlot29 and eventHandlerSlot30. Subscribing and
 * unsubscribing take no lock: each accessor builds a new delegate list and swaps it in atomically.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    using System;
    using System.Threading;

    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Enumerators;

    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        public event EventHandler U_BatchQueueChanged
        {
            add
            {
                // If another thread changes the slot between the read and the exchange,
                // CompareExchange returns that newer list and the combine is retried on it, so no
                // concurrent subscription is lost.
                EventHandler current = eventHandlerSlot29, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref eventHandlerSlot29, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                // Same retry loop as add; Delegate.Remove leaves the list unchanged if value was
                // never subscribed.
                EventHandler current = eventHandlerSlot29, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref eventHandlerSlot29, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// nameof ties the dictionary key to the property name, so renaming the property renames
        /// the key.
        /// </summary>
        public BatchQueueType U_BatchQueue { get => FieldDictionary[nameof(U_BatchQueue)].Value; set => FieldDictionary[nameof(U_BatchQueue)].Value = value; }

        public event EventHandler U_InheritBatchQueueChanged
        {
            add
            {
                // Same lock-free pattern on its own slot.
                EventHandler current = eventHandlerSlot30, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref eventHandlerSlot30, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = eventHandlerSlot30, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref eventHandlerSlot30, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// DefaultValue only describes the default to designers and serializers; it does not set
        /// the field.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.Yes)]
        public YesNoType U_InheritQueue { get => FieldDictionary[nameof(U_InheritQueue)].Value; set => FieldDictionary[nameof(U_InheritQueue)].Value = value; }
    }
}
