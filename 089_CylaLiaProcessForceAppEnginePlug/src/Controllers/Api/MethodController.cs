/*
 * Binds the Method model and IMethod interface to the generic ProcessForceController base with a
 * string key and adds no actions. The object type it supplies is InspectionMethod, not the class
 * name.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Method;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Method;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class MethodController : ProcessForceController<Method, IMethod, string>
    {
        protected override string TableName => "@CT_PF_OIMT";
        protected override string KeyName => "Code";
        protected override string ObjectType => "InspectionMethod";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
