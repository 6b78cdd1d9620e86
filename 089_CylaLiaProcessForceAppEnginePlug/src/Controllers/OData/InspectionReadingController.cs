/*
 * Provides OData access to inspection readings, keyed by the integer DocEntry, through the generic
 * ProcessForceODataController. It adds one bound POST action that closes a reading through the
 * plant maintenance reading service.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using System.Net.Http;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Routing;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectionReading;
    using CylaLia.ProcessForce.AppEngine.Plugin.Services;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.InspectionReading;

    [ODataRoutePrefix("InspectionReading")]
    public class InspectionReadingController : ProcessForceODataController<InspectionReading, IInspectionReading, int>
    {
        /// <summary>
        /// Bound action on a single reading, whose DocEntry key arrives from the URI.
        /// </summary>
        [HttpPost]
        public IHttpActionResult CloseDocument([FromODataUri] int key, ODataActionParameters parameters)
        {
            // The service does the closing using the base controller's Company and the key, and
            // its integer result becomes the body of the 200 response.
            int id = GetService<IPlantMaintenanceReadingService>().CloseDocument(Company, false, key);

            return Ok(id);
        }

        protected override string TableName => "@CT_PF_OIRD";

        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "InspectionReading";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;
    }
}
