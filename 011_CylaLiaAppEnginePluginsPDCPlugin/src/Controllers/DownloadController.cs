/*
 * Lists downloadable files and returns one by name, both through IDownloadService, which is
 * resolved from the controller's services on each call rather than injected.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Plugins.PDCPlugin.Services;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Controllers
{
    public class DownloadController : AppEngineSecureController
    {
        public DownloadController()
        {
        }

        /// <summary>
        /// There is no HTTP verb attribute, so Web API's naming convention makes this a GET because
        /// the method name starts with Get.
        /// </summary>
        [Route("GetDownloadFiles")]
        public IHttpActionResult GetProductInformation()
        {
            return Ok(GetService<IDownloadService>().GetDownloadFiles());
        }

        [HttpGet]
        [Route("DownloadFile/{fileName}")]
        public IHttpActionResult DownloadFile([FromUri]string fileName)
        {
            return GetService<IDownloadService>().DownloadFile(fileName, Request);
        }
    }
}
