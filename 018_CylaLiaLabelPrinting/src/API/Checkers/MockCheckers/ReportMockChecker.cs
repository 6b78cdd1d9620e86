/*
 * Looks for a mock report file named after the template code in a Reports folder under the
 * machine-wide application data folder, and returns a ReportFileTR carrying the given template and
 * printer codes whether or not the file exists.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using System;
using System.Text;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.Models;
using Newtonsoft.Json;
using System.IO;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;
using CylaLia.LabelPrinting.Core.Tools;


namespace CylaLia.LabelPrinting.API.Checkers.MockCheckers
{
    public class ReportMockChecker : IReportChecker
    {
        public ReportMockChecker() {}
        public ReportFileTR GetReportFile<T>(IDbService dbService, string templatecode, string printercode) where T : BaseTR
        {
            var progdata = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var reportsPath = FoldersAndFiles.CreateFolder(progdata, "Reports");
            
            // Template code 2 gives MockReport2.txt; the code goes into the file name as it is.
            var reportPath = Path.Combine(reportsPath, $"MockReport{templatecode}.txt");
            // When no such file exists, both FileName and Blobdata are null.
            if (!File.Exists(reportPath))
                return new ReportFileTR
                {
                    PrinterCode = printercode,
                    TemplateCode = templatecode,
                    Blobdata = null,
                    FileName = null
                };
            
            // FileName is the full path, and Blobdata holds the UTF-8 bytes of that path text, not
            // the file's contents.
            return new ReportFileTR
            {
                PrinterCode = printercode,
                TemplateCode = templatecode,
                Blobdata = Encoding.UTF8.GetBytes(reportPath),
                FileName = reportPath
            };
        }
    }
}
