/*
 * Serves item properties through ProcessForceController by naming the backing table, a string Code
 * key, the object type name and UDO version V1 for the generic base controller.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ItemProperty;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemProperty;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ItemPropertyController : ProcessForceController<ItemProperty, IItemProperty, string>
    {
        protected override string TableName => "@CT_PF_OIPR";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemProperty";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
