/*
 * Gives a Team three change-notifying properties, DocEntry, Canceled and Object, each paired with
 * its own event and delegate field. Subscribers attach through custom add and remove accessors
 * that update the delegate field with a compare-and-swap loop, so concurrent subscriptions are not
 * lost. Each setter stores a new value only when it differs from the current one. It then raises
 * that property's event, with the Team as sender, if there are subscribers and RaiseEvents is
 * true.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Threading;

namespace CylaLia.ProcessForce.API.Documents.Team
{
    internal partial class Team : UDOBean, ITeam
    {
        /// <summary>
        /// Each field holds the combined subscriber list for one event and is null while nobody is
        /// subscribed.
        /// </summary>
        private EventHandler canceledChangedHandler;
        private EventHandler docEntryChangedHandler;
        private EventHandler objectChangedHandler;
        #region Properties

        public event EventHandler DocEntryChanged
        {
            add
            {
                EventHandler current = this.docEntryChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    // CompareExchange writes the combined list only if the field still equals
                    // previous, and it returns what the field actually held. If another thread
                    // changed the field in between, that returned value differs from previous, and
                    // the loop retries on top of it.
                    current = Interlocked.CompareExchange(ref this.docEntryChangedHandler, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = this.docEntryChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    // Delegate.Remove drops the last occurrence of value from the list. If value
                    // was never added, the list is unchanged and the loop ends after one pass.
                    current = Interlocked.CompareExchange(ref this.docEntryChangedHandler, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        public int DocEntry
        {
            get
            {
                return this._docEntry;
            }
            set
            {
                // Assigning the current value again is a no-op, so handlers see only real changes;
                // for example, setting 5 when DocEntry is already 5 raises nothing.
                if (this._docEntry != value)
                {
                    this._docEntry = value;
                    // The new value is stored even when the event is suppressed by RaiseEvents
                    // being false.
                    if (this.docEntryChangedHandler != null && this.RaiseEvents)
                    {
                        this.docEntryChangedHandler((object)this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler CanceledChanged
        {
            add
            {
                EventHandler current = this.canceledChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref this.canceledChangedHandler, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = this.canceledChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref this.canceledChangedHandler, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        public string Canceled
        {
            get
            {
                return this._canceled;
            }
            set
            {
                // String inequality here compares content, so setting "Y" over an equal "Y" raises
                // nothing, while null to an empty string counts as a change.
                if (this._canceled != value)
                {
                    this._canceled = value;
                    if (this.canceledChangedHandler != null && this.RaiseEvents)
                    {
                        this.canceledChangedHandler((object)this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same lock-free subscription pattern as the other two events.
        /// </summary>
        public event EventHandler ObjectChanged
        {
            add
            {
                EventHandler current = this.objectChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref this.objectChangedHandler, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = this.objectChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref this.objectChangedHandler, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        public string Object
        {
            get
            {
                return this._object;
            }
            set
            {
                if (this._object != value)
                {
                    this._object = value;
                    // As with the other setters, the event fires only after the field already
                    // holds the new value, so handlers reading Object see it.
                    if (this.objectChangedHandler != null && this.RaiseEvents)
                    {
                        this.objectChangedHandler((object)this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion
    }
}
