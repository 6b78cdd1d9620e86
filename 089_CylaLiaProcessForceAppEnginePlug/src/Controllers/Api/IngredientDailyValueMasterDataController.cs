/*
 * Serves ingredient daily value records through the generic ProcessForceController, keyed by a
 * string Code, with the Lagacy UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class IngredientDailyValueMasterDataController : ProcessForceController<IngredientDailyValueMasterData, IIngredientDailyValueMasterData, string>
    {
        protected override string TableName => "@CT_PF_OIDV";
        protected override string KeyName => "Code";

        /// <summary>
        /// The object type is IngredientDailyValue, shorter than the class name, so the two must
        /// not be assumed to match.
        /// </summary>
        protected override string ObjectType => "IngredientDailyValue";

        protected override eUDOVersion UDOVersion => eUDOVersion.Lagacy;
    }
}
