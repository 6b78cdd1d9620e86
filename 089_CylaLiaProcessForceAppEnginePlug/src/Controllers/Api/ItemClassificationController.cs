/*
 * Serves item classifications through ProcessForceController by naming the backing table, the
 * string Code key column, the object type and UDO version V1 for the generic base class to use.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ItemClassification;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemClassification;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ItemClassificationController : ProcessForceController<ItemClassification, IItemClassification, string>
    {
        protected override string TableName => "@CT_PF_OICL";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemClassification";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
