/*
 * Holds the record's creation time and its last update date and time as DateTime values, each with
 * its own change event. A setter stores a new value only when it differs from the current one,
 * then notifies that property's subscribers if RaiseEvents is true. Assigning the same value again
 * does nothing.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using System;
namespace CylaLia.ProcessForce.API.Documents.OperationInOutProperty
{
    internal partial class OperationInOutProperty : UDOBean, IOperationInOutProperty
    {
        #region Events

        /// <summary>Occurs when [CreateTime value changed].</summary>
        public event EventHandler CreateTimeChanged
        {
            // Subscribers are combined into the delegate field so the setter can check for them
            // and call them directly; removing a handler that was never added leaves the field
            // unchanged.
            add => createTimeChangedHandler += value;
            remove => createTimeChangedHandler -= value;
        }

        /// <summary>Occurs when [UpdateDate value changed].</summary>
        public event EventHandler UpdateDateChanged
        {
            add => updateDateChangedHandler += value;
            remove => updateDateChangedHandler -= value;
        }

        /// <summary>Occurs when [UpdateTime value changed].</summary>
        public event EventHandler UpdateTimeChanged
        {
            add => updateTimeChangedHandler += value;
            remove => updateTimeChangedHandler -= value;
        }

        #endregion Events
        #region Properties

        /// <summary>Gets or sets the create time.</summary>
        /// <value>The create time.</value>
        [TimeType]
        public DateTime CreateTime
        {
            get => _createTime;
            set
            {
                // DateTime equality compares ticks only, so a value that differs only in Kind
                // counts as unchanged and raises no event.
                if (_createTime != value)
                {
                    _createTime = value;
                    // The null check skips the call when nobody has subscribed; with RaiseEvents
                    // false the value is still stored, just without notice.
                    if (createTimeChangedHandler != null && RaiseEvents)
                    {
                        createTimeChangedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>Gets or sets the update date.</summary>
        /// <value>The update date.</value>
        public DateTime UpdateDate
        {
            get => _updateDate;
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    if (updateDateChangedHandler != null && RaiseEvents)
                    {
                        updateDateChangedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>Gets or sets the update time.</summary>
        /// <value>The update time.</value>
        [TimeType]
        public DateTime UpdateTime
        {
            get => _updateTime;
            set
            {
                if (_updateTime != value)
                {
                    _updateTime = value;
                    // Handlers receive this instance and empty args, so they must read UpdateTime
                    // themselves to see the new value.
                    if (updateTimeChangedHandler != null && RaiseEvents)
                    {
                        updateTimeChangedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }


        #endregion Properties

    }
}
