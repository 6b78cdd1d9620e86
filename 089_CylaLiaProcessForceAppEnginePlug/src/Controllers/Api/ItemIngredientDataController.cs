/*
 * Serves per-item ingredient data through ProcessForceController, supplying the backing table, the
 * string Code key column, the object type name and UDO version V1 to the generic base controller.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ItemIngredientDataController : ProcessForceController<ItemIngredientData, IItemIngredientData, string>
    {
        protected override string TableName => "@CT_PF_OIID";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemIngredientData";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
