using System;

namespace CylaLia.LabelPrinting.Core.ProcessLog
{
    /// <summary>
    /// The numeric values follow the processing order, from Received through Finished.
    /// </summary>
    public enum ProcessPhase
    {
        Received = 0,
        Templates = 1,
        Parameters = 2,
        Render = 3,
        Print = 4,
        Finished = 5,

        // Other names of the same phases, kept for the process log: a phase is written by name (ToString, which may
        // give any of these names) to the log files and the request steps API, and read back with Enum.TryParse.
        RequestLoaded = Received, Started = Received, Validation = Received,
        TemplateMatching = Templates,
        Resolving = Parameters,
        LabelRenderedForPrint = Render,
        TransmissionToPrinter = Print, ReportPrint = Print, PrintingFinished = Print, CounterPostingFinished = Print,
        RequestCompleted = Finished
    }

    public enum ProcessWorkflow
    {
        Label = 0,
        Report = 1,

        // Other names of the same workflows, kept for the process log (see ProcessPhase).
        RequestProcessing = Label,
        ReportingRequest = Report
    }

    public enum StepStatus
    {
        OK = 0,
        Warning = 1,
        Error = 2,
        Skipped = 3,
        Pending = 4,
        Unknown = 5,

        // Other names of the same outcomes, kept for the process log (see ProcessPhase).
        Ok = OK, Success = OK, Succeeded = OK, Done = OK, Completed = OK, Verified = OK,
        Failed = Error, Failure = Error,
        NotApplicable = Skipped
    }

    /// <summary>
    /// IsNull marks a session whose Step calls record nothing. WarningCount and ErrorCount count
    /// the steps logged with those statuses.
    /// </summary>
    public interface IRequestProcessSession
    {
        long RequestId { get; }
        ProcessWorkflow Workflow { get; }
        bool IsNull { get; }
        int WarningCount { get; }
        int ErrorCount { get; }

        /// <summary>
        /// Duration is optional, and null means it was not measured.
        /// </summary>
        void Step(ProcessPhase phase, string step, StepStatus status,
            string detail = null, TimeSpan? duration = null);

        /// <summary>
        /// Ends the session; Step is not expected to be called after this.
        /// </summary>
        void Release();
    }
}
