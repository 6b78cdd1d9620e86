/*
 * Holds three change-tracked values of a resource costing document (an update time, a data source
 * and a version string) and lets listeners subscribe to a change event for each. Each event keeps
 * its subscribers in its own delegate field, and add and remove update that field without a lock.
 * Each setter stores the new value only when it differs from the current one. It then calls that
 * field's subscribers only when some are registered and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    internal partial class ResourceCosting : UDOBean, IResourceCosting
    {

        /// <summary>
        /// Adding a handler combines it into a snapshot of postedHandler and publishes the result
        /// only if the field still holds that snapshot, so concurrent subscriptions are not lost.
        /// </summary>
        public event EventHandler UpdateTimeChanged
        {
            add
            {
                System.EventHandler saved;
                System.EventHandler previous;
                do
                {
                    saved = postedHandler;
                    EventHandler newValue = (EventHandler)Delegate.Combine(saved, value);
                    // CompareExchange returns the value it found; if another thread replaced
                    // postedHandler meanwhile, that differs from saved and the loop retries with a
                    // fresh snapshot.
                    previous = System.Threading.Interlocked.CompareExchange(ref postedHandler, newValue, saved);
                } while (previous != saved);
            }
            remove
            {
                System.EventHandler saved;
                System.EventHandler previous;

                do
                {
                    saved = postedHandler;
                    // Delegate.Remove returns the list unchanged when value is not subscribed, and
                    // null when the last handler is removed, which turns off raising in the
                    // setter.
                    EventHandler newValue = (EventHandler)Delegate.Remove(saved, value);
                    previous = System.Threading.Interlocked.CompareExchange(ref postedHandler, newValue, saved);
                } while (previous != saved);
            }
        }

        [TimeType()]
        public DateTime UpdateTime
        {
            get
            {
                return _updateTime;
            }
            set
            {
                // DateTime equality compares ticks only, so assigning the same instant with a
                // different Kind neither stores nor raises anything.
                if (_updateTime != value)
                {
                    _updateTime = value;
                    // When RaiseEvents is false the new value is still stored, but no subscriber
                    // is told about it.
                    if (postedHandler != null && RaiseEvents)
                        postedHandler(this, System.EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Uses the same lock-free combine and retry scheme as UpdateTimeChanged, but on the aggy
        /// field.
        /// </summary>
        public event EventHandler DataSourceChanged
        {
            add
            {
                System.EventHandler saved;
                System.EventHandler previous;
                do
                {
                    saved = aggy;
                    EventHandler newValue = (EventHandler)Delegate.Combine(saved, value);
                    previous = System.Threading.Interlocked.CompareExchange(ref aggy, newValue, saved);
                } while (previous != saved);
            }
            remove
            {
                System.EventHandler saved;
                System.EventHandler previous;

                do
                {
                    saved = aggy;
                    EventHandler newValue = (EventHandler)Delegate.Remove(saved, value);
                    previous = System.Threading.Interlocked.CompareExchange(ref aggy, newValue, saved);
                } while (previous != saved);
            }
        }
        public string DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                // String inequality compares by value, so a null-to-empty change such as null to
                // "" counts as a change and raises DataSourceChanged.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (aggy != null && RaiseEvents)
                        aggy(this, System.EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Subscribers live in reopenedHandler, which only U_PFVersion's setter raises.
        /// </summary>
        public event EventHandler U_PFVersionChanged
        {
            add
            {
                System.EventHandler saved;
                System.EventHandler previous;
                do
                {
                    saved = reopenedHandler;
                    EventHandler newValue = (EventHandler)Delegate.Combine(saved, value);
                    previous = System.Threading.Interlocked.CompareExchange(ref reopenedHandler, newValue, saved);
                } while (previous != saved);
            }
            remove
            {
                System.EventHandler saved;
                System.EventHandler previous;

                do
                {
                    saved = reopenedHandler;
                    EventHandler newValue = (EventHandler)Delegate.Remove(saved, value);
                    previous = System.Threading.Interlocked.CompareExchange(ref reopenedHandler, newValue, saved);
                } while (previous != saved);
            }
        }
        public string U_PFVersion
        {
            get
            {
                return _u_PFVersion;
            }
            set
            {
                // As with DataSource, reassigning an equal version string such as "2" over "2"
                // leaves subscribers uncalled.
                if (_u_PFVersion != value)
                {
                    _u_PFVersion = value;
                    if (reopenedHandler != null && RaiseEvents)
                        reopenedHandler(this, System.EventArgs.Empty);
                }
            }
        }
    }
}
