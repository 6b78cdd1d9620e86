/*
 * Serves serialization master data records over OData under the SerializationMasterData route
 * prefix, with every action inherited from the generic batch controller. The class supplies only
 * the table, key field, object type and UDO version, and pairs the SerializationMasterData model
 * with the ISerializationMasterData object and a string key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationMasterData;
using CylaLia.Serialization.Objects.SerializationMasterData;
using Microsoft.AspNet.OData.Routing;


namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    [ODataRoutePrefix("SerializationMasterData")]
    public class SerializationMasterDataController : AppEngineCore2ODataBatchController<Models.Models.SerializationMasterData.SerializationMasterData,
                                                                                    Serialization.Objects.SerializationMasterData.ISerializationMasterData,
                                                                                    string>
    {
        protected override string TableName => "@CT_SR_OSMD";

        protected override string KeyName => "Code";

        /// <summary>
        /// As elsewhere, the object type is named apart from the table.
        /// </summary>
        protected override string ObjectType => "CT_SR_MasterData";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO40;
    }
}
