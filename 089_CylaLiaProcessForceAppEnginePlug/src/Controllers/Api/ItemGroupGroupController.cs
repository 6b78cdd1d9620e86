/*
 * Serves ItemGroupGroup records through ProcessForceController. The overrides name the backing
 * table, a string Code key, the object type and UDO version V1 for the generic base.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ItemGroupGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemGroupGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ItemGroupGroupController : ProcessForceController<ItemGroupGroup, IItemGroupGroup, string>
    {
        protected override string TableName => "@CT_PF_OIGG";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemGroupGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
