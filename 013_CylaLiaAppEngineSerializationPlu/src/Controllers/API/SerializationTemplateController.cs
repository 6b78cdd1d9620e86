using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using CylaLia.Serialization.Objects.SerializationTemplate;
using SerializationTemplate = CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate.SerializationTemplate;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    /// <summary>
    /// Generic CRUD over serialization templates, keyed by Code and stored as a version 3.0 UDO.
    /// </summary>
    public class SerializationTemplateController : AppEngineCore2Controller<SerializationTemplate, ISerializationTemplate, string>
    {
        protected override string TableName => "@CT_SR_OSTM";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CT_SR_Template";

        protected override eUDOVersion UDOVersion => eUDOVersion.v3_0;
    }
}
