/*
 * Exposes DownTimeReasonGroups records as an OData entity set with a string key. The generic base
 * controller does all the work, and this class only supplies the table, key column, object type
 * and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Documents;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("DownTimeReasonGroups")]
    public class DownTimeReasonGroupsController : ProcessForceODataController<DownTimeReasonGroups, IDownTimeReasonGroups, string>
    {
        /// <summary>
        /// The reason-group table, keyed by its Code column.
        /// </summary>
        protected override string TableName => "@CT_PF_ODTRG";
        protected override string KeyName => "Code";
        protected override string ObjectType => "DownTimeReasonGroup";
        protected override eUDOVersion UDOVersion => eUDOVersion.UDO_T;
    }
}
