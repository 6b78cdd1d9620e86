/*
 * Configures the generic ProcessForceController for bulk change scenario records by naming their
 * table, string Code key, object type and Classic UDO version; no actions are declared in this
 * class.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class BulkChangeScenarioController : ProcessForceController<BulkChangeScenario, IBulkChangeScenario, string>
    {
        protected override string TableName => "@CT_PF_OBCS";
        protected override string KeyName => "Code";

        protected override string ObjectType => "BulkChangeScenario";
        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;

    }
}
