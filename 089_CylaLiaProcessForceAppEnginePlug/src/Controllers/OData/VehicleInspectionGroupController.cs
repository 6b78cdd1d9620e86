/*
 * Exposes vehicle inspection groups over OData under the VehicleInspectionGroup route prefix. The
 * generic ProcessForceODataController base provides the routes, and this class sets only the
 * table, key field, object type and UDO version it works with.
 */
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Query;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspectionGroup;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.VehicleInspectionGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("VehicleInspectionGroup")]
    public class VehicleInspectionGroupController : ProcessForceODataController<VehicleInspectionGroup, IVehicleInspectionGroup,string>
    {
        protected override string TableName => "@CT_PF_OCVR";
        /// <summary>
        /// The Code key is a string, which is why the base class's third type argument is string
        /// here, whereas VehicleInspectionController uses int for DocEntry.
        /// </summary>
        protected override string KeyName => "Code";
        protected override string ObjectType => "VehicleInspectionGroup";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
