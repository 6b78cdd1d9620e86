/*
 * Serves employee requests: reading PDC settings and time entries, creating time bookings, saving
 * column and field customization, updating RFID data and setting a management board filter. Each
 * action passes its posted data and the session's company to the injected base service. The two
 * reads map the service's results to plain models with serializers from SerializerHandler before
 * returning them. The other actions return whatever the service hands back, except the filter
 * action, which echoes its input.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking;
using CylaLia.AppEngine.Plugins.PDCPlugin.Services;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PDCSettings;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PDCSettings;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PDCSettings;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TimeTempRegEntry;
using System;
using System.Linq;
using System.Web.Http;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Controllers
{
    public class EmployeeController : AppEngineSecureController
    {
        private IBaseService _baseService;

        public EmployeeController(IBaseService service)
        {
            _baseService = service;
        }

        protected IProcessForceCompany Company => Session.GetCompany<IProcessForceCompany>();

        public ISerializerHandler SerializerHandler => GetService<ISerializerHandler>();

        [HttpPost]
        [Route("SetManagementBoardFilter")]
        public IHttpActionResult SetManagementBoardFilter(Tuple<int, string> tuple)
        {
            _baseService.SetManagementBoardFilter(tuple, Company);
            // The response echoes the posted tuple rather than anything from the service, so the
            // caller gets its own input back.
            return Ok(tuple);
        }

        [HttpPost]
        [Route("GetPdcSettingsForEmployee")]
        public IHttpActionResult GetPDCSettingsForEmployee(EmployeeData data)
        {
            var ePDCSettings = _baseService.GetPDCSettingsForEmployee(data.EmployeeID, data.SettingsCode, Company);
                // The service result is mapped to a model through PDCSettingsSerializer, and that
                // model, not the service's object, is what gets returned.
                var serializer = SerializerHandler.Get<PDCSettingsSerializer>();
                var pdmSettingsModel = serializer.ToModel(ePDCSettings);

            return Ok(pdmSettingsModel);
        }

        [HttpPost]
        [Route("GetTimeEntries")]
        public IHttpActionResult GetTimeEntries(EmployeeData data)
        {
            var timeEntries = _baseService.GetTimeEntriesForEmployee(data.EmployeeID, data.RscCode, Company);

                var Serializer = SerializerHandler.Get<TimeTempRegEntrySerializer>();
                // Each entry is mapped one by one. ToList runs the mapping here, before Ok, so
                // every conversion happens inside the action, and an empty collection yields an
                // empty list.
                var timeEntryModels = timeEntries /*collection with TimeTempRegEntry */
                    .Select(udo => Serializer.ToModel(udo))
                    .ToList(); /* convert it to a list*/

            return Ok(timeEntryModels);
        }

        [HttpPost]
        [Route("CreateTimeBooking")]
        public IHttpActionResult CreateTimeBooking(TimeBookingModel model)
        {
            // The model the service returns replaces the posted one, so the response reflects
            // whatever the service filled in.
            model = _baseService.CreateTimeBooking(model, Company);

            return Ok(model);
        }

        [HttpPost]
        [Route("SaveColumnSettingsToEmployee")]
        public IHttpActionResult SaveColumnSettingsToEmployee(CustomizationSettingsData model)
        {
            model = _baseService.SaveColumnSettingsToEmployee(model, Company);
            return Ok(model);
        }

        [HttpPost]
        [Route("SaveFieldsSettings")]
        public IHttpActionResult SaveFieldsSettings(CustomizationSettingsData model)
        {
            model = _baseService.SaveFieldsSettings(model, Company);
            return Ok(model);
        }
        [HttpPost]
        [Route("UpdateRFIDForEmpl")]
        public IHttpActionResult UpdateRFIDForEmpl(RFIDdata data)
        {
            // As with the other save actions, the response is the object the service returned, not
            // the posted data.
            data = _baseService.UpdateRFIDForEmpl(data, Company);
            return Ok(data);
        }

    }
}
