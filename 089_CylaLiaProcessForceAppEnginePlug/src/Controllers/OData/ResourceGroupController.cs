/*
 * Exposes resource groups under the OData route prefix "ResourceGroup" by setting the table, key
 * column, object type and UDO version that the generic ProcessForceODataController base class
 * works with. The class declares no actions of its own.
 */
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using CylaLia.ProcessForce.API.Documents.ResourceGroup;
using ResourceGroupModel = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceGroup.ResourceGroup;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("ResourceGroup")]
    public class ResourceGroupController : ProcessForceODataController<ResourceGroupModel, IResourceGroup, string>
    {
        protected override string TableName => "@CT_PF_ORGR";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ResourceGroup";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.v2;
    }
}
