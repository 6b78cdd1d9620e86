/*
 * Keeps three properties on the Nutrient class (LogInst, UserSign, Transfered) that report their
 * own changes. Each setter stores a value only when it differs from the current one. It then calls
 * that property's handler field, but only if a subscriber exists and RaiseEvents is true.
 * Subscribers attach through custom event accessors, which update the handler fields with a
 * lock-free compare-and-swap loop so that concurrent add and remove calls do not lose each other's
 * changes.
 */
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    using CylaLia.ProcessForce.API.Core;
    using System;
    using System.Threading;

    internal partial class Nutrient : UDOBean, INutrient
    {
        /// <summary>
        /// Handler fields pair with properties: SpareHandler4 with LogInst, SpareHandler5 with
        /// UserSign, SpareHandler6 with Transfered. A null field means no subscribers.
        /// </summary>
        private System.EventHandler SpareHandler4;
        private System.EventHandler SpareHandler5;
        private System.EventHandler SpareHandler6;
        public int LogInst
        {
            get
            {
                return this._logInst;
            }
            set
            {
                // Writing the value already stored does nothing. For example, setting 7 when
                // _logInst is 7 fires no event.
                if (this._logInst != value)
                {
                    this._logInst = value;
                    // When RaiseEvents is false, the new value is still stored but no one is
                    // notified.
                    if ((this.SpareHandler4 != null) && this.RaiseEvents)
                    {
                        this.SpareHandler4(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public int UserSign
        {
            get
            {
                return this._userSign;
            }
            set
            {
                if (this._userSign != value)
                {
                    this._userSign = value;
                    // Same rule as LogInst: unchanged values and a false RaiseEvents both suppress
                    // the notification.
                    if ((this.SpareHandler5 != null) && this.RaiseEvents)
                    {
                        this.SpareHandler5(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public string Transfered
        {
            get
            {
                return this._transfered;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string with different
                // identity fires nothing. Changing from null to an empty string does count as a
                // change.
                if (this._transfered != value)
                {
                    this._transfered = value;
                    if ((this.SpareHandler6 != null) && this.RaiseEvents)
                    {
                        this.SpareHandler6(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event System.EventHandler LogInstChanged
        {
            add
            {
                System.EventHandler previous;
                System.EventHandler current = this.SpareHandler4;
                // The loop takes a snapshot of the field and builds the combined delegate from it.
                // It publishes the result only if the field still holds that snapshot. Otherwise
                // CompareExchange returns the newer delegate installed by another thread, and the
                // loop retries from that.
                do
                {
                    previous = current;
                    System.EventHandler updated = (System.EventHandler) System.Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref this.SpareHandler4, updated, previous);
                }
                while (current != previous);
            }
            remove
            {
                System.EventHandler previous;
                System.EventHandler current = this.SpareHandler4;
                do
                {
                    previous = current;
                    // Removing a handler that is not subscribed leaves the list unchanged.
                    // Removing the last one yields null, which makes the setter skip invocation.
                    System.EventHandler updated = (System.EventHandler) System.Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.SpareHandler4, updated, previous);
                }
                while (current != previous);
            }
        }

        public event System.EventHandler TransferedChanged
        {
            add
            {
                System.EventHandler previous;
                System.EventHandler current = this.SpareHandler6;
                do
                {
                    previous = current;
                    // Same compare-and-swap pattern, applied to SpareHandler6.
                    System.EventHandler updated = (System.EventHandler) System.Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref this.SpareHandler6, updated, previous);
                }
                while (current != previous);
            }
            remove
            {
                System.EventHandler previous;
                System.EventHandler current = this.SpareHandler6;
                do
                {
                    previous = current;
                    // A retry happens only when another thread changed SpareHandler6 between the
                    // read and the exchange.
                    System.EventHandler updated = (System.EventHandler) System.Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.SpareHandler6, updated, previous);
                }
                while (current != previous);
            }
        }

        public event System.EventHandler UserSignChanged
        {
            add
            {
                System.EventHandler previous;
                System.EventHandler current = this.SpareHandler5;
                do
                {
                    previous = current;
                    // Same compare-and-swap pattern, applied to SpareHandler5 for UserSign
                    // subscribers.
                    System.EventHandler updated = (System.EventHandler) System.Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref this.SpareHandler5, updated, previous);
                }
                while (current != previous);
            }
            remove
            {
                System.EventHandler previous;
                System.EventHandler current = this.SpareHandler5;
                do
                {
                    previous = current;
                    // Once the final UserSign handler is removed, SpareHandler5 becomes null
                    // again.
                    System.EventHandler updated = (System.EventHandler) System.Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.SpareHandler5, updated, previous);
                }
                while (current != previous);
            }
        }
    }
}
