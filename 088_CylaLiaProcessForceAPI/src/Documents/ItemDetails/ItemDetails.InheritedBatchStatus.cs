/*
 * Exposes two fields of an item details record, an inherit-status flag and a default batch status,
 * as typed properties that read and write entries in the shared FieldDictionary by field name. It
 * also exposes two change events whose handler lists sit in their own slots (eventHandlerSlot31
 * and eventHandlerSlot32). Handlers are added and removed with a lock-free compare-and-swap loop.
 */
using System;
using System.Collections.Generic;
namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    using System.ComponentModel;
    using System.Threading;

    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
    using CylaLia.ProcessForce.API.Enumerators;
    partial class ItemDetails : UDOBean,IItemDetails
    {
        /// <summary>
        /// DefaultValue is metadata only; the getter still returns whatever FieldDictionary holds.
        /// </summary>
        [DefaultValue(YesNoType.Yes)]
        public YesNoType U_InheritStatus
        {
            // The value lives in FieldDictionary under this key, so any other code using the same
            // key sees the same value.
            get {  return FieldDictionary["U_InheritStatus"].Value; }
            set { FieldDictionary["U_InheritStatus"].Value = value;  }
        }
        public event EventHandler U_InheritBatchStatusChanged
        {
            add
            {
                EventHandler current = eventHandlerSlot31;
                EventHandler previous;
                do
                {
                    previous = current;
                    // If another thread changed the slot after it was read, CompareExchange
                    // returns that newer value, which differs from previous, and the loop retries
                    // with it so no concurrent subscription is lost.
                    current = Interlocked.CompareExchange(ref eventHandlerSlot31, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = eventHandlerSlot31;
                EventHandler previous;
                do
                {
                    previous = current;
                    // Delegate.Remove yields null when the last handler goes, so the slot returns
                    // to null.
                    current = Interlocked.CompareExchange(ref eventHandlerSlot31, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }
        [DefaultValue(BatchStatus.Released)]
        public BatchStatus U_SapDfBS
        {
            get { return FieldDictionary["U_SapDfBS"].Value; }
            set { FieldDictionary["U_SapDfBS"].Value = value; }
        }
        public event EventHandler U_SapDfBSChanged
        {
            add
            {
                EventHandler current = eventHandlerSlot32;
                EventHandler previous;
                do
                {
                    previous = current;
                    // Same retry loop as above, but on eventHandlerSlot32, so the two events keep
                    // separate handler lists.
                    current = Interlocked.CompareExchange(ref eventHandlerSlot32, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = eventHandlerSlot32;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref eventHandlerSlot32, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }
    }
}
