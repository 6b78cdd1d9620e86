/*
 * Serves downtime reason group records through the generic ProcessForceController, keyed by a
 * string Code, with the Classic UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Documents;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class DownTimeReasonGroupsController : ProcessForceController<DownTimeReasonGroups, IDownTimeReasonGroups, string>
    {
        protected override string TableName => "@CT_PF_ODTRG";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type is singular even though the class name is plural.
        /// </summary>
        protected override string ObjectType => "DownTimeReasonGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
