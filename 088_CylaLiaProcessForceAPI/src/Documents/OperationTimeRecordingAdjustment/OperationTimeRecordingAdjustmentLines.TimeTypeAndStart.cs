/*
 * Exposes a line's time type, start date and start time as properties, each with its own change
 * event. A setter notifies subscribers only when the value differs and RaiseEvents is on, so
 * setting the current value, or setting with events off, stays silent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines,
        IUDOChildBean, IEnumerable<IOperationTimeRecordingAdjustmentLines>, IEnumerable
    {
        #region Event handlers

        public event EventHandler U_TimeTypeChanged
        {
            // Subscriptions are combined into timeTypeChangedHandler, which the U_TimeType setter
            // invokes.
            add { timeTypeChangedHandler += value; }
            remove { timeTypeChangedHandler -= value; }
        }

        /// <summary>
        /// The attribute pairs the enum's stored values 1 to 4 with the codes Q, L, R and S.
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4 }, new string[] { "Q", "L", "R", "S" }, 1)]
        public RecordingTimeType U_TimeType
        {
            get { return _u_TimeType; }
            set
            {
                if (_u_TimeType != value)
                {
                    _u_TimeType = value;
                    // The null check skips the call when nobody has subscribed, and since the
                    // field is assigned first, handlers read the new value.
                    if (timeTypeChangedHandler != null && RaiseEvents) timeTypeChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_StartDateChanged
        {
            add { startDateChangedHandler += value; }
            remove { startDateChangedHandler -= value; }
        }

        public DateTime U_StartDate
        {
            get { return _u_StartDate; }
            set
            {
                if (_u_StartDate != value)
                {
                    _u_StartDate = value;
                    if (startDateChangedHandler != null && RaiseEvents) startDateChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_StartTimeChanged
        {
            add { startTimeChangedHandler += value; }
            remove { startTimeChangedHandler -= value; }
        }

        [TimeType]
        public DateTime U_StartTime
        {
            get { return _u_StartTime; }
            set
            {
                // The whole DateTime is compared, so a change only in its date part also raises
                // U_StartTimeChanged.
                if (_u_StartTime != value)
                {
                    _u_StartTime = value;
                    if (startTimeChangedHandler != null && RaiseEvents) startTimeChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        #endregion
    }
}
