/*
 * Serves serialization pool records over OData under the SerializationPool route prefix, with
 * every action inherited from the generic batch controller. The class supplies only the table, key
 * field, object type and UDO version, and pairs the SerializationPool model with the
 * ISerializationPool object and a string key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationPool;
using CylaLia.Serialization.Objects.SerializationPool;
using Microsoft.AspNet.OData.Routing;


namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    [ODataRoutePrefix("SerializationPool")]
    public class SerializationPoolController : AppEngineCore2ODataBatchController<Models.Models.SerializationPool.SerializationPool,
                                                                                    Serialization.Objects.SerializationPool.ISerializationPool,
                                                                                    string>
    {
        protected override string TableName => "@CT_SR_OSPU";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type is not the table name without its prefix.
        /// </summary>
        protected override string ObjectType => "CT_SR_Pool";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO40;
    }
}
