/*
 * Serves expiry date evaluation template records through the generic ProcessForceController,
 * supplying the table, string Code key, object type and Classic UDO version; no actions are
 * declared here.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ExpiryDateEvalTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ExpiryDateEvalTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ExpiryDateEvalTemplateController : ProcessForceController<ExpiryDateEvalTemplate, IExpiryDateEvalTemplate, string>
    {

        protected override string TableName => "@CT_PF_OEET";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ExpiryDateEvalTemplate";


        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;
    }
}
