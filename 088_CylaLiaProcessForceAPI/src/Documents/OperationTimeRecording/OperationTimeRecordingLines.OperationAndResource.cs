/*
 * Holds the operation code, resource code and recording time type of a time-recording line, each
 * in a backing field with its own change event. Each setter stores a new value only when it
 * differs from the current one, then calls that property's handler if any subscriber exists and
 * RaiseEvents is true. The event accessors combine or remove subscribers on the handler fields
 * that the setters read.
 */
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    using CylaLia.Core.DI.Attributes;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Enumerators;
    using System;

    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
    {
        /// <inheritdoc cref="IOperationTimeRecordingLines.U_OprCodeChanged"/>
        public event EventHandler U_OprCodeChanged
        {
            // Combining with a null handler yields the new subscriber alone, so the first
            // subscription needs no special case.
            add => oprCodeChangedHandler = (EventHandler)Delegate.Combine(oprCodeChangedHandler, value);
            // Removing the last subscriber leaves the field null, which the setter's null check
            // then skips.
            remove => oprCodeChangedHandler = (EventHandler)Delegate.Remove(oprCodeChangedHandler, value);
        }
        /// <inheritdoc cref="IOperationTimeRecordingLines.U_OprCode"/>
        public string U_OprCode
        {
            get => _u_OprCode;
            set
            {
                // String inequality compares contents, so assigning an equal string changes
                // nothing and raises no event.
                if (_u_OprCode != value)
                {
                    _u_OprCode = value;
                    // With RaiseEvents false, the new value is still stored but subscribers are
                    // not called.
                    if (oprCodeChangedHandler != null && this.RaiseEvents)
                        oprCodeChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        /// <inheritdoc cref="IOperationTimeRecordingLines.U_RscCodeChanged"/>
        public event EventHandler U_RscCodeChanged
        {
            add => rscCodeChangedHandler = (EventHandler)Delegate.Combine(rscCodeChangedHandler, value);
            remove => rscCodeChangedHandler = (EventHandler)Delegate.Remove(rscCodeChangedHandler, value);
        }
        /// <inheritdoc cref="IOperationTimeRecordingLines.U_RscCode"/>
        public string U_RscCode
        {
            get => _u_RscCode;
            set
            {
                if (_u_RscCode != value)
                {
                    _u_RscCode = value;
                    // Subscribers run synchronously inside the setter, after the field already
                    // holds the new value.
                    if (rscCodeChangedHandler != null && this.RaiseEvents)
                        rscCodeChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        /// <inheritdoc cref="IOperationTimeRecordingLines.U_TimeTypeChanged"/>
        public event EventHandler U_TimeTypeChanged
        {
            add => timeTypeChangedHandler = (EventHandler)Delegate.Combine(timeTypeChangedHandler, value);
            remove => timeTypeChangedHandler = (EventHandler)Delegate.Remove(timeTypeChangedHandler, value);
        }
        /// <inheritdoc cref="IOperationTimeRecordingLines.U_TimeType"/>
        [EnumType(new int[] {1,2,3,4}, new string[] {"Q", "L", "R", "S"}, 1)]
        public RecordingTimeType U_TimeType
        {
            get => _u_TimeType;
            set
            {
                // Enum values compare by their underlying numbers, so reassigning the same type
                // raises nothing.
                if (_u_TimeType != value)
                {
                    _u_TimeType = value;
                    if (timeTypeChangedHandler != null && this.RaiseEvents)
                        timeTypeChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
