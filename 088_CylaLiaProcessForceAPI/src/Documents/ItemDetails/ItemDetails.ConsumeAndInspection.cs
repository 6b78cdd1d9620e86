/*
 * Implements three change events and two field properties of the item details bean. Each property
 * reads and writes the FieldDictionary entry whose key is the field's name. Each event keeps its
 * handlers in its own backing delegate field, which is updated without locks.
 */
#define POSTSHARP
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Threading;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        public event EventHandler U_ConsumeChanged
        {
            add
            {
                EventHandler current = eventHandlerSlot20, previous;
                // Combines the handler into a snapshot, and CompareExchange stores it only if the
                // field still holds that snapshot; otherwise the loop retries with the newer
                // value, so concurrent subscriptions are not lost.
                do { previous = current; current = Interlocked.CompareExchange(ref eventHandlerSlot20, (EventHandler) Delegate.Combine((Delegate) previous, (Delegate) value), previous); } while (current != previous);
            }
            remove
            {
                EventHandler current = eventHandlerSlot20, previous;
                // Same retry loop with Delegate.Remove; removing a handler that was never added
                // leaves the list unchanged, and one pass succeeds.
                do { previous = current; current = Interlocked.CompareExchange(ref eventHandlerSlot20, (EventHandler) Delegate.Remove((Delegate) previous, (Delegate) value), previous); } while (current != previous);
            }
        }
        /// <summary>
        /// The string key must match the field name exactly, or a different entry is reached.
        /// </summary>
        public YesNoType U_Consume { get { return FieldDictionary["U_Consume"].Value; } set { FieldDictionary["U_Consume"].Value = value; } }

        public event EventHandler U_InspDaysChanged
        {
            add
            {
                EventHandler current = afhe, previous;
                // Same compare-and-swap pattern, backed by afhe.
                do { previous = current; current = Interlocked.CompareExchange(ref afhe, (EventHandler) Delegate.Combine((Delegate) previous, (Delegate) value), previous); } while (current != previous);
            }
            remove
            {
                EventHandler current = afhe, previous;
                do { previous = current; current = Interlocked.CompareExchange(ref afhe, (EventHandler) Delegate.Remove((Delegate) previous, (Delegate) value), previous); } while (current != previous);
            }
        }
        /// <summary>
        /// No range check here: any int, including zero or negative, passes through.
        /// </summary>
        public int U_InspDays { get { return FieldDictionary["U_InspDays"].Value; } set { FieldDictionary["U_InspDays"].Value = value; } }

        public event EventHandler U_ExpWarnChanged
        {
            add
            {
                EventHandler current = eventHandlerSlot22, previous;
                // This event's handlers live apart from those of the other two events.
                do { previous = current; current = Interlocked.CompareExchange(ref eventHandlerSlot22, (EventHandler) Delegate.Combine((Delegate) previous, (Delegate) value), previous); } while (current != previous);
            }
            remove
            {
                EventHandler current = eventHandlerSlot22, previous;
                do { previous = current; current = Interlocked.CompareExchange(ref eventHandlerSlot22, (EventHandler) Delegate.Remove((Delegate) previous, (Delegate) value), previous); } while (current != previous);
            }
        }
    }
}
