/*
 * Serves as an inert session: its single shared instance reports request zero, no warnings or
 * errors and IsNull true, and ignores every step and release.
 */
namespace CylaLia.LabelPrinting.Core.ProcessLog
{
    internal sealed class NullRequestProcessSession : IRequestProcessSession
    {
        public static readonly NullRequestProcessSession Instance = new NullRequestProcessSession();

        /// <summary>
        /// Private constructor leaves Instance the only object.
        /// </summary>
        private NullRequestProcessSession() { }

        public long RequestId { get { return 0L; } }
        public ProcessWorkflow Workflow { get { return ProcessWorkflow.Label; } }
        public bool IsNull { get { return true; } }
        public int WarningCount { get { return 0; } }
        public int ErrorCount { get { return 0; } }

        public void Step(ProcessPhase phase, string step, StepStatus status, string detail = null, System.TimeSpan? duration = null) { }
        public void Release() { }
    }
}
