/*
 * Records the numbered steps of one request and counts the pipelines holding it. Join and Release
 * adjust that count under one lock; when it reaches zero Release stamps a close time, which
 * HasExpired compares with a retention period and a later Join clears. Each Step writes an entry
 * through the log's writer.
 */
namespace CylaLia.LabelPrinting.Core.ProcessLog
{
    internal sealed class RequestProcessSession : IRequestProcessSession
    {
        private readonly RequestProcessLog log;
        private readonly long requestId;
        private readonly object gate = new object();

        private ProcessLogFile file;
        private int seq;
        private int pipelines;
        private int warnings;
        private int errors;
        private System.DateTime? closedAt;

        internal RequestProcessSession(long requestId, RequestProcessLog log)
        {
            this.requestId = requestId;
            this.log = log;
        }

        public long RequestId { get { return requestId; } }
        public ProcessWorkflow Workflow { get { return RequestProcessLog.CurrentWorkflow; } }
        public bool IsNull { get { return false; } }
        public int WarningCount { get { return System.Threading.Volatile.Read(ref warnings); } }
        public int ErrorCount { get { return System.Threading.Volatile.Read(ref errors); } }

        internal void Join()
        {
            lock (gate)
            {
                pipelines++;
                closedAt = null;
            }
        }

        public void Release()
        {
            lock (gate)
            {
                // Extra releases cannot push the count below zero, but releasing at zero still
                // restamps the close time.
                if (pipelines > 0) pipelines--;
                if (pipelines == 0) closedAt = log.Now();
            }
        }

        internal bool HasExpired(System.DateTime now, System.TimeSpan retention)
        {
            // A joined session never expires, since closedAt stays null until the count reaches
            // zero.
            lock (gate) { return closedAt.HasValue && (now - closedAt.Value) > retention; }
        }

        public void Step(ProcessPhase phase, string step, StepStatus status,
                         string detail = null, System.TimeSpan? duration = null)
        {
            Step(RequestProcessLog.CurrentWorkflow, phase, step, status, detail, duration);
        }

        internal void Step(ProcessWorkflow workflow, ProcessPhase phase, string step, StepStatus status,
                           string detail = null, System.TimeSpan? duration = null)
        {
            try
            {
                lock (gate)
                {
                    // Seq increments inside the lock, so entries are numbered 1, 2, 3 in write
                    // order; duration becomes seconds rounded to three places, e.g. 1.23456 s
                    // gives 1.235.
                    var entry = new ProcessStep
                    {
                        Timestamp = log.Now(),
                        RequestId = requestId,
                        Seq = ++seq,
                        Workflow = workflow,
                        Phase = phase,
                        Step = step,
                        Status = status,
                        Detail = detail,
                        Duration = duration.HasValue ? System.Math.Round(duration.Value.TotalSeconds, 3) : (double?)null
                    };

                    // The first step binds a file and keeps it; later steps append to that same
                    // file.
                    if (file == null)
                        file = log.Writer.BindAndAppend(entry);
                    else
                        log.Writer.Append(file, entry);
                }

                // Counters use Interlocked here and Volatile in the getters, so they are read
                // without taking gate.
                if (status == StepStatus.Warning) System.Threading.Interlocked.Increment(ref warnings);
                else if (status == StepStatus.Error) System.Threading.Interlocked.Increment(ref errors);
            }
            catch (System.Exception ex)
            {
                // Logging failures go to the log instead of the caller, and the counters are then
                // left unchanged.
                log.ReportFailure(ex);
            }
        }
    }
}
