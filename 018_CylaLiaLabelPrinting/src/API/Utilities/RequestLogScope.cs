using System;
using NLog;

namespace CylaLia.LabelPrinting.API.Utilities
{
    /// <summary>
    /// Runs a worker's code with the request id in the log context (NLog's mapped diagnostics context,
    /// ${mdlc:item=RequestId}); report requests carry their own id range.
    /// </summary>
    public static class RequestLogScope
    {
        /// <summary>Report requests are logged under the negative id, so they never mix with label requests.</summary>
        public static long ReportId(long requestId)
        {
            return -Math.Abs(requestId);
        }

        public static void WithRequestId(long requestId, Action action)
        {
            using (MappedDiagnosticsLogicalContext.SetScoped("RequestId", requestId))
                action();
        }
    }
}
