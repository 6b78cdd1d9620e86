/*
 * Holds three values of an operation in/out property record, the string Canceled and Object and
 * the integer LogInst, each paired with a change event. Subscribers attach through event accessors
 * that update the handler list without locks, and each setter stores a new value and then notifies
 * that property's subscribers. Notification happens only when the value really differs and
 * RaiseEvents is true, so a value can be loaded silently by turning RaiseEvents off first.
 */
using System;
using System.Threading;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.ProcessForce.API.Documents.OperationInOutProperty
{
    partial class OperationInOutProperty:UDOBean, IOperationInOutProperty
    {
        /// <summary>
        /// Adding a handler uses a compare-and-swap loop instead of a lock: it builds a combined
        /// list from a snapshot and publishes it only if the field still holds that snapshot.
        /// </summary>
        public event EventHandler CanceledChanged
        {
            add
            {
                EventHandler eventHandler = this.canceledHandlers;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler handler = (EventHandler)Delegate.Combine(eventHandler2, value);
                    // CompareExchange returns whatever the field held. If another thread changed
                    // the list after the snapshot, the two differ and the loop retries with the
                    // newer list, so neither subscription is lost.
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.canceledHandlers, handler, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = this.canceledHandlers;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Delegate.Remove returns null when the last handler goes, which puts the
                    // field back to null. A value that was never added leaves the list unchanged.
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.canceledHandlers, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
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
                // String != compares contents, so assigning an equal string raises nothing. A
                // change from null to an empty string still counts as a change.
                if (this._canceled != value)
                {
                    this._canceled = value;
                    // The value is stored before this check, so with RaiseEvents false the new
                    // value is kept but no subscriber hears of it.
                    if (canceledHandlers != null && this.RaiseEvents)
                    {
                        this.canceledHandlers(this, EventArgs.Empty);
                    }
                }
            }

        }

        /// <summary>
        /// Uses the same lock-free add and remove loop as CanceledChanged, on its own handler list.
        /// </summary>
        public event EventHandler ObjectChanged
        {
            add
            {
                EventHandler eventHandler = this.objectHandlers;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler handler = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.objectHandlers, handler, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = this.objectHandlers;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.objectHandlers, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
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
                // As with Canceled, both the store and the notification are skipped when the
                // incoming string equals the current one.
                if (this._object != value)
                {
                    this._object = value;
                    if (objectHandlers != null && this.RaiseEvents)
                    {
                        this.objectHandlers(this, EventArgs.Empty);
                    }
                }
            }

        }

        /// <summary>
        /// Uses the same lock-free subscription pattern, here for LogInst.
        /// </summary>
        public event EventHandler LogInstChanged
        {
            add
            {
                EventHandler eventHandler = this.logInstHandlers;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler handler = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.logInstHandlers, handler, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = this.logInstHandlers;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.logInstHandlers, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        public int LogInst
        {
            get
            {
                return this._logInst;
            }

            set
            {
                // Plain integer comparison: setting 5 when the value is already 5 does nothing,
                // while 5 to 6 stores the value and raises LogInstChanged if RaiseEvents allows
                // it.
                if (this._logInst != value)
                {
                    this._logInst = value;
                    if (logInstHandlers != null && this.RaiseEvents)
                    {
                        this.logInstHandlers(this, EventArgs.Empty);
                    }
                }
            }

        }
    }
}
