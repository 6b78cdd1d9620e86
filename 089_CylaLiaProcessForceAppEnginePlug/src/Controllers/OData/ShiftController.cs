/*
 * Publishes the shift document as an OData entity set named Shift; the inherited generic
 * controller handles it entirely, configured by the table name, Code key, object type and UDO
 * version given here.
 */
using CylaLia.ProcessForce.API.Documents.Shift;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Shift;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefixAttribute("Shift")]
    public class ShiftController : ProcessForceODataController<Shift, IShift, string>
    {
        protected override string TableName => @"@CT_PF_OSHF";
        protected override string KeyName => "Code";
        protected override string ObjectType => "Shift";
        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.OldVersion;
    }
}
