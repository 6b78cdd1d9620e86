/*
 * Holds one task's scheduling times for five phases (change-over, queue, run, setup and stock),
 * each as a duration and effort span plus a start and end timestamp. A new instance starts with
 * every timestamp at DateTime.MinValue and every span at zero, and ZERO builds such an instance
 * afresh on each read. The copy members carry different amounts: the ITimes constructor and
 * GetInfoClass take all twenty values, CopyTimes and Copy take effort, start and end but not
 * duration, and CopyBaseTimes and CopyTo take only the five efforts. Each copy writes through the
 * target's interface setters, so the target object itself changes.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.Scheduling.Task
{
    [Log("extreeme")]
    internal class BaseTimes : ITimes, ITimesBase
    {
        #region properties

        /// <summary>
        /// Each phase repeats the same four-property pattern, and nothing in this class computes an
        /// End from a Start plus a Duration or checks that End is not before Start.
        /// </summary>
        public System.TimeSpan ChangeOverDuration { get; set; }

        public System.TimeSpan ChangeOverEffort { get; set; }

        public System.DateTime ChangeOverEnd { get; set; }

        public System.DateTime ChangeOverStart { get; set; }

        public System.TimeSpan QueueDuration { get; set; }

        public System.TimeSpan QueueEffort { get; set; }

        public System.DateTime QueueEnd { get; set; }

        public System.DateTime QueueStart { get; set; }

        public System.TimeSpan RunDuration { get; set; }

        public System.TimeSpan RunEffort { get; set; }

        public System.DateTime RunEnd { get; set; }

        public System.DateTime RunStart { get; set; }

        public System.TimeSpan SetupDuration { get; set; }

        public System.TimeSpan SetupEffort { get; set; }

        public System.DateTime SetupEnd { get; set; }

        public System.DateTime SetupStart { get; set; }

        public System.TimeSpan StockDuration { get; set; }

        public System.TimeSpan StockEffort { get; set; }

        public System.DateTime StockEnd { get; set; }

        public System.DateTime StockStart { get; set; }

        #endregion properties

        #region BaseTimes

        /// <summary>
        /// Gets the BaseTime with zero values.
        /// </summary>
        /// <value>
        /// The zero.
        /// </value>
        public static BaseTimes ZERO => new BaseTimes();

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseTimes"/> class.
        /// </summary>
        public BaseTimes()
        {
            // The chained assignment gives all ten timestamps the same value, so DateTime.MinValue
            // can serve as the "not set" marker that ZERO relies on.
            StockStart = StockEnd = RunStart = RunEnd = SetupStart = SetupEnd = QueueStart = QueueEnd = ChangeOverStart = ChangeOverEnd = DateTime.MinValue;
            StockEffort = StockDuration = SetupDuration = SetupEffort = RunEffort = RunDuration = QueueEffort = QueueDuration = ChangeOverEffort = ChangeOverDuration = TimeSpan.Zero;
        }

        /// <summary>
        /// Method for coping time information
        /// </summary>
        /// <param name="from">starting ITime object</param>
        /// <param name="to">destined ITime object where copied values will be written</param>
        public static void CopyTimes(ITimes from, ref ITimes to)
        {
            // Only effort, start and end are copied, so the five Duration properties of to keep
            // whatever they held before. If from and to are the same object, the values stay
            // unchanged, and a null argument throws NullReferenceException on this first access.
            to.ChangeOverEffort = from.ChangeOverEffort;
            to.ChangeOverStart = from.ChangeOverStart;
            to.ChangeOverEnd = from.ChangeOverEnd;

            to.QueueEffort = from.QueueEffort;
            to.QueueEnd = from.QueueEnd;
            to.QueueStart = from.QueueStart;

            to.RunEffort = from.RunEffort;
            to.RunEnd = from.RunEnd;
            to.RunStart = from.RunStart;

            to.SetupEffort = from.SetupEffort;
            to.SetupEnd = from.SetupEnd;
            to.SetupStart = from.SetupStart;

            to.StockEffort = from.StockEffort;
            to.StockEnd = from.StockEnd;
            to.StockStart = from.StockStart;
        }

        /// <summary>
        /// Method for coping time information
        /// </summary>
        /// <param name="from">starting ITimeBase object</param>
        /// <param name="to">destined ITimeBase object where copied values will be written</param>
        public static void CopyBaseTimes(ITimesBase from, ref ITimesBase to)
        {
            // Only the five efforts move here; the timestamps and durations of to are left
            // untouched, which matches what CopyTo does with this instance as the source.
            to.ChangeOverEffort = from.ChangeOverEffort;
            to.QueueEffort = from.QueueEffort;
            to.RunEffort = from.RunEffort;
            to.SetupEffort = from.SetupEffort;
            to.StockEffort = from.StockEffort;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseTimes"/> class.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public BaseTimes(ITimes parameter)
        {
            // Unlike CopyTimes and Copy, this constructor also takes the five durations, so the
            // new instance matches all twenty values of parameter.
            ChangeOverDuration = parameter.ChangeOverDuration;
            ChangeOverEffort = parameter.ChangeOverEffort;
            ChangeOverStart = parameter.ChangeOverStart;
            ChangeOverEnd = parameter.ChangeOverEnd;

            QueueDuration = parameter.QueueDuration;
            QueueEffort = parameter.QueueEffort;
            QueueEnd = parameter.QueueEnd;
            QueueStart = parameter.QueueStart;

            RunDuration = parameter.RunDuration;
            RunEffort = parameter.RunEffort;
            RunEnd = parameter.RunEnd;
            RunStart = parameter.RunStart;

            SetupDuration = parameter.SetupDuration;
            SetupEffort = parameter.SetupEffort;
            SetupEnd = parameter.SetupEnd;
            SetupStart = parameter.SetupStart;

            StockDuration = parameter.StockDuration;
            StockEffort = parameter.StockEffort;
            StockEnd = parameter.StockEnd;
            StockStart = parameter.StockStart;
        }

        /// <summary>
        /// Copies the specified BaseTime information to another BaseTime.
        /// </summary>
        /// <param name="obj">The object.</param>
        public void Copy(ITimes obj)
        {
            // Values flow from this instance into obj, the opposite direction to the constructor,
            // and obj's durations are not written.
            obj.ChangeOverEffort = ChangeOverEffort;
            obj.ChangeOverStart = ChangeOverStart;
            obj.ChangeOverEnd = ChangeOverEnd;

            obj.QueueEffort = QueueEffort;
            obj.QueueEnd = QueueEnd;
            obj.QueueStart = QueueStart;

            obj.RunEffort = RunEffort;
            obj.RunEnd = RunEnd;
            obj.RunStart = RunStart;

            obj.SetupEffort = SetupEffort;
            obj.SetupEnd = SetupEnd;
            obj.SetupStart = SetupStart;

            obj.StockEffort = StockEffort;
            obj.StockEnd = StockEnd;
            obj.StockStart = StockStart;
        }

        /// <summary>
        /// Gets the information class.
        /// </summary>
        /// <returns></returns>
        public ITimes GetInfoClass()
        {
            // DateTime and TimeSpan are value types, so the returned snapshot shares no state with
            // this instance, and later changes to either one leave the other as it was.
            return new BaseTimes(this);
        }

        #endregion BaseTimes

        #region ITimesBase

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="to">To.</param>
        public void CopyTo(ITimesBase to)
        {
            // Same five effort assignments as CopyBaseTimes, with this instance as the source.
            to.ChangeOverEffort = ChangeOverEffort;
            to.QueueEffort = QueueEffort;
            to.RunEffort = RunEffort;
            to.SetupEffort = SetupEffort;
            to.StockEffort = StockEffort;
        }

        #endregion ITimesBase
    }
}
