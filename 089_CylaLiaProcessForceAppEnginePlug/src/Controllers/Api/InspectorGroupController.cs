/*
 * Serves inspector groups through ProcessForceController. The four overrides name the backing
 * table, the string Code key column, the object type and UDO version V2 for the generic base.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.InspectorGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectorGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class InspectorGroupController : ProcessForceController<InspectorGroup, IInspectorGroup, string>
    {
        protected override string TableName => "@CT_PF_OING";

        protected override string KeyName => "Code";

        protected override string ObjectType => "InspectorGroup";
        
        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
