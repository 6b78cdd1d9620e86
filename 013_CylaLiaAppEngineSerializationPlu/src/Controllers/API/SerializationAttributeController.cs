/*
 * Binds serialization attribute records to the generic Core2 CRUD controller. The overrides name
 * the UDO table, the key column, the object type and version v3_0, and the base class provides the
 * actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationAttribute;
using CylaLia.Serialization.Objects.SerializationAttribute;
using SerializationAttribute = CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationAttribute.SerializationAttribute;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    public class SerializationAttributeController : AppEngineCore2Controller<SerializationAttribute, ISerializationAttribute, string>
    {
        /// <summary>
        /// The base class uses these names to address records, so changing them points the
        /// controller at a different store.
        /// </summary>
        protected override string TableName => "@CT_SR_OSAT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CT_SR_Attribute";

        protected override eUDOVersion UDOVersion => eUDOVersion.v3_0;
    }
}
