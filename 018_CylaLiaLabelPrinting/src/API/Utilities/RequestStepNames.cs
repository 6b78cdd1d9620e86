/*
 * Fixed descriptions for the steps of label and report request processing, with report steps held
 * in separate constants from label steps. Because they are const, callers in other assemblies
 * embed the text at compile time and must be rebuilt to see a change.
 */
namespace CylaLia.LabelPrinting.API.Utilities
{
    public static class RequestStepNames
    {
        public const string RequestCreated = "Request has been created";
        /// <summary>
        /// Report counterparts are separate constants, so label and report steps can be told apart
        /// by their text alone.
        /// </summary>
        public const string ReportRequestCreated = "Report request has been created";
        public const string CompanyChecked = "Company is validated";
        public const string PrinterChecked = "Printer is validated";
        public const string TemplateMatched = "Template has been found";
        public const string LabelDesignFound = "Label design file has been found";
        public const string ReportDesignFound = "Report design file has been found";
        public const string ParametersLoaded = "Label parameters have been found";
        public const string ReportParametersLoaded = "Report parameters have been found";
        public const string ResolvingParameters = "Resolving label parameters";
        public const string ResolvingReportParameters = "Resolving report parameters";
        public const string ParametersResolved = "Label parameters have been resolved";
        public const string ReportParametersResolved = "Report parameters have been resolved";
        public const string PrintTaskStarted = "Label print process has been started";
        public const string LabelDesignPrepared = "Label design file has been prepared";
        public const string SentToPrinter = "Label has been sent to printer";
        /// <summary>
        /// Unlike its neighbours, this text names an action rather than a completed step.
        /// </summary>
        public const string PdfExport = "Export label as PDF";
        public const string PrintTaskFinished = "Label print process has been finished";
        public const string ReportProcessingStarted = "Report processing has been started";
        public const string ReportProcessingFinished = "Report processing has been finished";
        /// <summary>
        /// Describes a failure rather than progress.
        /// </summary>
        public const string ReportParameterNotSet = "Report parameter could not be set";
        public const string ReportEmailSent = "Report e-mail sent";
        public const string ReportAttached = "Attach report to SAP transaction";
        public const string RequestFinished = "Label request processing has been finished";
        public const string ReportRequestFinished = "Report request processing has been finished";
    }
}
