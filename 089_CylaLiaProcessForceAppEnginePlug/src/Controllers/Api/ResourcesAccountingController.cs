/*
 * Binds the resources accounting document to the ProcessForceController base; the overrides below
 * name its table, key column, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourcesAccounting;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ResourcesAccountingController : ProcessForceController<ResourcesAccounting, IResourcesAccounting, string>
    {
        protected override string TableName => "@CT_PF_ORAC";

        protected override string KeyName => "Code";

        /// <summary>
        /// ObjectType keeps the plural form of the class name, ResourcesAccounting.
        /// </summary>
        protected override string ObjectType => "ResourcesAccounting";

        protected override eUDOVersion UDOVersion => eUDOVersion._2008;
    }
}
