/*
 * Serves complaint records through the generic ProcessForceController with the Classic UDO
 * version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.Complaint;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    /// <summary>
    /// The key type is int because complaints are keyed by the numeric DocEntry column, not a
    /// string Code.
    /// </summary>
    public class ComplaintController : ProcessForceController<Complaint, IComplaint, int>
    {
        protected override string TableName => "@CT_PF_OCPL";
        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "Complaint";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
