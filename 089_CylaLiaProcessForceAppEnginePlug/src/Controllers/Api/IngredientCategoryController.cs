/*
 * Serves ingredient category records through the generic ProcessForceController, keyed by a string
 * Code and set to the Lagacy rather than Classic UDO version; it declares no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class IngredientCategoryController : ProcessForceController<IngredientCategory, IIngredientCategory, string>
    {
        protected override string TableName => "@CT_PF_OIGC";
        protected override string KeyName => "Code";

        protected override string ObjectType => "IngredientCategory";

        protected override eUDOVersion UDOVersion => eUDOVersion.Lagacy;
    }
}
