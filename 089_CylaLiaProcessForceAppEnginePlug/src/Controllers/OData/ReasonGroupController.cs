/*
 * Exposes ReasonGroup models through the generic OData base controller, using the same table, key,
 * object type and UDO version as the Api ReasonGroupController.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ReasonGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonGroup;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Microsoft.AspNet.OData attribute routing resolves this controller's routes under the
    /// "ReasonGroup" prefix, which matches its ObjectType here.
    /// </summary>
    [ODataRoutePrefix("ReasonGroup")]
    public class ReasonGroupController : ProcessForceODataController<ReasonGroup,IReasonGroup, string>
    {
        protected override string TableName => "@CT_PF_ORSGRP";
        protected override string KeyName => "Code";

        protected override string ObjectType => "ReasonGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.eUDO;
    }
}
