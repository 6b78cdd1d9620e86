/*
 * Returns a new, empty list of report templates on every call; the capacity of 3 only pre-sizes
 * it, and dbService and requestBM are not read.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.API.Checkers.MockCheckers
{
    public class ReportTemplateMockChecker : IReportTemplateChecker
    {
        public ReportTemplateMockChecker()
        {
        }
        public IList<ReportTemplatesViewTR> GetReportTemplates<T>(IDbService dbService, RequestBM requestBM) where T : BaseTR
        {
            var reportTemplates = new List<ReportTemplatesViewTR>(3);

            return reportTemplates;
        }
    }
}
