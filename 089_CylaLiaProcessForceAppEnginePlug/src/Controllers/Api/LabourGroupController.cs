/*
 * Serves labour groups through ProcessForceController with a string Code key and UDO version V1.
 * Its table name uses the @CT_PC_ prefix rather than @CT_PF_ and is kept as written.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.LabourGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LabourGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class LabourGroupController : ProcessForceController<LabourGroup, ILabourGroup, string>
    {
        protected override string TableName => "@CT_PC_OLGR";

        protected override string KeyName => "Code";

        protected override string ObjectType => "LabourGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
