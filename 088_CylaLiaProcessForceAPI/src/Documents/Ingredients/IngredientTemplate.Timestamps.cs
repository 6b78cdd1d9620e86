/*
 * Holds the creation date, creation time and update date of an ingredient template, each as a
 * DateTime property paired with a change event. Each setter stores a new value only when it
 * differs from the current one, then notifies subscribers if any are registered and RaiseEvents is
 * true. Subscribing and unsubscribing lock on the instance while combining or removing delegates.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientTemplate : UDOBean, IIngredientTemplate
    {
        private EventHandler createDateHandler;
        private EventHandler createTimeHandler;
        /// <summary>
        /// Backs UpdateDateChanged; the UpdateDate setter invokes it.
        /// </summary>
        private EventHandler spareHandler9;
        public event EventHandler CreateDateChanged
        {
            add
            {
                // Locking on the instance stops two concurrent subscriptions from both reading the
                // old delegate, where one would overwrite the other's addition.
                lock (this)
                {
                    createDateHandler = (EventHandler)System.Delegate.Combine(createDateHandler, value);
                }
            }

            remove
            {
                lock (this)
                {
                    createDateHandler = (EventHandler)System.Delegate.Remove(createDateHandler, value);
                }
            }
        }

        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // Assigning the same date again changes nothing and raises no event, so handlers
                // fire only on a real change.
                if (_createDate != value)
                {
                    _createDate = value;
                    // The null check skips the call when nobody has subscribed; with RaiseEvents
                    // false the value is still stored, but listeners are not told.
                    if (createDateHandler != null && RaiseEvents)
                        createDateHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CreateTimeChanged
        {
            add
            {
                lock (this)
                {
                    createTimeHandler = (EventHandler)System.Delegate.Combine(createTimeHandler, value);
                }
            }

            remove
            {
                lock (this)
                {
                    createTimeHandler = (EventHandler)System.Delegate.Remove(createTimeHandler, value);
                }
            }
        }

        [TimeType]
        public DateTime CreateTime
        {
            get { return _createTime; }
            set
            {
                if (_createTime != value)
                {
                    _createTime = value;
                    if (createTimeHandler != null && RaiseEvents)
                        createTimeHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            add
            {
                lock (this)
                {
                    spareHandler9 = (EventHandler)System.Delegate.Combine(spareHandler9, value);
                }
            }

            remove
            {
                lock (this)
                {
                    spareHandler9 = (EventHandler)System.Delegate.Remove(spareHandler9, value);
                }
            }
        }

        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    // Same pattern as the other setters, but notification goes through
                    // spareHandler9, the field that UpdateDateChanged adds to.
                    if (spareHandler9 != null && RaiseEvents)
                        spareHandler9(this, EventArgs.Empty);
                }
            }
        }
    }
}
