/*
 * Serves quality-control inspectors through ProcessForceController, supplying the table name, a
 * string Code key, the object type name and UDO version V2 that the base class works from.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.Inspector;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Inspector;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class InspectorController : ProcessForceController<Inspector, IInspector, string>
    {
        protected override string TableName => "@CT_PF_OINS";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Inspector";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
