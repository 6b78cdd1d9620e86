/*
 * Serves item property check lists through ProcessForceController. The overrides give the backing
 * table, the string Code key column, the object type name and UDO version V2 for the base to use.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ItemPropertyCheckList;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPropertyCheckList;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ItemPropertyCheckListController : ProcessForceController<ItemPropertyCheckList, IItemPropertyCheckList, string>
    {
        protected override string TableName => "@CT_PF_OICH";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemPropertyCheckList";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
