/*
 * Exposes the plant maintenance priority user-defined object under the Priority OData route. The
 * class only overrides configuration values and handles requests through the generic base
 * controller.
 */
using System.Web.Http;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Priority;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Priority;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("Priority")]
    public class PriorityController : ProcessForceODataController<Priority, IPriority, string>
    {
        /// <summary>
        /// These overrides name the backing table, the Code key property, the object type string
        /// and UDO version V1 for the base.
        /// </summary>
        protected override string TableName => "@CT_PF_OPRI";
        protected override string KeyName => nameof(Priority.Code);
        protected override string ObjectType => "Priority";
        protected override eUDOVersion UDOVersion => eUDOVersion.V1;

    }
}
