/*
 * Exposes DownTimeReason records as an OData entity set. The records are keyed by a string Code,
 * and all the behaviour comes from ProcessForceODataController, set up through the four overrides
 * below.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Documents;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("DownTimeReason")]
    public class DownTimeReasonController : ProcessForceODataController<DownTimeReason, IDownTimeReason, string>
    {
        /// <summary>
        /// The reason table and its Code key column, which matches the string key type given to the
        /// base controller.
        /// </summary>
        protected override string TableName => "@CT_PF_ODTRS";
        protected override string KeyName => "Code";
        protected override string ObjectType => "DownTimeReason";
        protected override eUDOVersion UDOVersion => eUDOVersion.UDO_T;
    }
}
