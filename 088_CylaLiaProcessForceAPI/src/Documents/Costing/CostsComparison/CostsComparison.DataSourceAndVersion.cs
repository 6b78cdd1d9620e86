/*
 * Holds three values of a costs comparison document (an update time, a data source string and a
 * version string), each paired with its own change event. Handlers are stored in one multicast
 * delegate field per event, so every property notifies only its own subscribers. A setter stores
 * the value and raises its event only when the value actually differs and the object's RaiseEvents
 * flag is on. Turning RaiseEvents off before bulk assignment therefore suppresses notifications,
 * and they are not replayed later.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison
{
    using CylaLia.Core.DI;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.ProcessForce.API.Core;
    using System;
    using System.Threading;

    internal partial class CostsComparison : UDOBean, ICostsComparison
    {
        public event EventHandler UpdateTimeChanged
        {
            add
            {
                // Subscribing retries in a loop so two threads adding handlers at once cannot
                // overwrite each other's delegate list.
                EventHandler current = this.aghs;
                EventHandler previous;
                do
                {
                    previous = current;
                    // The swap succeeds only if the field still holds the snapshot; otherwise
                    // CompareExchange returns the newer list, the loop retries with it, and the
                    // handler is combined again.
                    current = Interlocked.CompareExchange(ref this.aghs, (EventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler current = this.aghs;
                EventHandler previous;
                do
                {
                    previous = current;
                    // Delegate.Remove drops the last matching entry; removing a handler that was
                    // never added leaves the list unchanged, and removing the only one leaves the
                    // field null.
                    current = Interlocked.CompareExchange(ref this.aghs, (EventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        [TimeType]
        public DateTime UpdateTime
        {
            get
            {
                return this._updateTime;
            }
            set
            {
                // DateTime inequality compares ticks only, so a value differing just in Kind
                // counts as unchanged and raises no event.
                if (this._updateTime != value)
                {
                    this._updateTime = value;
                    // A null field means no subscribers; the RaiseEvents check lets callers update
                    // values silently.
                    if (this.aghs != null && this.RaiseEvents)
                    {
                        this.aghs(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler DataSourceChanged
        {
            add
            {
                EventHandler current = this.aght;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref this.aght, (EventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler current = this.aght;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref this.aght, (EventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        public string DataSource
        {
            get
            {
                return this._dataSource;
            }
            set
            {
                // String inequality compares contents, so assigning the same text raises nothing,
                // but changing null to an empty string counts as a change.
                if (this._dataSource != value)
                {
                    this._dataSource = value;
                    if (this.aght != null && this.RaiseEvents)
                    {
                        this.aght(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler U_PFVersionChanged
        {
            add
            {
                EventHandler current = this.aghu;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref this.aghu, (EventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler current = this.aghu;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref this.aghu, (EventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Follows the same pattern as DataSource, notifying U_PFVersionChanged subscribers
        /// instead.
        /// </summary>
        public string U_PFVersion
        {
            get
            {
                return this._u_PFVersion;
            }
            set
            {
                if (this._u_PFVersion != value)
                {
                    this._u_PFVersion = value;
                    if (this.aghu != null && this.RaiseEvents)
                    {
                        this.aghu(this, EventArgs.Empty);
                    }
                }
            }

        }
    }
}
