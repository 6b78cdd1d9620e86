/*
 * Exposes serialization master data through the generic Core2 CRUD controller. The base class uses
 * the table, key, object type and UDO version given here.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationMasterData;
using CylaLia.Serialization.Objects.SerializationMasterData;
using SerializationMasterData = CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationMasterData.SerializationMasterData;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    public class SerializationMasterDataController : AppEngineCore2Controller<SerializationMasterData, ISerializationMasterData, string>
    {
        protected override string TableName => "@CT_SR_OSMD";

        protected override string KeyName => "Code";

        /// <summary>
        /// Uses the same UDO object type that SerializationTranzactionLogController updates after
        /// saving a transaction.
        /// </summary>
        protected override string ObjectType => "CT_SR_MasterData";

        protected override eUDOVersion UDOVersion => eUDOVersion.v3_0;
    }
}
