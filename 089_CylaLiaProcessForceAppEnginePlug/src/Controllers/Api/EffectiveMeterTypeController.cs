/*
 * Serves effective meter type records through the generic ProcessForceController, supplying the
 * table, string Code key, object type and Classic UDO version, with no actions of its own.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.EffectiveMeterType;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EffectiveMeterType;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class EffectiveMeterTypeController : ProcessForceController<EffectiveMeterType, IEffectiveMeterType, string>
    {
        protected override string TableName => "@CT_PF_OEMT";

        protected override string KeyName => "Code";
        protected override string ObjectType => "EffectiveMeterType";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
