/*
 * Serves complaint group records through the generic ProcessForceController, supplying the table,
 * string Code key, object type and Classic UDO version; no actions are added here.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.ComplaintGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ComplaintGroupController : ProcessForceController<ComplaintGroup, IComplaintGroup,string>
    {
        protected override string TableName => "@CT_PF_OCGR";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ComplaintGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
