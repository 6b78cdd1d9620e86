/*
 * Binds the PDCLog model and IPDCLog interface to the generic ProcessForceController base with a
 * string key. It supplies the Code key field and UDO version v2.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PDCLog;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PDCLog;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class PDCLogController : ProcessForceController<PDCLog, IPDCLog, string>
    {
        protected override string TableName => "@CT_PF_OPDL";
        protected override string KeyName => "Code";
        protected override string ObjectType => "PDCLog";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
