/*
 * Serves serialization rule records over OData under the SerializationRule route prefix, with
 * every action inherited from the generic batch controller. The class supplies only the table, key
 * field, object type and UDO version, and pairs the SerializationRule model with the
 * ISerializationRule object and a string key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationRule;
using CylaLia.Serialization.Objects.SerializationRule;
using Microsoft.AspNet.OData.Routing;


namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    [ODataRoutePrefix("SerializationRule")]
    public class SerializationRuleController : AppEngineCore2ODataBatchController<Models.Models.SerializationRule.SerializationRule,
                                                                                    Serialization.Objects.SerializationRule.ISerializationRule,
                                                                                    string>
    {
        protected override string TableName => "@CT_SR_OSRU";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type is not the table name without its prefix.
        /// </summary>
        protected override string ObjectType => "CT_SR_Rule";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO40;
    }
}
