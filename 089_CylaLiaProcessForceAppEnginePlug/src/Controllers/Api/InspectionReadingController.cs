/*
 * Serves plant-maintenance inspection readings through ProcessForceController. Readings are keyed
 * by an integer DocEntry rather than a Code, and the controller adds a single extra action that
 * closes a reading through the plant-maintenance reading service.
 */
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.InspectionReading;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectionReading;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class InspectionReadingController : ProcessForceController<InspectionReading, IInspectionReading, int>
    {
        /// <summary>
        /// POST closeDocument/{DocEntry} passes the session's Company, a false flag and the entry
        /// number to CloseDocument, then returns the service's integer result unchanged in a 200
        /// response.
        /// </summary>
        [HttpPost]
        [Route("closeDocument/{DocEntry}")]
        public IHttpActionResult closeDocument(int DocEntry)
        {
            int result = GetService<IPlantMaintenanceReadingService>().CloseDocument(Company, false, DocEntry);

            return Ok(result);
        }

        protected override string TableName => "@CT_PF_OIRD";

        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "InspectionReading";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
