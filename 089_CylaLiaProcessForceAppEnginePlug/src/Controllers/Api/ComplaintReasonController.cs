/*
 * Serves complaint reason records through the generic ProcessForceController, supplying the table,
 * string Code key, object type and Classic UDO version, with no actions of its own.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.ComplaintReason;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintReason;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ComplaintReasonController : ProcessForceController<ComplaintReason, IComplaintReason, string>
    {
        protected override string TableName => "@CT_PF_OCRS";
        protected override string KeyName => "Code";

        protected override string ObjectType => "ComplaintReason";
        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
