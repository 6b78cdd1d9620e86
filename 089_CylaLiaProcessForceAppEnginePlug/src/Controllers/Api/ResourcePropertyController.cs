/*
 * Gives ProcessForceController the table, Code key, object type and UDO version it needs for the
 * resource property document and its interface.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ResourceProperty;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ResourcePropertyController : ProcessForceController<ResourceProperty, IResourceProperty, string>
    {
        protected override string TableName => "@CT_PF_OPRR";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ResourceProperty";

        /// <summary>
        /// This controller selects the 2008 UDO version rather than 2015.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2008;
    }
}
