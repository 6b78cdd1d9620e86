/*
 * Serves ingredient classification type records through the generic ProcessForceController, keyed
 * by a string Code. Unlike the neighbouring ingredient controllers, it uses the Classic UDO
 * version rather than Lagacy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class IngredientClassificationTypeController : ProcessForceController<IngredientClassificationType, IIngredientClassificationType, string>
    {
        protected override string TableName => "@CT_PF_OICT";
        protected override string KeyName => "Code";

        protected override string ObjectType => "IngredientClassificationType";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
