/*
 * Finds the report file registered for a template and printer pair. It builds two string filters,
 * runs one database lookup through the service and traces whether a file name came back. It
 * returns the found record, or null when the lookup has no data.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.API.Checkers._2._0_Checkers
{
    public class Report2Checker : IReportChecker
    {
        public ReportFileTR GetReportFile<T>(IDbService dbService, string templatecode, string printercode) where T : BaseTR
        {
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(string.Format("Looking for a report with TemplateCode = {0} and PrinterCode = {1}", templatecode, printercode));
            // Both filters are matched by name, so a null templatecode or printercode is passed on
            // as a null filter value rather than rejected here.
            BaseParameters[] parameters = new BaseParameters[]
            {
                new BaseParameters()
                {
                    Name="TemplateCode",
                    ParameterType=typeof(string),
                    Value=templatecode
                },
                new BaseParameters()
                {
                    Name="PrinterCode",
                    ParameterType=typeof(string),
                    Value=printercode
                }
            };

            var result = dbService.GetObjectModel<ReportFileBM, ReportFileTR>(new DbParameters(parameters));
            // A missing record or a record without FileName counts as not found for logging, but
            // the record itself is still returned as it is.
            if (result.TDT != null && result.TDT.FileName != null)
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(string.Format("Report has been found. FileName = {0}", result.TDT.FileName));
            else
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(string.Format("Report hasn't been found for TemplateCode = {0} and PrinterCode = {1}",templatecode, printercode));
            return result.TDT;
        }
    }
}
