/*
 * Serves item costing records through ProcessForceController and adds no actions of its own. It
 * configures only the backing table, a string Code key, the object type name ItemCosting and UDO
 * version V1 for the generic base.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;
using System.Net.Http;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public  class ItemCostingController : ProcessForceController<ItemCosting, IItemCosting, string>
    {
        protected override string TableName => "@CT_PF_OITC";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemCosting";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
