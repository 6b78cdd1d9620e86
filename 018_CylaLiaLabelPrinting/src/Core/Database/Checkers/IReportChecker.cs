/*
 * Contract for finding the report file for a given template code and printer code.
 */
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.Core.Database.Checkers
{
    public interface IReportChecker
    {
        ReportFileTR GetReportFile<T>(IDbService dbService, string templatecode, string printercode) where T : BaseTR;
    }
}
