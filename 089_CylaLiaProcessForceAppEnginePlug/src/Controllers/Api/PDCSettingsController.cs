/*
 * Binds the PDCSettings model and IPDCSettings interface to the generic ProcessForceController
 * base with a string key. It supplies the Code key field and UDO version v2 and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PDCSettings;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PDCSettings;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class PDCSettingsController : ProcessForceController<PDCSettings, IPDCSettings, string>
    {
        protected override string TableName => "@CT_PF_OPDC";
        protected override string KeyName => "Code";
        protected override string ObjectType => "PDCSettings";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
