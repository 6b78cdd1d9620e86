/*
 * Serves defect group records through the generic ProcessForceController, supplying the table,
 * string Code key, object type and Classic UDO version, with no extra actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.DefectGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DefectGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class DefectGroupController : ProcessForceController<DefectGroup, IDefectGroup, string>
    {
        protected override string TableName => "@CT_PF_ODEG";

        protected override string KeyName => "Code";
        protected override string ObjectType => "DefectGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
