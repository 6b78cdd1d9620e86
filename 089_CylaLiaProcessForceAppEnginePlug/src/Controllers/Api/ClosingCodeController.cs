/*
 * Serves closing code records through the generic ProcessForceController with a string Code key
 * and the Classic UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.ClosingCode;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ClosingCode;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    /// <summary>
    /// Declares no actions; its behaviour comes only from the values overridden below.
    /// </summary>
    public class ClosingCodeController : ProcessForceController<ClosingCode,IClosingCode, string>
    {
        protected override string TableName => "@CT_PF_OCCD";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ClosingCode";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
