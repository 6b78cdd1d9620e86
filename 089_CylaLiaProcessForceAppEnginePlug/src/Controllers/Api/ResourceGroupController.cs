/*
 * Hooks the resource group document and its interface onto the generic ProcessForceController base
 * through four overridden settings.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ResourceGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ResourceGroupController : ProcessForceController<ResourceGroup, IResourceGroup, string>
    {
        protected override string TableName => "@CT_PF_ORGR";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ResourceGroup";

        /// <summary>
        /// Resource groups are declared with the 2008 UDO version, like resources costing and
        /// accounting.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2008;
    }
}
