/*
 * Adds two lookups of a template code by serialization rule to the generic Core2 CRUD controller
 * for rule records. Both lookups pass the session token to
 * SerializationTools.GetTemplateCodeBaseOnRule. The overrides at the end name the UDO table, key,
 * object type and version that the base CRUD actions use.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationRule;
using CylaLia.Serialization.Objects.SerializationRule;
using static CylaLia.Serialization.Tools.Tools;
using System.Web.Http;
using SerializationRule = CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationRule.SerializationRule;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    public class SerializationRuleController : AppEngineCore2Controller<SerializationRule, ISerializationRule, string>
    {
        /// <summary>
        /// The route has one segment, while the overload below has two, so the segment count
        /// decides which action handles the request. A non-numeric group code fails int binding
        /// instead of reaching the string overload.
        /// </summary>
        [HttpGet]
        [Route("GetTemplateCodeBaseOnRules/{itemGroupCode}")]
        public string GetTemplateCodeBaseOnRules(int itemGroupCode)
        {
            // Calls the item-group overload and passes null for its two remaining arguments.
            return SerializationTools.GetTemplateCodeBaseOnRule(Session.Token, itemGroupCode, null, null);
        }

        /// <summary>
        /// Looks up the template by item code and revision through a separate overload of the same
        /// tool method.
        /// </summary>
        [HttpGet]
        [Route("GetTemplateCodeBaseOnRules/{itemCode}/{revision}")]
        public string GetTemplateCodeBaseOnRules(string itemCode, string revision)
        {
            return SerializationTools.GetTemplateCodeBaseOnRule(Session.Token, itemCode, revision);
        }

        protected override string TableName => "@CT_SR_OSRU";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CT_SR_Rule";

        protected override eUDOVersion UDOVersion => eUDOVersion.v3_0;
    }
}
