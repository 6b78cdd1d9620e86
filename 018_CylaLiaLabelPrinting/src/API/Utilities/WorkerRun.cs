using CylaLia.LabelPrinting.Core;
using System;
using System.Threading;

namespace CylaLia.LabelPrinting.API.Utilities
{
    /// <summary>
    /// Runs a request worker with two handlers: one that reports the worker's failure and one that
    /// cleans up afterwards.
    ///
    /// A fault cannot escape it. Cleanup runs whatever the outcome. A step that throws while
    /// reporting or cleaning up is logged, and the reported result is not lost because of it.
    /// </summary>
    public static class WorkerRun
    {
        /// <summary>
        /// Null onFailure is allowed and means the failure is swallowed without a report; null work
        /// or cleanup is rejected before anything runs.
        /// </summary>
        public static void Execute(Action work, Action<Exception>? onFailure, Action cleanup)
        {
            if (work == null) throw new ArgumentNullException(nameof(work));
            if (cleanup == null) throw new ArgumentNullException(nameof(cleanup));

            try
            {
                work();
            }
            catch (ThreadAbortException)
            {
                // Cancellation is a transition of its own and is not reported as a failure.
                throw;
            }
            catch (Exception failure)
            {
                // Only the report is made here; the exception is not rethrown, so the caller of
                // Execute never sees a worker fault.
                Report(onFailure, failure);
            }
            finally
            {
                // Runs after the report, and also after a ThreadAbortException, so a reservation
                // taken for the worker is given back on every path.
                Cleanup(cleanup);
            }
        }

        private static void Report(Action<Exception>? onFailure, Exception failure)
        {
            if (onFailure == null) return;

            try
            {
                onFailure(failure);
            }
            catch (Exception reportingFailure)
            {
                // Logged rather than thrown, because a throw here would skip nothing but would
                // escape Execute and break the no-fault rule.
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                    SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(reportingFailure, "Error while reporting a failed request worker"));
            }
        }

        private static void Cleanup(Action cleanup)
        {
            try
            {
                // A throwing cleanup is logged only; its later steps do not run, so cleanup should
                // release its most important resource first.
                cleanup();
            }
            catch (Exception cleanupFailure)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                    SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(cleanupFailure, "Error while cleaning up after a request worker"));
            }
        }
    }
}
