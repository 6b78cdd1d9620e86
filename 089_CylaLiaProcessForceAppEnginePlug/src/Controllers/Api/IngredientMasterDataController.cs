/*
 * Serves ingredient master data records through the generic ProcessForceController, supplying the
 * table, string Code key, object type and the Lagacy rather than Classic UDO version, with no
 * actions of its own.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class IngredientMasterDataController : ProcessForceController<IngredientMasterData,IIngredientMasterData, string>
    {
        protected override string TableName => "@CT_PF_OIMD";
        protected override string KeyName => "Code";

        protected override string ObjectType => "IngredientMasterData";

        protected override eUDOVersion UDOVersion => eUDOVersion.Lagacy;
    }
}
