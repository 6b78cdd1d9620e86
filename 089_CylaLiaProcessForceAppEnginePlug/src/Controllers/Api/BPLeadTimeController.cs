/*
 * Exposes business-partner lead time rule records over HTTP. The generic base is given the table,
 * key column, object type and UDO version, and four GET actions add rule checks on top of it. Each
 * action gets IBPLeadTimeService through GetService, passes the route values straight to it and
 * wraps whatever comes back in an Ok result, so all rule logic lives in the service.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.MRP.BPLeadTime;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BPLeadTime;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;
using System.Web.Http;
using static CylaLia.ProcessForce.AppEngine.Plugin.Services.BPLeadTimeService;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    /// <summary>
    /// The string type argument matches KeyName "Code", so rules are addressed by a string code
    /// rather than a numeric DocEntry.
    /// </summary>
    public class BPLeadTimeController : ProcessForceController<BPLeadTime, IBPLeadTime, string>
    {
        protected override string TableName => "@CT_PF_OBLT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "BPLeadTime";

        protected override eUDOVersion UDOVersion => eUDOVersion.Classic;

        /// <summary>
        /// Address, TrnspCode and ExcludeCode are trailing optional segments. Because they are
        /// positional, ExcludeCode can only be sent after Address and TrnspCode, and an omitted
        /// TrnspCode arrives as 0.
        /// </summary>
        [HttpGet]
        [Route("CheckIfVendorLeadTimeRuleAlreadyExists/{CardCode}/{Address?}/{TrnspCode?}/{ExcludeCode?}")]
        public IHttpActionResult CheckIfVendorLeadTimeRuleAlreadyExists(string CardCode, string Address = null, int TrnspCode = 0, string ExcludeCode = null)
        {
            var response = GetService<IBPLeadTimeService>().CheckIfVendorLeadTimeRuleAlreadyExists(CardCode, Address, TrnspCode, ExcludeCode);
            return Ok(response);
        }

        [HttpGet]
        [Route("GetVendorLeadTimeRuleCodes/{CardCode}/{Address?}/{TrnspCode?}")]
        public IHttpActionResult GetVendorLeadTimeRuleCodes(string CardCode, string Address = null, int TrnspCode = 0)
        {
            var response = GetService<IBPLeadTimeService>().GetVendorLeadTimeRuleCodes(CardCode, Address, TrnspCode);

            return Ok(response);
        }

        [HttpGet]
        [Route("CheckIfSavedRuleIsStillValid/{Code}")]
        public IHttpActionResult CheckIfSavedRuleIsStillValid(string Code)
        {
            // The rule is loaded first, and the validity check receives the loaded object rather
            // than the code.
            var bpLeadTimeRule = GetService<IBPLeadTimeService>().GetBPLeadTimeByCode(Code);
            var response = GetService<IBPLeadTimeService>().CheckIfSavedRuleIsStillValid(bpLeadTimeRule);

            return Ok(response);
        }

        [HttpGet]
        [Route("ValidateRuleParameters/{CardCode}/{Address?}/{TrnspCode?}")]
        public IHttpActionResult ValidateRuleParameters(string CardCode, string Address = null, int TrnspCode = 0)
        {
            var response = GetService<IBPLeadTimeService>().ValidateRuleKeyParameters(CardCode, Address, TrnspCode);
            return Ok(response);
        }
    }
}
