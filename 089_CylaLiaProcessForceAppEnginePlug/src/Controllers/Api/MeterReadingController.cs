/*
 * Adds two POST actions for meter reading documents, keyed by an int DocEntry, on top of the
 * generic ProcessForceController base. Both actions call the IPlantMaintenanceReadingService
 * obtained through GetService and pass it the current Company.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MeterReading;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class MeterReadingController : ProcessForceController<MeterReading, IMeterReading, int>
    {
        [HttpPost]
        [Route("closeDocument/{DocEntry}")]
        public IHttpActionResult closeDocument(int DocEntry)
        {
            // The second argument is always true here, and the service's result goes back
            // unchanged in the OK response.
            var result = GetService<IPlantMaintenanceReadingService>().CloseDocument(Company, true, DocEntry);
            return Ok(result);
        }
        [HttpPost]
        [Route("propagate/{DocEntry}")]
        public IHttpActionResult propagate(int DocEntry)
        {
            // Follows the same pattern as closeDocument, calling PropagateInheritences for the
            // given DocEntry.
            var result = GetService<IPlantMaintenanceReadingService>().PropagateInheritences(Company, DocEntry);
            return Ok(result);
        }
        protected override string TableName => "@CT_PF_OMRD";
        protected override string KeyName => "DocEntry";
        protected override string ObjectType => "MeterReading";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
