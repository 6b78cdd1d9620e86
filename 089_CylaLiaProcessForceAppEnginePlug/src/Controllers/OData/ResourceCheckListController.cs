/*
 * Publishes ResourceCheckList documents as an OData resource; the generic base controller does the
 * work, and this class only supplies the table, key column, object type and UDO version overrides.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("ResourceCheckList")]
    public class ResourceCheckListController : ProcessForceODataController<Models.Models.ResourceCheckList.ResourceCheckList, API.Documents.ResourceCheckList.IResourceCheckList, string>
    {
        /// <summary>
        /// The key is a string, matching the controller's third type argument.
        /// </summary>
        protected override string TableName => "@CT_PF_ORCH";
        protected override string KeyName => "Code";
        protected override string ObjectType => "ResourceCheckList";
        protected override eUDOVersion UDOVersion => eUDOVersion.CylaLia;
    }
}
