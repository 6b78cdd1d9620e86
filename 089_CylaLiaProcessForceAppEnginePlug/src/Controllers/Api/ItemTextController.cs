/*
 * Serves item texts through ProcessForceController, supplying the backing table, a string Code
 * key, the object type name and UDO version V1 that the generic base uses.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ItemText;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemText;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ItemTextController : ProcessForceController<ItemText, IItemText, string>
    {
        protected override string TableName => "@CT_PF_OITX";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemText";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
