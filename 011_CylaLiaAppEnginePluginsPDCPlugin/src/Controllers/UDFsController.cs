/*
 * Returns UDF data for a requested type and table. It passes those two values from the posted
 * request, along with the session's company, to the injected base service and sends the result
 * back unchanged.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Services;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PDCSettings;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PDCSettings;
using System.Web.Http;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Controllers
{
    public class UDFsController : AppEngineSecureController
    {
        private IBaseService _baseService;

        public UDFsController(IBaseService service)
        {
            _baseService = service;
        }

        protected IProcessForceCompany Company => Session.GetCompany<IProcessForceCompany>();
        
        [HttpPost]
        [Route("GetUDFs")]
        public IHttpActionResult GetUDFs(UDFReqData data)
        {
            // Only Type and TableName of the posted data are used.
            var resultUDFs = _baseService.GetUDFs(data.Type, data.TableName, Company);

            return Ok(resultUDFs);
        }
    }
}
