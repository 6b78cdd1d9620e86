/*
 * Configures the generic ProcessForceODataController for item classification groups, keyed by the
 * string Code column. All OData handling under the ItemClassificationGroup prefix is inherited
 * from the base.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using System.Net.Http;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Routing;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemClassificationGroup;
    using CylaLia.ProcessForce.API.Documents.ItemClassificationGroup;

    [ODataRoutePrefix("ItemClassificationGroup")]
    public class ItemClassificationGroupController : ProcessForceODataController<ItemClassificationGroup, IItemClassificationGroup, string>
    {
        protected override string TableName => "@CT_PF_OICG";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemClassificationGroup";

        /// <summary>
        /// Uses the UMD variant, the same choice as ItemClassificationController and
        /// InventoryRegisterController.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.UMD;
    }
}
