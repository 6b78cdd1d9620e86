/*
 * Serves plant-maintenance maintainable items through ProcessForceController. The overrides supply
 * the backing table, the string Code key column, the object type name MaintainableItem and UDO
 * version V2 for the generic base.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class MaintainableItemController : ProcessForceController<MaintainableItem, IMaintainableItem, string>
    {
        protected override string TableName => "@CT_PF_OMIT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "MaintainableItem";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
