/*
 * Exposes ReasonCode models through the generic OData base controller, using the same table, key,
 * object type and UDO version as the Api ReasonCodeController.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ReasonCode;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonCode;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Microsoft.AspNet.OData attribute routing resolves this controller's routes under the
    /// "ReasonCode" prefix, which is singular, unlike ObjectType.
    /// </summary>
    [ODataRoutePrefix("ReasonCode")]
    public class ReasonCodeController : ProcessForceODataController<ReasonCode,IReasonCode, string>
    {
        protected override string TableName => "@CT_PF_ORSCD";
        protected override string KeyName => "Code";

        protected override string ObjectType => "ReasonCodes";

        protected override eUDOVersion UDOVersion => eUDOVersion.eUDO;
    }
}
