/*
 * Backs the task tile: fetching task detail and base data, listing attachments, removing time
 * entry lines, passing a task to another resource and creating activities. Every action forwards
 * its arguments plus the session's company to the injected base service and returns the result
 * unchanged in a 200 response.
 */
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking;
using CylaLia.AppEngine.Plugins.PDCPlugin.Services;
using CylaLia.ProcessForce.API;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.SAP;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Controllers
{
    public class PDCTileController : AppEngineSecureController
    {
        private IBaseService _baseService;

        public PDCTileController(IBaseService service)
        {
            _baseService = service;
        }

        protected IProcessForceCompany Company => Session.GetCompany<IProcessForceCompany>();

        /// <summary>
        /// Both values come from the URL path. The placeholder names match the parameter names,
        /// which is how Web API binds them. With no verb attribute, the Get prefix makes this a
        /// GET.
        /// </summary>
        [Route("MorEntry/{morEntry}/MorLineNum/{morLineNUm}")]
        public IHttpActionResult GetTaskInformation(int morEntry, int morLineNUm)
        {
            var additionalTaskInformation = _baseService.GetTaskInformation(morEntry, morLineNUm, Company);

            return Ok(additionalTaskInformation); // AdditionalTaskInformation
        }

        [HttpPost]
        [Route("GetBaseInfo")]
        public IHttpActionResult GetBaseTaskInformation(ManOrderData data)
        {
            // Only the document entry and the resource code of the posted data are passed on,
            // together with the company.
            var baseTaskInformation = _baseService.GetBaseTaskInformation(data.ManOrderDocEntry, 
                data.RscCode, Company);

            return Ok(baseTaskInformation); // BaseTaskInformation
        }

        [HttpPost]
        [Route("GetAttachments")]
        public IHttpActionResult GetAttachments(AttachmentsReqData data)
        {
            var attachmentsList = _baseService.GetAttachments(data, Company);

            return Ok(attachmentsList);
        }

        [HttpPost]
        [Route("RemoveTimeTempEntryLine")]
        public IHttpActionResult RemoveTimeTempEntryLine(TimeTempEntryLine line)
        {
            var removed = _baseService.RemoveTimeTempEntryLine(line, Company);

            return Ok(removed);
        }

        [HttpPost]
        [Route("PassTaskToOtherResource")]
        public IHttpActionResult RemoveTimeTempEntryLine(TimeBookingModel model)
        {
            // Although it shares a method name with the action above, this is a separate overload
            // reached through its own route, and it calls PassTaskToOtherResource.
            var passed = _baseService.PassTaskToOtherResource(model, Company);

            return Ok(passed);
        }

        [HttpPost]
        [Route("CreateActivity")]
        public IHttpActionResult CreateActivity(ActivityModel model)
        {
            var activityCreated = _baseService.CreateActivity(model, Company);

            return Ok(activityCreated);
        }

    }
}
