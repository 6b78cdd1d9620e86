/*
 * Exposes vehicle inspection documents over OData under the VehicleInspection route prefix, with
 * all routes coming from the generic ProcessForceODataController base. The class supplies only the
 * settings the base needs: the table, the key field, the object type name and the UDO version.
 * Unlike TradeController, it adds no child-collection routes.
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
using CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.VehicleInspection;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("VehicleInspection")]
    public class VehicleInspectionController : ProcessForceODataController<VehicleInspection, IVehicleInspection,int>
    {
        protected override string TableName => "@CT_PF_OCVI";
        /// <summary>
        /// DocEntry is an integer key, matching the int type argument given to the base class.
        /// </summary>
        protected override string KeyName => "DocEntry";
        protected override string ObjectType => "VehicleInspection";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
