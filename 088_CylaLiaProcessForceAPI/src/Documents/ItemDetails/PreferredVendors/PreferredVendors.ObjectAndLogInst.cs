/*
 * Exposes Object, LogInst and UserSign as typed properties that read and write entries of the
 * inherited FieldDictionary by key, and declares change events for LogInst and UserSign. Each
 * event keeps its handlers in its own delegate field, and subscribing or unsubscribing swaps that
 * field with a compare-and-swap retry loop so concurrent callers don't lose each other's handlers.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.ComponentModel;






namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{
	
    
    
    internal partial class PreferredVendors : UDOBean, IPreferredVendors
    {
		public string Object
		{
		    get
		    {
		        // No local copy is kept; the value is whatever was last stored under this key in
		        // the shared dictionary.
		        return FieldDictionary["Object"].Value;
		    }
		    set
		    {
		        FieldDictionary["Object"].Value = value;
		    }
		} 
		
		public 
        event
        System.EventHandler
        LogInstChanged
        {
            add
            {
                // Snapshot the current handler list; delegates are immutable, so Combine builds a
                // new list and the snapshot stays valid for comparison.
                EventHandler eventHandler1 = this.handlerSlotSix;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
                    // CompareExchange stores value2 only if the slot still holds the snapshot and
                    // returns the slot's actual content, so a mismatch means another thread
                    // changed it and the loop retries from that newer list.
                    eventHandler1 =
                        System.Threading.Interlocked.CompareExchange(ref this.handlerSlotSix, value2, eventHandler2);
                } while ((object)eventHandler1 != (object)eventHandler2);
            }

            remove
            {
                EventHandler eventHandler1 = this.handlerSlotSix;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    // Remove drops the last occurrence of value; if value was never subscribed the
                    // list comes back unchanged and the exchange still succeeds.
                    EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
                    eventHandler1 =
                        System.Threading.Interlocked.CompareExchange(ref this.handlerSlotSix, value2, eventHandler2);
                } while ((object)eventHandler1 != (object)eventHandler2);
            }
        }

        /// <summary>
        /// DefaultValue(0) only informs designers and serializers; it doesn't set the stored value.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(0)]
		public int LogInst
		{
		    get
		    {
		        return FieldDictionary["LogInst"].Value;
		    }
		    set
		    {
		        FieldDictionary["LogInst"].Value = value;
		    }
		} 
		
		public 
        event
        System.EventHandler
        UserSignChanged
        {
            add
            {
                // Same lock-free pattern as LogInstChanged, but on handlerSlotSeven, so the two
                // events keep independent handler lists.
                EventHandler eventHandler1 = this.handlerSlotSeven;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
                    eventHandler1 =
                        System.Threading.Interlocked.CompareExchange(ref this.handlerSlotSeven, value2, eventHandler2);
                } while ((object)eventHandler1 != (object)eventHandler2);
            }

            remove
            {
                EventHandler eventHandler1 = this.handlerSlotSeven;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
                    eventHandler1 =
                        System.Threading.Interlocked.CompareExchange(ref this.handlerSlotSeven, value2, eventHandler2);
                } while ((object)eventHandler1 != (object)eventHandler2);
            }
        }

        [System.ComponentModel.DefaultValueAttribute(0)]
		public int UserSign
		{
		    get
		    {
		        return FieldDictionary["UserSign"].Value;
		    }
		    set
		    {
		        FieldDictionary["UserSign"].Value = value;
		    }
		} 
    }
}
