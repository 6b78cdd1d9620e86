/*
 * Serves downtime records through the generic ProcessForceController with the Classic UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.DownTime;

using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    /// <summary>
    /// The key type is int to match the numeric DocEntry key column, unlike the string Code keys of
    /// most record controllers.
    /// </summary>
    public class DownTimeController : ProcessForceController<DownTime, IDownTime, int>
    {

        protected override string TableName => "@CT_PF_ODTM";

        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "DownTime";
        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
