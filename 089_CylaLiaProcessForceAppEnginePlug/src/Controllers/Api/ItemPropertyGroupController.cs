/*
 * Serves item property groups through ProcessForceController. The overrides supply the backing
 * table, the string Code key column, the object type name and UDO version V1 to the generic base.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ItemPropertyGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPropertyGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ItemPropertyGroupController : ProcessForceController<ItemPropertyGroup, IItemPropertyGroup, string>
    {
        protected override string TableName => "@CT_PF_OIPG";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemPropertyGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
