/*
 * Exposes the adjustment's Status, CreateDate and CreateTime as change-notifying properties. Each
 * setter stores a new value only when it differs from the current one. It then invokes that
 * property's handler delegate with EventArgs.Empty if a subscriber is attached and RaiseEvents is
 * true. Each event's add and remove accessors just combine into or remove from that delegate.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {
        #region Status

        public event EventHandler StatusChanged
        {
            add
            {
                statusChangedHandler += value;
            }

            remove
            {
                statusChangedHandler -= value;
            }
        }

        public string Status
        {
            get
            {
                return _status;
            }

            set
            {
                // String != is an ordinal, case-sensitive comparison, so changing "a" to "A"
                // counts as a change, while reassigning the current value neither stores nor
                // notifies.
                if (_status != value)
                {
                    // The field is updated before the handler runs, so subscribers reading Status
                    // see the new value.
                    _status = value;
                    if (statusChangedHandler != null && RaiseEvents)
                    {
                        statusChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion Status

        #region CreateDate

        public event EventHandler CreateDateChanged
        {
            add
            {
                createDateChangedHandler += value;
            }

            remove
            {
                createDateChangedHandler -= value;
            }
        }

        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }

            set
            {
                if (_createDate != value)
                {
                    _createDate = value;
                    // When RaiseEvents is false the value still changes, but no notification is
                    // sent.
                    if (createDateChangedHandler != null && RaiseEvents)
                    {
                        createDateChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion CreateDate

        #region CreateTime

        public event EventHandler CreateTimeChanged
        {
            add
            {
                createTimeChangedHandler += value;
            }

            remove
            {
                createTimeChangedHandler -= value;
            }
        }

        [TimeType]
        public DateTime CreateTime
        {
            get
            {
                return _createTime;
            }

            set
            {
                // DateTime equality compares ticks and ignores Kind, so a value with the same
                // ticks but a different Kind is treated as unchanged and is not stored.
                if (_createTime != value)
                {
                    _createTime = value;
                    if (createTimeChangedHandler != null && RaiseEvents)
                    {
                        createTimeChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion CreateTime
    }
}
