/*
 * Binds the generic ProcessForce OData controller to the inspection method document. It overrides
 * only the table name, key column, object type and UDO version, and adds no endpoints of its own.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Method;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Method;
    using Microsoft.AspNet.OData.Routing;

    [ODataRoutePrefix("Method")]
    public class MethodController : ProcessForceODataController<Models.Models.Method.Method, IMethod, string>
    {
        protected override string TableName => "@CT_PF_OIMT";
        protected override string KeyName => "Code";
        protected override string ObjectType => "InspectionMethod";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;
    }
}
