using System;
using System.Drawing.Printing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CylaLia.LabelPrinting.Drivers;

namespace CrystalDriver
{
    /// <summary>
    /// Prints one copy of a loaded report document for a request.
    /// </summary>
    public static class ReportManager
    {
        /// <summary>
        /// Gives the report the request's run parameters that it declares (by their names, e.g. StringPar1, and
        /// Counter, the number of this copy), then prints it on the request's printer. A request without a printer
        /// (the service's PDF pass) prints nothing and returns false.
        /// </summary>
        public static bool PrintReportDocument(ReportDocument rm, RunParameters parameters, string reportFile, int counter)
        {
            foreach (ParameterField field in rm.ParameterFields)
            {
                var property = typeof(RunParameters).GetProperty(field.Name);
                var value = field.Name == nameof(RunParameters.Counter) ? counter : property?.GetValue(parameters);
                if (value != null)
                    rm.SetParameterValue(field.Name, value);
            }
            if (string.IsNullOrEmpty(parameters.PrinterCode))
                return false;
            rm.PrintToPrinter(new PrinterSettings { PrinterName = parameters.PrinterCode }, new PageSettings(), false);
            return true;
        }
    }
}
