/*
 * Serves item groups through ProcessForceController by giving it the backing table, a string Code
 * key, the object type name and UDO version V2.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ItemGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ItemGroupController : ProcessForceController<ItemGroup, IItemGroup, string>
    {
        protected override string TableName => "@CT_PF_OIGR";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
