/*
 * Serves InspectorNcmr records through ProcessForceController. The overrides give the backing
 * table, a string Code key, the object type name and UDO version V2 to the generic base
 * controller.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.InspectorNcmr;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectorNcmr;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class InspectorNcmrController : ProcessForceController<InspectorNcmr, IInspectorNcmr, string>
    {
        protected override string TableName => "@CT_PF_OINN";

        protected override string KeyName => "Code";

        protected override string ObjectType => "InspectorNcmr";
        
        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
