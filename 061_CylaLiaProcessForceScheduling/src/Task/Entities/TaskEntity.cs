/*
 * Holds a scheduled task's five effort spans and the start and end times of its queue,
 * change-over, setup, run and stock phases, with every property write going through the base
 * class's Changing/Changed pair. Changing can reject a write or replace the value, and Changed is
 * then told the old and new values. Phase durations are not stored but computed on each read as
 * end minus start. CopyToData pushes the base state and then the five efforts into Data, and
 * RegisterInOperation links the task and its parent operation in both directions.
 */
#region

using CylaLia.ProcessForce.Scheduling.Task.Notifier;
using PostSharp.Patterns.Diagnostics;
using System;

#endregion

namespace CylaLia.ProcessForce.Scheduling.Task.Entities
{
    [Log]
    internal partial class TaskEntity : BaseEntity, ITaskEntity
    {
        /// <summary>
        /// Effort fields start at TimeSpan.Zero. They are copied to the exchange data by CopyTo,
        /// unlike the phase timestamps.
        /// </summary>
        private TimeSpan _ChangeOverEffort;
        private IOperationEntity _Operation;
        private TimeSpan _QueueEffort;
        private TimeSpan _RunEffort;
        private TimeSpan _SetupEffort;
        private TimeSpan _StockEffort;

        #region Fields

        /// <summary>
        /// Phase timestamps default to DateTime.MinValue, so a phase whose start and end were never
        /// set reports a duration of zero.
        /// </summary>
        private DateTime _QueueStart;
        private DateTime _QueueEnd;
        private DateTime _ChangeOverStart;
        private DateTime _ChangeOverEnd;
        private DateTime _SetupStart;
        private DateTime _SetupEnd;
        private DateTime _RunStart;
        private DateTime _RunEnd;
        private DateTime _StockStart;
        private DateTime _StockEnd;

        #endregion Fields
        public TimeSpan ChangeOverEffort
        {
            get => _ChangeOverEffort;

            set
            {
                object newValue;
                // Changing decides whether the write goes ahead and hands back the value to store
                // through newValue. The field gets newValue rather than value, so the stored value
                // can differ from what the caller assigned. When Changing returns false, the field
                // stays as it was and Changed is not called.
                if (Changing(nameof(ChangeOverEffort), _ChangeOverEffort, value, out newValue, CurrentChangeOptions))
                {
                    // The old value is captured before the assignment so that Changed receives
                    // both the previous and the new value.
                    dynamic oldValue = _ChangeOverEffort;
                    // The cast to dynamic makes the conversion from object to TimeSpan happen at
                    // runtime. A newValue of an incompatible type throws a runtime binder
                    // exception here, before Changed is reached.
                    _ChangeOverEffort = (dynamic)newValue;
                    Changed(nameof(ChangeOverEffort), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }
        }
        public IOperationEntity Operation
        {
            get => _Operation;
            set
            {
                object newValue;
                // The same veto-or-replace pattern as the effort setters. A value substituted by
                // Changing is the one later used by RegisterInOperation.
                if (Changing(nameof(Operation), _Operation, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _Operation;
                    _Operation = (dynamic)newValue;
                    Changed(nameof(Operation), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }
        }
        public TimeSpan QueueEffort
        {
            get => _QueueEffort;

            set
            {
                object newValue;
                // Same Changing/Changed sequence as ChangeOverEffort, applied to the queue effort.
                if (Changing(nameof(QueueEffort), _QueueEffort, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _QueueEffort;
                    _QueueEffort = (dynamic)newValue;
                    Changed(nameof(QueueEffort), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }
        }
        public TimeSpan RunEffort
        {
            get => _RunEffort;
            set
            {
                object newValue;
                // Same guarded write for the run effort.
                if (Changing(nameof(RunEffort), _RunEffort, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _RunEffort;
                    _RunEffort = (dynamic)newValue;
                    Changed(nameof(RunEffort), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }
        }
        public TimeSpan SetupEffort
        {
            get => _SetupEffort;
            set
            {
                object newValue;
                // Same guarded write for the setup effort.
                if (Changing(nameof(SetupEffort), _SetupEffort, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _SetupEffort;
                    _SetupEffort = (dynamic)newValue;
                    Changed(nameof(SetupEffort), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }
        }
        public TimeSpan StockEffort
        {
            get => _StockEffort;
            set
            {
                object newValue;
                // Same guarded write for the stock effort.
                if (Changing(nameof(StockEffort), _StockEffort, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _StockEffort;
                    _StockEffort = (dynamic)newValue;
                    Changed(nameof(StockEffort), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }
        }

        #region Properties
        /// <summary>
        /// The as cast yields null when BaseData is not an IResourceTask, so CopyToData needs the
        /// exchange data to implement that interface.
        /// </summary>
        public IResourceTask Data => BaseData as IResourceTask;

        public DateTime QueueStart
        {
            get => _QueueStart;
            set
            {
                object newValue;
                // Each timestamp setter follows the effort pattern: the write goes ahead only if
                // Changing allows it, and it stores the value Changing returns.
                if (Changing(nameof(QueueStart), _QueueStart, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _QueueStart;
                    _QueueStart = (dynamic)newValue;
                    Changed(nameof(QueueStart), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }

        }

        public DateTime QueueEnd
        {
            get => _QueueEnd;
            set
            {
                object newValue;
                // Setting QueueEnd before QueueStart is not blocked here, so QueueDuration can
                // briefly be negative while the times are being updated.
                if (Changing(nameof(QueueEnd), _QueueEnd, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _QueueEnd;
                    _QueueEnd = (dynamic)newValue;
                    Changed(nameof(QueueEnd), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }

        }

        public DateTime ChangeOverStart
        {
            get => _ChangeOverStart;
            set
            {
                object newValue;
                // Change-over start, same guarded write.
                if (Changing(nameof(ChangeOverStart), _ChangeOverStart, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _ChangeOverStart;
                    _ChangeOverStart = (dynamic)newValue;
                    Changed(nameof(ChangeOverStart), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }

        }

        public DateTime ChangeOverEnd
        {
            get => _ChangeOverEnd;
            set
            {
                object newValue;
                if (Changing(nameof(ChangeOverEnd), _ChangeOverEnd, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _ChangeOverEnd;
                    _ChangeOverEnd = (dynamic)newValue;
                    Changed(nameof(ChangeOverEnd), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }

        }

        public DateTime SetupStart
        {
            get => _SetupStart;
            set
            {
                object newValue;
                // Setup start, same guarded write.
                if (Changing(nameof(SetupStart), _SetupStart, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _SetupStart;
                    _SetupStart = (dynamic)newValue;
                    Changed(nameof(SetupStart), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }

        }

        public DateTime SetupEnd
        {
            get => _SetupEnd;
            set
            {
                object newValue;
                if (Changing(nameof(SetupEnd), _SetupEnd, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _SetupEnd;
                    _SetupEnd = (dynamic)newValue;
                    Changed(nameof(SetupEnd), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }

        }

        public DateTime RunStart
        {
            get => _RunStart;
            set
            {
                object newValue;
                // Run start, same guarded write.
                if (Changing(nameof(RunStart), _RunStart, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _RunStart;
                    _RunStart = (dynamic)newValue;
                    Changed(nameof(RunStart), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }

        }

        public DateTime RunEnd
        {
            get => _RunEnd;
            set
            {
                object newValue;
                if (Changing(nameof(RunEnd), _RunEnd, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _RunEnd;
                    _RunEnd = (dynamic)newValue;
                    Changed(nameof(RunEnd), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }

        }

        public DateTime StockStart
        {
            get => _StockStart;
            set
            {
                object newValue;
                // Stock start, same guarded write.
                if (Changing(nameof(StockStart), _StockStart, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _StockStart;
                    _StockStart = (dynamic)newValue;
                    Changed(nameof(StockStart), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }

        }

        public DateTime StockEnd
        {
            get => _StockEnd;
            set
            {
                object newValue;
                if (Changing(nameof(StockEnd), _StockEnd, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _StockEnd;
                    _StockEnd = (dynamic)newValue;
                    Changed(nameof(StockEnd), oldValue, (dynamic)newValue, CurrentChangeOptions);
                }
            }

        }
        #endregion
        #region Duration
        /// <summary>
        /// Computed on every read, so it always reflects the current start and end. Example: a
        /// start of 08:00 and an end of 09:30 give 01:30:00. An end earlier than the start gives a
        /// negative TimeSpan.
        /// </summary>
        public TimeSpan QueueDuration => QueueEnd - QueueStart;

        public TimeSpan ChangeOverDuration => ChangeOverEnd - ChangeOverStart;

        public TimeSpan SetupDuration => SetupEnd - SetupStart;

        /// <summary>
        /// Run phase length, end minus start. The same rules apply as for QueueDuration.
        /// </summary>
        public TimeSpan RunDuration => RunEnd - RunStart;

        public TimeSpan StockDuration => StockEnd - StockStart;
        #endregion
        /// <summary>
        /// Both arguments go straight to BaseEntity. No efforts or times are set, so they start at
        /// their defaults until assigned.
        /// </summary>
        public TaskEntity(IBaseTask _exchangeData, ISchedulingContainer container)
            : base(_exchangeData, container)
        {
        }


        #region Methods

        /// <summary>
        /// Intentionally empty here, so initialization leaves this entity's fields untouched.
        /// </summary>
        public override void Initialize()
        { }

        /// <summary>
        /// The base copy runs first, and then the five efforts are written onto Data. A null Data
        /// makes CopyTo throw on its first assignment.
        /// </summary>
        public override void CopyToData()
        {
            base.CopyToData();
            CopyTo(Data);
        }

        /// <summary>
        /// Only the base copy runs. The efforts and phase times are not read back from Data by this
        /// method.
        /// </summary>
        public override void CopyFromData()
        {
            base.CopyFromData();
        }

        /// <summary>
        /// Returns a new BaseTimes built around this entity on every call.
        /// </summary>
        public ITimes GetInfoClass() { return new BaseTimes(this); }

        /// <summary>
        /// Copies only the five effort spans. The phase timestamps and Operation are not
        /// transferred. Each value is written through the target's own setters.
        /// </summary>
        public void CopyTo(ITimesBase to)
        {
            to.ChangeOverEffort = ChangeOverEffort;
            to.QueueEffort = QueueEffort;
            to.RunEffort = RunEffort;
            to.SetupEffort = SetupEffort;
            to.StockEffort = StockEffort;
        }

        public void RegisterInOperation(IOperationEntity parentOperation)
        {
            // The assignment runs through the guarded setter, so Operation may end up as a
            // substituted value or keep its old value if Changing rejects the write.
            Operation = parentOperation;
            // RegisterTask is called on the Operation property, not on the parameter. The task is
            // therefore registered with whatever operation the setter actually stored, and a null
            // stored there throws.
            Operation.RegisterTask(this);
        }


        #endregion Methods
    }
}
