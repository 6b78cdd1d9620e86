/*
 * Serves item details through ProcessForceController, supplying the backing table, the string Code
 * key column, the object type name and UDO version V2 for the base class.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ItemDetailsController : ProcessForceController<ItemDetails, IItemDetails, string>
    {
        protected override string TableName => "@CT_PF_OIDT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemDetails";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
