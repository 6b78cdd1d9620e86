/*
 * Serves help configuration records through the generic ProcessForceController, supplying the
 * table, string Code key, object type and Classic UDO version; no actions are added.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.HelpConfig;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.HelpConfig;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class HelpConfigController : ProcessForceController<HelpConfig, IHelpConfig, string>
    {
        protected override string TableName => "@CT_PF_OHCF";
        protected override string KeyName => "Code";

        protected override string ObjectType => "HelpConfig";
        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
