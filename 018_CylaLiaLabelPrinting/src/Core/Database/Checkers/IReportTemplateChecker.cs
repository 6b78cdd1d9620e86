/*
 * Contract for listing the report templates that apply to a request, read through the given
 * database service.
 */
using System.Collections.Generic;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.Core.Database.Checkers
{
    public interface IReportTemplateChecker
    {
        IList<ReportTemplatesViewTR> GetReportTemplates<T>(IDbService dbService, RequestBM requestBM) where T : BaseTR;
    }
}
