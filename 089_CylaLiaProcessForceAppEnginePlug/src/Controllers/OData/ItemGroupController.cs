/*
 * Exposes item groups under the OData route prefix ItemGroup; all behavior comes from the generic
 * base controller, which this class sets up through its type arguments and four overrides.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemGroup;
using CylaLia.ProcessForce.API.Documents.ItemGroup;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("ItemGroup")]
    public class ItemGroupController : ProcessForceODataController<ItemGroup, IItemGroup, string>
    {
        protected override string TableName => "@CT_PF_OIGR";
        /// <summary>
        /// Records are identified by the Code column, whose values match the string key type
        /// argument.
        /// </summary>
        protected override string KeyName => "Code";
        protected override string ObjectType => "ItemGroup";
        protected override eUDOVersion UDOVersion => eUDOVersion.Version2;
    }
}
