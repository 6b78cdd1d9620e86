/*
 * Wraps a shared request session under a fixed workflow: Step forwards with this workflow instead
 * of the log's current one, while request id, warning and error counts and Release pass straight
 * through to the underlying session.
 */
namespace CylaLia.LabelPrinting.Core.ProcessLog
{
    internal sealed class WorkflowSession : IRequestProcessSession
    {
        private readonly RequestProcessSession session;
        private readonly ProcessWorkflow workflow;

        internal WorkflowSession(RequestProcessSession session, ProcessWorkflow workflow)
        {
            this.session = session;
            this.workflow = workflow;
        }

        public long RequestId { get { return session.RequestId; } }
        public ProcessWorkflow Workflow { get { return workflow; } }
        public bool IsNull { get { return false; } }
        public int WarningCount { get { return session.WarningCount; } }
        public int ErrorCount { get { return session.ErrorCount; } }

        public void Step(ProcessPhase phase, string step, StepStatus status,
                         string detail = null, System.TimeSpan? duration = null)
        {
            session.Step(workflow, phase, step, status, detail, duration);
        }

        /// <summary>
        /// Decrements the shared session's holder count; the wrapper keeps no count of its own.
        /// </summary>
        public void Release() { session.Release(); }
    }
}
