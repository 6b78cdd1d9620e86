/*
 * Serves serialization attribute records over OData under the SerializationAttribute route prefix,
 * with every action inherited from the generic batch controller. The class supplies only the
 * table, key field, object type and UDO version, and pairs the SerializationAttribute model with
 * the ISerializationAttribute object and a string key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationAttribute;
using CylaLia.Serialization.Objects.SerializationAttribute;
using Microsoft.AspNet.OData.Routing;


namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    [ODataRoutePrefix("SerializationAttribute")]
    public class SerializationAttributeController : AppEngineCore2ODataBatchController<Models.Models.SerializationAttribute.SerializationAttribute,
                                                                                    Serialization.Objects.SerializationAttribute.ISerializationAttribute,
                                                                                    string>
    {
        protected override string TableName => "@CT_SR_OSAT";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type is not the table name without its prefix.
        /// </summary>
        protected override string ObjectType => "CT_SR_Attribute";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO40;
    }
}
