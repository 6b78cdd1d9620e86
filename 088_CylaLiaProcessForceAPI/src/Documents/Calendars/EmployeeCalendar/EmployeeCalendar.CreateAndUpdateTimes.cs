/*
 * Holds three date-time values, each paired with a change event whose add and remove accessors
 * forward to a private delegate field. Each setter stores the new value only when it differs from
 * the current one. It then invokes that value's handler only if at least one subscriber exists and
 * RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    internal partial class EmployeeCalendar : UDOBean, IEmployeeCalendar
    {
        /// <summary>
        /// Subscriptions go to a backing delegate field rather than a field-like event, so the
        /// setter below can null-check and invoke it directly.
        /// </summary>
        public event EventHandler CreateTimeChanged
        {
            add
            {
                this.createTimeChangedHandler += value;
            }
            remove
            {
                this.createTimeChangedHandler -= value;
            }
        }

        [CylaLia.Core.DI.Attributes.TimeType()]
        public System.DateTime CreateTime
        {
            get
            {
                return this._createTime;
            }
            set
            {
                // Assigning an equal value is a no-op: nothing is stored and no event fires.
                if ((this._createTime != value))
                {
                    this._createTime = value;
                    // The field is written before the handler runs, so a handler reading
                    // CreateTime sees the new value; when RaiseEvents is false the change is still
                    // stored, just silently.
                    if (this.createTimeChangedHandler != null && this.RaiseEvents)
                    {
                        this.createTimeChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            add
            {
                this.updateDateChangedHandler += value;
            }
            remove
            {
                this.updateDateChangedHandler -= value;
            }
        }

        public System.DateTime UpdateDate
        {
            get
            {
                return this._updateDate;
            }
            set
            {
                // Same rule as CreateTime: an unchanged date neither stores nor notifies.
                if ((this._updateDate != value))
                {
                    this._updateDate = value;
                    if (this.updateDateChangedHandler != null && this.RaiseEvents)
                    {
                        this.updateDateChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler UpdateTimeChanged
        {
            add
            {
                this.updateTimeChangedHandler += value;
            }
            remove
            {
                this.updateTimeChangedHandler -= value;
            }
        }

        [CylaLia.Core.DI.Attributes.TimeType()]
        public System.DateTime UpdateTime
        {
            get
            {
                return this._updateTime;
            }
            set
            {
                if ((this._updateTime != value))
                {
                    this._updateTime = value;
                    // Fires after the update, and only when subscribers exist and RaiseEvents is
                    // true.
                    if (this.updateTimeChangedHandler != null && this.RaiseEvents)
                    {
                        this.updateTimeChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
