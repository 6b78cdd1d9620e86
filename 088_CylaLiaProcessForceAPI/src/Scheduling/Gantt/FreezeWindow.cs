using System;

namespace CylaLia.ProcessForce.API.Scheduling.Gantt
{
    public static class FreezeWindow
    {
        /// <summary>
        /// Finish to freeze when pinning: the current finish, or a recomputed one if the finish lies before the start.
        /// </summary>
        public static DateTime GetFinishToPin(DateTime start, DateTime finish, Func<DateTime> computeFinish)
        {
            // Equal start and finish are kept; computeFinish runs only for an inverted range.
            if (finish < start) return computeFinish();
            return finish;
        }
    }
}
