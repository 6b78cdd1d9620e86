/*
 * Contract for loading the run parameters belonging to one template view row through the given
 * database service.
 */
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.Core.Database.Checkers
{
    public interface IParameterChecker
    {
        RunParametersTR GetParameters<T>(IDbService dbService, TemplatesViewTR templateViewTR) where T : BaseTR;
    }
}
