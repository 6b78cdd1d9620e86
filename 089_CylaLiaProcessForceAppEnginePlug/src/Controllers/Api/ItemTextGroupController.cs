/*
 * Serves item text groups through ProcessForceController by naming the backing table, the string
 * Code key column, the object type and UDO version V1 for the base controller.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ItemTextGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemTextGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ItemTextGroupController : ProcessForceController<ItemTextGroup, IItemTextGroup, string>
    {
        protected override string TableName => "@CT_PF_OITG";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemTextGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
