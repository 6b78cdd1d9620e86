/*
 * Stores a calendar template's creation time, update date and update time. Each setter writes its
 * backing field and then raises that property's own change event, but only when the value really
 * differs and RaiseEvents is true.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    internal partial class CalendarTemplate : UDOBean, ICalendarTemplate
    {
        /// <summary>
        /// The add and remove accessors route subscriptions to the createTimeChanged delegate
        /// field, which the CreateTime setter invokes.
        /// </summary>
        public event EventHandler CreateTimeChanged
        {
            add { createTimeChanged += value; }
            remove { createTimeChanged -= value; }
        }

        [TimeType]
        public DateTime CreateTime
        {
            get => _createTime;
            set
            {
                // Assigning an equal value changes nothing, so setting the same time twice raises
                // the event once.
                if (_createTime != value)
                {
                    _createTime = value;
                    // If RaiseEvents is false, the new value is still stored but no handler runs.
                    if (createTimeChanged != null && RaiseEvents)
                        createTimeChanged.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            add { updateDateChanged += value; }
            remove { updateDateChanged -= value; }
        }

        /// <summary>
        /// Unlike CreateTime and UpdateTime, this property has no TimeType attribute.
        /// </summary>
        public DateTime UpdateDate
        {
            get => _updateDate;
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    if (updateDateChanged != null && RaiseEvents)
                        updateDateChanged.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateTimeChanged
        {
            add { updateTimeChanged += value; }
            remove { updateTimeChanged -= value; }
        }

        [TimeType]
        public DateTime UpdateTime
        {
            get => _updateTime;
            set
            {
                if (_updateTime != value)
                {
                    _updateTime = value;
                    // The same rule applies here: handlers run only after an actual change while
                    // RaiseEvents is true.
                    if (updateTimeChanged != null && RaiseEvents)
                        updateTimeChanged.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
