/*
 * Returns the default document series number for a document type by passing the route value to
 * IDocumentSeriesService.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    /// <summary>
    /// Derives from AppEngineSecureController rather than ProcessForceController, so it is not tied
    /// to a table or UDO.
    /// </summary>
    public class DocumentSeriesController : AppEngineSecureController
    {
        [HttpGet]
        [Route("DefaultSeries/{DocumentType}")]
        public int  Get(string DocumentType)
        {
            return GetService<IDocumentSeriesService>().getDefaultSeries(DocumentType);
        }
    }
}
