/*
 * Contract for turning report template rows into results for one printer and request, given both
 * the request id and the request row.
 */
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.Core.Database.Checkers
{
    public interface IReportResultChecker
    {
        IList<Result> GeReporttResults(IDbService dbService, IList<ReportTemplatesViewTR> templates,
            string printercode, int requestid, RequestTR requestTR);
    }
}
