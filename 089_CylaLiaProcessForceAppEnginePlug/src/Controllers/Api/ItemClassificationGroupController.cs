/*
 * Serves item classification groups through ProcessForceController. The overrides supply the
 * backing table, a string Code key, the object type name and UDO version V1 that the generic
 * controller is configured with.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ItemClassificationGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemClassificationGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ItemClassificationGroupController : ProcessForceController<ItemClassificationGroup, IItemClassificationGroup, string>
    {
        protected override string TableName => "@CT_PF_OICG";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemClassificationGroup"; 
        
        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
