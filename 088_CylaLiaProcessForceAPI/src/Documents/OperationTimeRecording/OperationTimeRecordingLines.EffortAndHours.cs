/*
 * Holds three time values of an operation time recording line (end time, effort and working
 * hours), each with a change event that handlers subscribe to. Events fire only while RaiseEvents
 * is true and a handler is attached; the end time and effort setters also require the value to
 * differ.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
    {
        /// <summary>
        /// Subscriptions go straight to the endTimeChanged delegate field, which the setter below
        /// invokes.
        /// </summary>
        public event EventHandler U_EndTimeChanged
        {
            add { endTimeChanged += value; }
            remove { endTimeChanged -= value; }
        }
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime U_EndTime
        {
            get { return _u_EndTime; }
            // Assigning the current time again leaves the field untouched and raises nothing.
            set { if (_u_EndTime != value) { _u_EndTime = value; if (endTimeChanged != null && RaiseEvents) endTimeChanged(this, EventArgs.Empty); } }
        }
        public event EventHandler U_EffortChanged
        {
            add { effortChanged += value; }
            remove { effortChanged -= value; }
        }
        [CylaLia.Core.DI.Attributes.TimeSpanType]
        public TimeSpan U_Effort
        {
            get { return _u_Effort; }
            set { if (_u_Effort != value) { _u_Effort = value; if (effortChanged != null && RaiseEvents) effortChanged(this, EventArgs.Empty); } }
        }
        public event EventHandler U_WorkingHoursChanged
        {
            add { workingHoursChanged += value; }
            remove { workingHoursChanged -= value; }
        }
        [CylaLia.Core.DI.Attributes.TimeSpanType]
        public TimeSpan U_WorkingHours
        {
            get { return _u_WorkingHours; }
            // No equality check here, so every assignment, even of the same duration, raises the
            // event.
            set { _u_WorkingHours = value; if (workingHoursChanged != null && RaiseEvents) workingHoursChanged(this, EventArgs.Empty); }
        }
    }
}
