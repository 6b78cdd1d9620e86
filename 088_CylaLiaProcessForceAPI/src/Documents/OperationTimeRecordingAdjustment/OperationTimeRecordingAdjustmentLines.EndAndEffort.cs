/*
 * Exposes an end date, an end time and an effort duration on an adjustment line, each held in a
 * private field with its own change event. Every setter stores a new value only when it differs,
 * then notifies subscribers only when any are attached and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines
    {
        /// <summary>
        /// Custom accessors collect subscribers in a private delegate field, which stays null until
        /// someone subscribes.
        /// </summary>
        public event EventHandler U_EndDateChanged
        {
            add { this.endDateChangedHandlers += value; }
            remove { this.endDateChangedHandlers -= value; }
        }
        public DateTime U_EndDate
        {
            get { return _u_EndDate; }
            set
            {
                // Writing the current value again does nothing, so a handler that reassigns the
                // same value cannot re-trigger itself.
                if (value != this._u_EndDate)
                {
                    this._u_EndDate = value;
                    // With RaiseEvents false the new value is still stored, but listeners are
                    // silently skipped.
                    if (this.endDateChangedHandlers != null && RaiseEvents)
                        this.endDateChangedHandlers(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_EndTimeChanged
        {
            add { this.endTimeChangedHandlers += value; }
            remove { this.endTimeChangedHandlers -= value; }
        }

        [TimeType]
        public DateTime U_EndTime { get { return _u_EndTime; } set
            {
                // DateTime equality compares ticks and ignores Kind, so the same ticks with a
                // different Kind count as unchanged.
                if (value != this._u_EndTime)
                {
                    this._u_EndTime = value;
                    if (this.endTimeChangedHandlers != null && RaiseEvents)
                        this.endTimeChangedHandlers(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_EffortChanged
        {
            add { this.effortChangedHandlers += value; }
            remove { this.effortChangedHandlers -= value; }
        }
        [TimeSpanType]
        public TimeSpan U_Effort
        {
            get { return _u_Effort; }
            set
            {
                // TimeSpan equality is by duration, so replacing 90 minutes with 1 hour 30 minutes
                // raises no event.
                if (value != this._u_Effort)
                {
                    this._u_Effort = value;
                    if (this.effortChangedHandlers != null && RaiseEvents)
                        this.effortChangedHandlers(this, EventArgs.Empty);
                }
            }
        }

    }
}
