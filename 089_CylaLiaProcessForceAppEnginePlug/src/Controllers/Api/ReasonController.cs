/*
 * Binds the Reason model and IReason interface to the generic ProcessForceController base with a
 * string key. It supplies the Code key field and UDO version v2 and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.QualityControl.Reason;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Reason;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ReasonController : ProcessForceController<Reason, IReason, string>
    {

        protected override string TableName => "@CT_PF_ORSN";
        protected override string KeyName => "Code";
        protected override string ObjectType => "Reason";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
