/*
 * Serves downtime reason records through the generic ProcessForceController, supplying the table,
 * string Code key, object type and Classic UDO version; it declares no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Documents;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class DownTimeReasonController : ProcessForceController<DownTimeReason, IDownTimeReason, string>
    {
        protected override string TableName => "@CT_PF_ODTRS";

        protected override string KeyName => "Code";

        protected override string ObjectType => "DownTimeReason";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
