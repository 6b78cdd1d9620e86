/*
 * Configures the shared OData batch base controller for allocated serial number records. The route
 * prefix names the entity set, and the four overrides give the base class its table name, key
 * field, object type and eUDOVersion.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.AllocatedSerialNumber;
using CylaLia.Serialization.Objects.AllocatedSerialNumber;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Query;
using AllocatedSerialNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.AllocatedSerialNumber.AllocatedSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    [ODataRoutePrefix("AllocatedSerialNumber")]
    public class AllocatedSerialNumberController : AppEngineCore2ODataBatchController<AllocatedSerialNumber, IAllocatedSerialNumber, string>
    {
        /// <summary>
        /// The class declares no actions of its own, so only these values set it apart from the
        /// other record controllers.
        /// </summary>
        protected override string TableName => "@CT_SR_OASN";
        protected override string KeyName => "Code";
        protected override string ObjectType => "CT_SR_AllocatedSN";
        protected override eUDOVersion UDOVersion => eUDOVersion.Version9;
    }
}
