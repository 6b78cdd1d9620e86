/*
 * Exposes item classifications over OData under the ItemClassification prefix. It configures the
 * generic ProcessForceODataController with the table, the string Code key and the object type, and
 * declares no actions of its own.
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
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemClassification;
    using CylaLia.ProcessForce.API.Documents.ItemClassification;

    [ODataRoutePrefix("ItemClassification")]
    public class ItemClassificationController : ProcessForceODataController<ItemClassification, IItemClassification, string>
    {
        protected override string TableName => "@CT_PF_OICL";

        protected override string KeyName => "Code";
        
        protected override string ObjectType => "ItemClassification";

        /// <summary>
        /// Selects eUDOVersion.UMD, unlike the UDO setting of most other controllers here.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.UMD;
    }
}
