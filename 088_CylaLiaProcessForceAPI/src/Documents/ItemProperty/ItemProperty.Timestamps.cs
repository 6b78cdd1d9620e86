/*
 * Stores the item property's creation time, update date and update time as DateTime values, each
 * paired with a change event. Every setter stores a new value only when it differs from the
 * current one. It raises that property's event only when a handler is attached and RaiseEvents is
 * true.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{

    internal partial class ItemProperty : UDOBean, IItemProperty
    {
        /// <summary>
        /// Subscriptions are combined into the backing delegate with +=, so subscribing the same
        /// handler twice makes it fire twice per change.
        /// </summary>
        public event EventHandler CreateTimeChanged
        {
            add { this.createTimeChangedHandler += value; }
            remove { this.createTimeChangedHandler -= value; }
        }

        [TimeType]
        public DateTime CreateTime
        {
            get { return this._createTime; }
            set
            {
                // DateTime inequality compares ticks only, so a value with the same ticks but a
                // different Kind counts as unchanged and raises nothing.
                if (this._createTime != value)
                {
                    this._createTime = value;
                    // When RaiseEvents is false the new value is still stored; only the
                    // notification is skipped.
                    if (this.createTimeChangedHandler != null && this.RaiseEvents)
                        this.createTimeChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            add { this.updateDateChangedHandler += value; }
            remove { this.updateDateChangedHandler -= value; }
        }

        public DateTime UpdateDate
        {
            get { return this._updateDate; }
            set
            {
                if (this._updateDate != value)
                {
                    this._updateDate = value;
                    // With no subscribers the null check skips the invocation entirely.
                    if (this.updateDateChangedHandler != null && this.RaiseEvents)
                        this.updateDateChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateTimeChanged
        {
            add { this.updateTimeChangedHandler += value; }
            remove { this.updateTimeChangedHandler -= value; }
        }

        /// <summary>
        /// UpdateTime carries the same TimeType attribute as CreateTime, while UpdateDate does not.
        /// </summary>
        [TimeType]
        public DateTime UpdateTime
        {
            get { return this._updateTime; }
            set
            {
                if (this._updateTime != value)
                {
                    this._updateTime = value;
                    if (this.updateTimeChangedHandler != null && this.RaiseEvents)
                        this.updateTimeChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
