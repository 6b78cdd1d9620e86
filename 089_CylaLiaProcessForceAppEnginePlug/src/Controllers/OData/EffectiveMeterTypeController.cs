/*
 * Exposes EffectiveMeterType records under the EffectiveMeterType route prefix. It gives no
 * actions of its own: the generic base controller handles them, set up with this table, string key
 * column, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.EffectiveMeterType;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EffectiveMeterType;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("EffectiveMeterType")]
    public class EffectiveMeterTypeController : ProcessForceODataController<EffectiveMeterType, IEffectiveMeterType, string>
    {
        /// <summary>
        /// The meter-type table, keyed by the string Code column to match the base controller's key
        /// type.
        /// </summary>
        protected override string TableName => "@CT_PF_OEMT";
        protected override string KeyName => "Code";
        protected override string ObjectType => "EffectiveMeterType";
        protected override eUDOVersion UDOVersion => eUDOVersion.UDO_T;
    }
}
