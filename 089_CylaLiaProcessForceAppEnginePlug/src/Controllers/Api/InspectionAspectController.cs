/*
 * Serves inspection aspects, typed by the IAspect interface, through ProcessForceController. It
 * gives the table name, a string Code key, the object type and UDO version V2 to the generic base.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Aspect;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Aspect;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class InspectionAspectController : ProcessForceController<InspectionAspect, IAspect, string>
    {
        protected override string TableName => "@CT_PF_OIAS";

        protected override string KeyName => "Code";

        protected override string ObjectType => "InspectionAspect";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
