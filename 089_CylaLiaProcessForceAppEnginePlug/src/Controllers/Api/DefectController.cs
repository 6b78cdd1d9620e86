/*
 * Serves defect records through the generic ProcessForceController, supplying the table, string
 * Code key, object type and Classic UDO version; no actions are declared here.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.Defect;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Defect;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class DefectController : ProcessForceController<Defect, IDefect, string>
    {
        protected override string TableName => "@CT_PF_ODEF";
        protected override string KeyName => "Code";

        protected override string ObjectType => "Defect";
        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
