/*
 * Specializes the generic ProcessForceController for the routing document and its interface, with
 * four overrides that configure the base.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class RoutingController : ProcessForceController<Routing, IRouting, string>
    {
        protected override string TableName => "@CT_PF_ORTG";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Routing";

        /// <summary>
        /// Routing uses the 2008 UDO version.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2008;
    }
}
