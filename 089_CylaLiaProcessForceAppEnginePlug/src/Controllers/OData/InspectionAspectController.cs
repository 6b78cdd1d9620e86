/*
 * Publishes inspection aspects under the InspectionAspect route by reusing the generic
 * ProcessForceODataController with the InspectionAspect model and the IAspect interface. The class
 * adds no actions and only names the table, key column, object type and UDO version the base works
 * with.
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
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Aspect;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Aspect;

    [ODataRoutePrefix("InspectionAspect")]
    public class InspectionAspectController : ProcessForceODataController<InspectionAspect, IAspect, string>
    {
        protected override string TableName => "@CT_PF_OIAS";

        protected override string KeyName => "Code";

        protected override string ObjectType => "InspectionAspect";

        /// <summary>
        /// Same UDO setting as the other Code-keyed inspection controllers in this folder.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;
    }
}
