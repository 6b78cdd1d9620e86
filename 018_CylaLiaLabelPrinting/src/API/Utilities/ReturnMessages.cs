/*
 * Fixed user-facing texts returned when a request cannot be served, such as a missing company,
 * template, printer, driver, run parameters or report, an empty queue, or a processing error.
 * Being const, they are copied into callers at compile time.
 */
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.API.Utilities
{
    public static class ReturnMessages
    {
        public const string CompanyNotAvailable = "Company is not available";
        public const string NoTemplatesFound = "No templates were found for this request";
        public const string NoPrintersFound = "No Printers were found matching request cryteria";
        public const string NoPrinterTypeFound = "Driver for this printer was not found";
        public const string PrinterForOtherType = "printer is for other type";
        public const string NoRunParametersFound = "No run parameters has been found";
        public const string NoReportFound = "No report representation has been found";
        public const string NothingToProcess = "Nothing to process. Queue is empty";
        public const string ErrorWhileProcessing = "Error ocurred while processing a request";
    }
}
