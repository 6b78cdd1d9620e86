/*
 * Holds one resource step split into queue, setup, run, stock and change-over phases, each with
 * start, end, duration and effort. All phases but change-over also carry a time value and a rate
 * type. Clone gives a shallow copy, CopyTo and GetInfoClass hand this task to BaseTimes helpers,
 * and Clean only drops the Information reference.
 */
using CylaLia.ProcessForce.Scheduling.Informations;
using CylaLia.ProcessForce.Scheduling.Settings;
using System;

namespace CylaLia.ProcessForce.Scheduling.Task.Impl
{
    internal partial class StandardResourceTask : IResourceTask
    {
        public double AlreadyWorkedQuantity { get; set; }
        public int BaseResourceLine { get; set; }
        public TimeSpan ChangeOverDuration { get; set; }
        public TimeSpan ChangeOverEffort { get; set; }
        public DateTime ChangeOverEnd { get; set; }
        public DateTime ChangeOverStart { get; set; }
        public double CycleCapacity { get; set; }
        public int DocEntry { get; set; }
        public int DocNumber { get; set; }
        public DateTime Finish { get; set; }
        public bool HasCycles { get; set; }
        public Guid ID { get; set; }
        public ITaskInformations Information { get; set; }
        public Guid MachineID { get; set; }
        public int NrOfResources { get; set; }
        public IBaseTask Parent { get; set; }
        public double Quantity { get; set; }
        public TimeSpan QueueDuration { get; set; }
        public TimeSpan QueueEffort { get; set; }
        public DateTime QueueEnd { get; set; }
        public RateType QueueRate { get; set; }
        public DateTime QueueStart { get; set; }
        public double QueueTime { get; set; }
        public string ResourceCode { get; set; }
        public TimeSpan RunDuration { get; set; }
        public TimeSpan RunEffort { get; set; }
        public DateTime RunEnd { get; set; }
        public RateType RunRate { get; set; }
        public DateTime RunStart { get; set; }
        public double RunTime { get; set; }
        public TimeSpan SetupDuration { get; set; }
        public TimeSpan SetupEffort { get; set; }
        public DateTime SetupEnd { get; set; }
        public RateType SetupRate { get; set; }
        public DateTime SetupStart { get; set; }
        public double SetupTime { get; set; }
        public DateTime Start { get; set; }
        public TaskStatus Status { get; set; }
        public TimeSpan StockDuration { get; set; }
        public TimeSpan StockEffort { get; set; }
        public DateTime StockEnd { get; set; }
        public RateType StockRate { get; set; }
        public DateTime StockStart { get; set; }
        public double StockTime { get; set; }
        public TaskState TaskState { get; set; }

        /// <summary>
        /// MemberwiseClone copies value members such as dates, spans and Guids. The Information and
        /// Parent objects stay shared with the original, while a later Clean on the clone nulls
        /// only the clone's own Information field.
        /// </summary>
        public object Clone()
        {
            object rObj = MemberwiseClone();
            return rObj;
        }

        public void CopyTo(ITimesBase to)
        {
            // The parameter is passed on by ref, but `to` is itself a by-value parameter, so if
            // BaseTimes reassigns it the caller's variable still points at its original object.
            BaseTimes.CopyBaseTimes(this, ref to);
        }

        public ITimes GetInfoClass()
        {
            ITimes infoClass = new BaseTimes(this);
            return infoClass;
        }

        /// <summary>
        /// Unlike the order's Clean, this ignores recurrentlyAll and leaves Parent set. Assigning
        /// null to the auto-property cannot throw, so the result is true.
        /// </summary>
        public bool Clean(bool recurrentlyAll = false)
        {
            try
            {
                Information = null;
            }
            catch { return false; }
            return true;
        }
    }
}
