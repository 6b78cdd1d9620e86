using System;
using System.Globalization;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.ProcessLog;

namespace CylaLia.LabelPrinting.API.Utilities
{
    /// <summary>
    /// Builds the human-readable text shown on ProcessLog steps. Pure string
    /// building: no SAP, no service, no engine.
    ///
    /// A blank value always renders as "(none)".
    /// </summary>
    public static class RequestStepText
    {
        /// <summary>
        /// Shown in place of any null, empty or whitespace-only value.
        /// </summary>
        private const string None = "(none)";

        public static string RequestCreated(string requester, string transactionType, bool isReprint)
        {
            // The transaction type is passed through SapTransactionNames.Describe before quoting.
            var text = string.Format("Requester={0}; Transaction={1}",
                Quote(requester), Quote(SapTransactionNames.Describe(transactionType)));
            return isReprint ? text + "; Reprint" : text;
        }

        public static string TemplateMatched(string templateName, string requester,
                                             string transactionType, int ruleEntry)
        {
            return string.Format("Requester={0}; Transaction={1}; Template={2}; RuleEntry={3}",
                Quote(requester), Quote(SapTransactionNames.Describe(transactionType)),
                Quote(templateName), ruleEntry);
        }

        public static string ReportTemplateMatched(string report, string requester, string transactionType)
        {
            return string.Format("Requester={0}; Transaction={1}; Report={2}",
                Quote(requester), Quote(SapTransactionNames.Describe(transactionType)), Quote(report));
        }

        public static string NoTemplateMatched(string requester, string transactionType)
        {
            return string.Format("No template matches requester {0} / transaction type {1}",
                Or(requester), Or(SapTransactionNames.Describe(transactionType)));
        }

        public static string NoReportConfigured(string requester, string transactionType)
        {
            return string.Format("No report is configured for requester {0} / transaction type {1}",
                Or(requester), Or(SapTransactionNames.Describe(transactionType)));
        }

        /// <summary>
        /// Names the label report file that was found.
        /// </summary>
        public static string LabelDesignFound(string reportFile)
        {
            return string.Format("Label report={0}", Quote(reportFile));
        }

        public static string ParametersLoaded(int count, string templateName)
        {
            return string.Format(CultureInfo.InvariantCulture,
                "Template={0}; Found parameter count = {1}", Quote(templateName), count);
        }

        /// <summary>One resolved parameter: its name and its value.</summary>
        public static string ParameterResolved(string parameterName, string value)
        {
            return string.Format("{0} = {1}", Or(parameterName), value);
        }

        /// <summary>
        /// A parameter lookup failure: the parameter name and the fault.
        /// </summary>
        public static string ParameterFailed(string parameterName, string fault)
        {
            return string.Format("{0}: {1}", Or(parameterName), fault);
        }

        /// <summary>
        /// Reports the count that resolved without fallback, e.g. total 5 with 2 fallbacks gives
        /// "Resolved parameter count = 3; 2 fell back to default".
        /// </summary>
        public static string ParametersResolved(int total, int fellBack)
        {
            var resolved = string.Format(CultureInfo.InvariantCulture,
                "Resolved parameter count = {0}", total - fellBack);
            if (fellBack <= 0) return resolved;
            return string.Format(CultureInfo.InvariantCulture,
                "{0}; {1} fell back to default", resolved, fellBack);
        }

        /// <summary>
        /// Any fallback to a default makes the step a Warning instead of a Success.
        /// </summary>
        public static StepStatus ParametersResolvedStatus(int fellBack)
        {
            return fellBack > 0 ? StepStatus.Warning : StepStatus.OK;
        }

        public static string PrintTaskStarted(string physicalPrinter, int copies)
        {
            return string.Format("Printer={0}; Copies={1}", Quote(physicalPrinter), copies);
        }

        /// <summary>
        /// Records which printer a report print task uses and which template
        /// it committed to.
        /// </summary>
        public static string ReportPrintTaskStarted(string physicalPrinter, string template)
        {
            return string.Format("Printer={0}; Template={1}", Quote(physicalPrinter), Quote(template));
        }

        /// <summary>
        /// Names the report source file that was rendered and the template
        /// code it was rendered with.
        /// </summary>
        public static string ReportRendered(string reportFile, string templateCode)
        {
            return string.Format("Label report={0}; Template={1}",
                Quote(reportFile), Quote(templateCode));
        }

        public static string PrintTaskFinished(int passed, int failed)
        {
            // Only the passed count is pluralised: Count(1, "label") gives "1 label", any other
            // number adds "s".
            return string.Format("{0} passed, {1} failed", Count(passed, "label"), failed);
        }

        public static string RequestFinished(int printed, int warnings)
        {
            // With warnings but nothing printed the text is still "nothing printed" followed by
            // the warning count.
            if (printed <= 0 && warnings <= 0) return "nothing printed";
            var text = printed <= 0 ? "nothing printed" : Count(printed, "label") + " printed";
            return warnings <= 0 ? text : string.Format("{0}; {1}", text, Count(warnings, "parameter warning"));
        }

        public static string ReportRequestFinished(int produced)
        {
            return produced <= 0 ? "no report produced" : Count(produced, "report") + " produced";
        }

        /// <summary>
        /// Combines the decision and its count into one user-facing reason. A
        /// zero-results decision ("D") is reported as no-configuration rather than
        /// leaking the internal code; every other decision keeps the produced count.
        /// </summary>
        public static string ReportRequestFinished(int produced, string reportStatus,
                                                   string requester, string transactionType)
        {
            return IsZeroResults(reportStatus)
                ? NoReportConfigured(requester, transactionType)
                : ReportRequestFinished(produced);
        }

        /// <summary>Step status for the report request finish: no-configuration is Skipped.</summary>
        public static StepStatus ReportFinishedStatus(string reportStatus, int warnings)
        {
            return IsZeroResults(reportStatus)
                ? StepStatus.Skipped
                : FinishedStatus(reportStatus, warnings);
        }

        /// <summary>
        /// Status "D" is compared ignoring case.
        /// </summary>
        private static bool IsZeroResults(string status)
        {
            return string.Equals(status, "D",
                StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A request that did not finish is an Error; a finished one is a
        /// Warning only when there were warnings, otherwise a Success.
        ///
        /// Branches on the persisted status code.
        /// </summary>
        public static StepStatus FinishedStatus(string requestStatus, int warnings)
        {
            // Any status other than "F", including null, counts as unfinished and gives Error
            // regardless of warnings.
            if (!string.Equals(requestStatus, "F",
                               StringComparison.OrdinalIgnoreCase))
                return StepStatus.Error;
            return warnings > 0 ? StepStatus.Warning : StepStatus.OK;
        }

        private static string Or(string value)
        {
            // IsNullOrWhiteSpace already covers null and empty; non-blank values are trimmed.
            return string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value) ? None : value.Trim();
        }

        /// <summary>
        /// The trimmed value, or "(none)" when blank, in double quotes.
        /// </summary>
        private static string Quote(string value)
        {
            return string.Format("\"{0}\"", Or(value));
        }

        private static string Count(int count, string noun)
        {
            // Invariant culture keeps the digits free of culture-specific formatting.
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}", count, noun,
                                 count == 1 ? "" : "s");
        }
    }
}
