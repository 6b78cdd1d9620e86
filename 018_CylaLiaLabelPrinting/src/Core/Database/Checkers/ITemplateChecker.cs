/*
 * Contract for listing the label templates that apply to a request, with an overload that also
 * takes a selected template string; Template2UpgradedChecker implements it.
 */
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.Core.Database.Checkers
{
    public interface ITemplateChecker
    {
        IList<TemplatesViewTR> GetTemplates<T>(IDbService dbService, RequestBM requestBM) where T : BaseTR;

        IList<TemplatesViewTR> GetTemplates<T>(IDbService dbService, RequestBM requestBM, string selectedTemplate) where T:BaseTR;
    }
}
