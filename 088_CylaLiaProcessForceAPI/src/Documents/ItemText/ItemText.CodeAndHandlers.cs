/*
 * Holds three values on a document item, an update time, a data source and a text code, and lets
 * callers subscribe to a change event for each. Each event keeps its handlers in its own slot
 * field, and subscribing or unsubscribing updates that slot without a lock. A setter stores a new
 * value and, when the value differs and RaiseEvents is true, invokes that slot's handlers with
 * this object as sender.
 */
using System;
using System.Threading;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.ItemText
{
    partial class ItemText : UDOBean, IItemText
    {

        #region Events

        public event EventHandler UpdateTimeChanged
        {
            add { AddHandler(ref EventHandlerSlot10, value); }
            remove { RemoveHandler(ref EventHandlerSlot10, value); }
        }
        public event EventHandler DataSourceChanged
        {
            add { AddHandler(ref EventHandlerSlot11, value); }
            remove { RemoveHandler(ref EventHandlerSlot11, value); }
        }
        public event EventHandler U_TxtCodeChanged
        {
            add { AddHandler(ref EventHandlerSlot12, value); }
            remove { RemoveHandler(ref EventHandlerSlot12, value); }
        }

        /// <summary>
        /// Builds the combined delegate from the slot as last read, then stores it only if the slot
        /// still holds that delegate; if another thread changed the slot first, CompareExchange
        /// returns the newer delegate and the loop retries, so concurrent subscriptions are not
        /// lost.
        /// </summary>
        static void AddHandler(ref EventHandler slot, EventHandler value)
        {
            EventHandler current = slot;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref slot, combined, previous);
            } while (current != previous);
        }

        /// <summary>
        /// Uses the same retry loop; removing the only handler leaves the slot null, and removing
        /// one not subscribed leaves it unchanged.
        /// </summary>
        static void RemoveHandler(ref EventHandler slot, EventHandler value)
        {
            EventHandler current = slot;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref slot, reduced, previous);
            } while (current != previous);
        }
        #endregion Events

        #region Properties
        [TimeType]
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                // DateTime equality compares ticks only, so a value differing just in Kind raises
                // no event.
                if (_updateTime != value)
                {
                    _updateTime = value;
                    if (EventHandlerSlot10 != null && RaiseEvents)
                        EventHandlerSlot10(this, EventArgs.Empty);
                }
            }
        }
        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                // String inequality compares contents, so assigning an equal string raises
                // nothing, while null to empty counts as a change.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (EventHandlerSlot11 != null && RaiseEvents)
                        EventHandlerSlot11(this, EventArgs.Empty);
                }
            }
        }
        public string U_TxtCode
        {
            get { return _u_TxtCode; }
            set
            {
                if (_u_TxtCode != value)
                {
                    _u_TxtCode = value;
                    if (EventHandlerSlot12 != null && RaiseEvents)
                        EventHandlerSlot12(this, EventArgs.Empty);
                }
            }
        }
        #endregion Properties

    }
}
