/*
 * Binds the generic ProcessForce OData controller to the MRPLink document. The class only
 * overrides the table name, key column, object type and UDO version exposed to its base type, and
 * declares no endpoints of its own.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Method;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models;
    using CylaLia.ProcessForce.API.Documents.MRP.MRPLink;
    using Microsoft.AspNet.OData.Routing;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MRPLink;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Services;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

    [ODataRoutePrefix("MRPLink")]
    public class MRPLinkController : ProcessForceODataController<Models.Models.MRPLink.MRPLink, IMRPLink, int>
    {
        protected override string TableName => "@CT_PF_OLMR";

        protected override string KeyName => "Code";

        protected override string ObjectType => "MRPLink";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;


    }
}
