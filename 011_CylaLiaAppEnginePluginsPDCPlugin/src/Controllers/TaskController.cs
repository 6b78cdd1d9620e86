/*
 * Exposes HTTP endpoints for production task work. Each action takes its route values or posted
 * body, passes them with the session's company to the injected service, and returns the service
 * result wrapped in an OK response. No validation or transformation happens here, so any checks
 * come from the service or the base controller.
 */
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.SAP;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking;
using CylaLia.AppEngine.Plugins.PDCPlugin.Services;
using CylaLia.ProcessForce.API;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Controllers
{
    public class TaskController : AppEngineSecureController
    {
        private IBaseService _baseService;

        public TaskController(IBaseService service)
        {
            _baseService = service;
        }
        /// <summary>
        /// Read from the session on every access, so each call works against the company bound to
        /// the current request's session.
        /// </summary>
        protected IProcessForceCompany Company => Session.GetCompany<IProcessForceCompany>();
        /// <summary>
        /// Route placeholders bind to method parameters by name, so {morLineNUm} fills morLineNUm.
        /// </summary>
        [Route("MorEntry/{morEntry}/MorLineNum/{morLineNUm}")]
        public IHttpActionResult GetTaskInformation(int morEntry, int morLineNUm)
        {
            var r = _baseService.GetTaskInformation(morEntry, morLineNUm, Company);
            return Ok(r);
        }
        [HttpPost]
        [Route("GetBaseInfo")]
        public IHttpActionResult GetBaseTaskInformation(ManOrderData data)
        {
            // Only the document entry and resource code are taken from the posted model.
            var r = _baseService.GetBaseTaskInformation(data.ManOrderDocEntry, data.RscCode, Company);
            return Ok(r);
        }
        [HttpPost]
        [Route("GetAttachments")]
        public IHttpActionResult GetAttachments(AttachmentsReqData data)
        {
            var r = _baseService.GetAttachments(data, Company);
            return Ok(r);
        }
        [HttpPost]
        [Route("RemoveTimeTempEntryLine")]
        public IHttpActionResult RemoveTimeTempEntryLine(TimeTempEntryLine line)
        {
            var r = _baseService.RemoveTimeTempEntryLine(line, Company);
            return Ok(r);
        }
        [HttpPost]
        [Route("PassTaskToOtherResource")]
        public IHttpActionResult RemoveTimeTempEntryLine(TimeBookingModel model)
        {
            var r = _baseService.PassTaskToOtherResource(model, Company);
            return Ok(r);
        }
        [HttpPost]
        [Route("CreateActivity")]
        public IHttpActionResult CreateActivity(ActivityModel model)
        {
            var r = _baseService.CreateActivity(model, Company);
            return Ok(r);
        }
    }
}
