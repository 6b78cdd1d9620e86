/*
 * Exposes item group groups under the OData route prefix ItemGroupGroup, giving the generic base
 * controller its model, interface, string key, table, key column and object type.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemGroupGroup;
using CylaLia.ProcessForce.API.Documents.ItemGroupGroup;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("ItemGroupGroup")]
    public class ItemGroupGroupController : ProcessForceODataController<ItemGroupGroup, IItemGroupGroup, string>
    {
        protected override string TableName => "@CT_PF_OIGG";
        protected override string KeyName => "Code";
        protected override string ObjectType => "ItemGroupGroup";
        /// <summary>
        /// Declares UDO version 1, whereas the item group controller declares version 2.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.Version1;
    }
}
