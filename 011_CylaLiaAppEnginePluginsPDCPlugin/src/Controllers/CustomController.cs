/*
 * Exposes three POST endpoints. Each hands the posted model and the session's company to the
 * injected base service and returns the service's result in a 200 response. The service arrives
 * through the constructor. The company is looked up anew on every request through the Company
 * property, so each call works against the company bound to the current session.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Services;
using CylaLia.ProcessForce.API;
using System.Web.Http;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Controllers
{
    public class CustomController : AppEngineSecureController
    {
        private IBaseService _baseService;

        public CustomController(IBaseService service)
        {
            _baseService = service;
        }

        /// <summary>
        /// This property is expression-bodied, so Session is asked for the company on each access
        /// instead of the company being cached in a field.
        /// </summary>
        protected IProcessForceCompany Company => Session.GetCompany<IProcessForceCompany>();

        public ISerializerHandler SerializerHandler => GetService<ISerializerHandler>();

        [HttpPost]
        [Route("GetColumnsType")]
        public IHttpActionResult GetColumnsType(QueryModel queryModel)
        {
            var result = _baseService.GetColumnsType(queryModel, Company);
            return Ok(result);
        }

        [HttpPost]
        [Route("GetReportDocument")]
        public IHttpActionResult GetReportDocument(ReportModel reportModel)
        {
            var result = _baseService.GetReportDocument(reportModel,  Company);
            return Ok(result);
        }
        [HttpPost]
        [Route("SetLabelSettings")]
        public IHttpActionResult GetReportDocument(LabelSettings labelSettings)
        {
            var result = _baseService.SetLabelSettings(labelSettings, Company);
            return Ok(result);
        }
    }
}
