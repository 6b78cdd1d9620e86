/*
 * Holds the start date, start time and end date of an operation time recording line as properties
 * that announce their changes. Each setter stores a new value only when it differs from the
 * current one. It then raises its matching event, but only when a handler is attached and
 * RaiseEvents is true. Each event is wired through explicit add and remove accessors onto a
 * backing delegate field.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
    {
        public event EventHandler U_StartDateChanged {
            // Handlers are combined into one delegate, so every subscriber runs in turn on a
            // single change.
            add => startDateChangedHandlers += value;
            remove => startDateChangedHandlers -= value;
        }

        public DateTime U_StartDate {
            get => _u_StartDate;
            set {
                // Assigning an equal value does nothing, so setting the same date twice fires no
                // event.
                if (_u_StartDate != value)
                {
                    _u_StartDate = value;
                    // With RaiseEvents false the new value is still stored, but no notification is
                    // sent.
                    if (startDateChangedHandlers != null && RaiseEvents)
                        startDateChangedHandlers(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_StartTimeChanged {
            add => startTimeChangedHandlers += value;
            remove => startTimeChangedHandlers -= value;
        }

        [TimeType]
        public DateTime U_StartTime {
            get => _u_StartTime;
            set {
                if (_u_StartTime != value)
                {
                    _u_StartTime = value;
                    if (startTimeChangedHandlers != null && RaiseEvents)
                        startTimeChangedHandlers(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_EndDateChanged {
            add => endDateChangedHandlers += value;
            remove => endDateChangedHandlers -= value;
        }

        public DateTime U_EndDate {
            get => _u_EndDate;
            set {
                if (_u_EndDate != value)
                {
                    _u_EndDate = value;
                    if (endDateChangedHandlers != null && RaiseEvents)
                        endDateChangedHandlers(this, EventArgs.Empty);
                }
            }
        }
    }
}
