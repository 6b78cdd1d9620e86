/*
 * Ties the ItemPropertyCheckList route prefix to the generic base controller through the same four
 * overrides as the other controllers here, with a string Code key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPropertyCheckList;

using CylaLia.ProcessForce.API.Documents.ItemPropertyCheckList;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [Microsoft.AspNet.OData.Routing.ODataRoutePrefixAttribute("ItemPropertyCheckList")]
    public class ItemPropertyCheckListController : ProcessForceODataController<ItemPropertyCheckList, IItemPropertyCheckList, string>
    {
        protected override string TableName { get { return "@CT_PF_OICH"; } }

        protected override string KeyName { get { return "Code"; } }

        protected override string ObjectType { get { return "ItemPropertyCheckList"; } }

        /// <summary>
        /// This controller returns UDO41, while the other three controllers in these files return
        /// UDO40.
        /// </summary>
        protected override eUDOVersion UDOVersion { get { return eUDOVersion.UDO41; } }
    }
}
