/*
 * Binds serialization pool records to the generic Core2 CRUD controller. The base class reads its
 * table, key column, object type and UDO version from these overrides and supplies all endpoints.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationPool;
using CylaLia.Serialization.Objects.SerializationPool;
using SerializationPool = CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationPool.SerializationPool;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    public class SerializationPoolController : AppEngineCore2Controller<SerializationPool, ISerializationPool, string>
    {
        /// <summary>
        /// The record key is the "Code" column, typed as string by the controller's third generic
        /// argument.
        /// </summary>
        protected override string TableName => "@CT_SR_OSPU";
        protected override string KeyName => "Code";
        protected override string ObjectType => "CT_SR_Pool";

        protected override eUDOVersion UDOVersion => eUDOVersion.v3_0;
    }
}
