/*
 * Holds the creation date, creation time and update date of an ingredient classification type,
 * each with its own change event. Setters store a new value and notify subscribers only when the
 * value differs and RaiseEvents is true.
 */
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    using System;

    using CylaLia.ProcessForce.API.Core;

    using CylaLia.Core.DI.Attributes;

    internal partial class IngredientClassificationType : UDOBean, IIngredientClassificationType
    {
        #region Public Events

        /// <summary>
        /// The custom accessors fold subscribers into one backing delegate, so the setter can call
        /// all of them in one invocation.
        /// </summary>
        public event EventHandler CreateDateChanged
        {
            add { this.createDateChangedHandler += value; }
            remove { this.createDateChangedHandler -= value; }
        }

        public event EventHandler CreateTimeChanged
        {
            add { this.createTimeChangedHandler += value; }
            remove { this.createTimeChangedHandler -= value; }
        }

        public event EventHandler UpdateDateChanged
        {
            add { this.updateDateChangedHandler += value; }
            remove { this.updateDateChangedHandler -= value; }
        }

        #endregion Public Events

        #region Public Properties

        public DateTime CreateDate
        {
            get => this._createDate;
            set
            {
                // Assigning the current value does nothing, so setting CreateDate twice to the
                // same date raises the event once at most.
                if (this._createDate != value)
                {
                    this._createDate = value;
                    // With RaiseEvents false the new date is still stored but nobody is told; the
                    // null check skips the call when nobody subscribed.
                    if (createDateChangedHandler != null && this.RaiseEvents)
                    {
                        createDateChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        [TimeType]
        public DateTime CreateTime
        {
            get => this._createTime;
            set
            {
                if (this._createTime != value)
                {
                    this._createTime = value;
                    if (createTimeChangedHandler != null && this.RaiseEvents)
                    {
                        createTimeChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public DateTime UpdateDate
        {
            get => this._updateDate;
            set
            {
                if (this._updateDate != value)
                {
                    this._updateDate = value;
                    // Same rule as CreateDate: the field is updated first, so handlers read the
                    // new value.
                    if (updateDateChangedHandler != null && this.RaiseEvents)
                    {
                        updateDateChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion Public Properties
    }
}
