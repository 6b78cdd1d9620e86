/*
 * Configures the generic ProcessForce OData controller for vehicle inspection reason records,
 * under the "VehicleInspectionReason" route prefix. It adds no actions of its own. It only
 * overrides four settings that the base class reads: the table name, the key column, the object
 * type label and the UDO version. The generic arguments pair the VehicleInspectionReason OData
 * model with the IVehicleInspectionReason document interface, and they make string the entity key
 * type.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.VehicleInspectionReasons;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;
using CylaLia.ProcessForce.API.Core;
using Newtonsoft.Json;
using StructureMap;
using StructureMap.Attributes;
using System.Web;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using pfAPIDocs = CylaLia.ProcessForce.API.Documents;
using pfCore = CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("VehicleInspectionReason")]
    public class VehicleInspectionReasonController : ProcessForceODataController<VehicleInspectionReason, pfAPIDocs.QualityControl.VehicleInspections.VehicleInspectionReasons.IVehicleInspectionReason, string>
    {
        /// <summary>
        /// The table name is returned exactly as written, with its leading "@". It comes back
        /// unchanged on every call.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "@CT_PF_OCVC";
            }
        }
        /// <summary>
        /// The key column is "Code". This matches the string key type given in the base class's
        /// generic arguments.
        /// </summary>
        protected override string KeyName
        {
            get
            {
                return "Code";
            }
        }
        protected override string ObjectType
        {
            get
            {
                return "VehicleInspectionReasons";
            }
        }
        /// <summary>
        /// It uses the same production controller UDO version as the weight controllers in this
        /// document.
        /// </summary>
        protected override eUDOVersion UDOVersion
        {
            get
            {
                return eUDOVersion.ProductionControllerVersion;
            }
        }
    }
}
