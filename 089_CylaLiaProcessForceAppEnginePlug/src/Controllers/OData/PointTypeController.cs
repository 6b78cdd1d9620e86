/*
 * Exposes the inspection point type user-defined object under the PointType OData route. The class
 * only overrides configuration values and handles requests through the generic base controller.
 */
using System.Web.Http;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.PointType;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PointType;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("PointType")]
    public class PointTypeController : ProcessForceODataController<PointType, IPointType, string>
    {
        protected override string TableName => "@CT_PF_OIPT";
        protected override string KeyName => nameof(PointType.Code);
        /// <summary>
        /// The object type string is InspectionPointType rather than the PointType route prefix, so
        /// the route and the object type cannot be assumed to match.
        /// </summary>
        protected override string ObjectType => "InspectionPointType";
        protected override eUDOVersion UDOVersion => eUDOVersion.V1;

    }
}
