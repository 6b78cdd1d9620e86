/*
 * Contract for turning matched label template rows into results for one printer code and request
 * id.
 */
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.Core.Database.Checkers
{
    public interface IResultChecker
    {
        IList<Result> GetResults(IDbService dbService, IList<TemplatesViewTR> templates, string printercode, int requestid);
    }
}
