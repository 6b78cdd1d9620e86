/*
 * Answers an HTTP GET with the default series for a document type and BplID, getting the number
 * from a resolved IDocumentSeriesService.
 */
using CylaLia.AppEngine.MOWizard.Api.Services;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using System.Net.Http;
using System.Web.Http;

namespace CylaLia.AppEngine.MOWizard.Controllers.Api
{
    public class DocumentSeriesController : AppEngineSecureController
    {
        [HttpGet]
        [Route("DefaultSeries/{DocumentType}/{BplID}")]
        public int Get(string DocumentType, int BplID)
        {
            return GetService<IDocumentSeriesService>().getDefaultSeries(DocumentType,BplID);
        }
    }
}
