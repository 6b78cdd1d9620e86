using System;

namespace CylaLia.LabelPrinting.Core.ProcessLog
{
    /// <summary>
    /// One outcome of a processing step of a request - a row of the per-request
    /// progress CSV.
    /// </summary>
    public sealed class ProcessStep
    {
        /// <summary>
        /// When read back by ProcessLogReader, precision is milliseconds, with no time zone kind.
        /// </summary>
        public DateTime Timestamp { get; set; }
        public long RequestId { get; set; }
        /// <summary>
        /// Orders the steps of one request; Search uses it as the last tie-break.
        /// </summary>
        public int Seq { get; set; }

        /// <summary>Which service runs the request.</summary>
        public ProcessWorkflow Workflow { get; set; }

        /// <summary>The processing phase of the step.</summary>
        public ProcessPhase Phase { get; set; }

        /// <summary>
        /// The step name, as written.
        /// </summary>
        public string Step { get; set; }

        public StepStatus Status { get; set; }

        /// <summary>The reason for the outcome.</summary>
        public string Detail { get; set; }

        /// <summary>The step's own duration in seconds, when it knows one.</summary>
        public double? Duration { get; set; }
    }
}
