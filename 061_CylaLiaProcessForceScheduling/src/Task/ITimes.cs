/*
 * Interfaces for a task's timing. ITimesBase holds one effort span for each phase (queue,
 * change-over, setup, run, stock) and can copy them to another instance. ITimes adds a start and
 * end timestamp for each phase, read-only durations, and a way to get an info object of the same
 * interface.
 */
using System;

namespace CylaLia.ProcessForce.Scheduling.Task {

public interface ITimes : ITimesBase
{
            DateTime QueueStart { get; set; }
            DateTime QueueEnd { get; set; }
            DateTime ChangeOverStart { get; set; }
            DateTime ChangeOverEnd { get; set; }
            DateTime SetupStart { get; set; }
            DateTime SetupEnd { get; set; }
            DateTime RunStart { get; set; }
            DateTime RunEnd { get; set; }
            DateTime StockStart { get; set; }
            DateTime StockEnd { get; set; }

            TimeSpan QueueDuration { get; }
            TimeSpan ChangeOverDuration { get; }
            TimeSpan SetupDuration { get; }
            TimeSpan RunDuration { get; }
            TimeSpan StockDuration { get; }
            ITimes GetInfoClass();
}

public interface ITimesBase
{
     TimeSpan RunEffort { get; set; }
        TimeSpan SetupEffort { get; set; }
TimeSpan ChangeOverEffort { get; set; }
     TimeSpan StockEffort { get; set; }
       
TimeSpan QueueEffort { get; set; }
   
        /// <summary>
        /// The target only has to be an ITimesBase, so the copy can cover only the effort spans and
        /// not the timestamps.
        /// </summary>
        void CopyTo(ITimesBase to);
}
}
