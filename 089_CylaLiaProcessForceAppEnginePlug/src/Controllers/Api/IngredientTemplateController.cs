/*
 * Exposes ingredient templates through the shared ProcessForceController. It supplies the backing
 * table, the key column, the object type name and the UDO version, and records are keyed by a
 * string Code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class IngredientTemplateController : ProcessForceController<IngredientTemplate, IIngredientTemplate, string>
    {
        protected override string TableName => "@CT_PF_OIGT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "IngredientTemplate";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
