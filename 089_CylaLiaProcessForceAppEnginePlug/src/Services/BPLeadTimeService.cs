/*
 * Exposes business-partner lead-time rules to callers: it validates a saved rule or a candidate
 * rule key, lists or checks existing rule codes, and loads a rule by code. Both validation methods
 * turn a boolean, a message and a list of (field, error) tuples into a
 * BPLeadTimeRuleValidationResponse. Lookups delegate to MrpTools using the session token.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Database;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using StructureMap;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    public class BPLeadTimeService : BaseSecureService, IBPLeadTimeService
    {
        public BPLeadTimeService(Session session, IContainer container) : base(session, container)
        {
        }

        public BPLeadTimeRuleValidationResponse CheckIfSavedRuleIsStillValid(API.Documents.MRP.BPLeadTime.IBPLeadTime bpLeadTime)
        {
            // IsValid reports overall validity and also returns a message and a list of tuples,
            // where Item1 is the field name and Item2 is its error.
            var isRuleValid = bpLeadTime.IsValid(out var message, out var failedFields);

            var response = new BPLeadTimeRuleValidationResponse
            {
                Valid = isRuleValid,
                ErrorMessage = message
            };
            // When no fields failed, FailedFields stays as the empty list created by the response,
            // so callers never receive null.
            if (failedFields.Count > 0)
                failedFields.ForEach(er => response.FailedFields.Add(new BPLeadTimeRuleValidationResponse.BPLeadTimeRuleValidationResponseFailedField { FieldName = er.Item1, ErrorMessage = er.Item2 }));

            return response;

        }

        public System.Collections.Generic.List<string> GetVendorLeadTimeRuleCodes(string CardCode, string Address = null, int TrnspCode = 0)
        {
            // MrpTools takes the transport code before the address, so the arguments are reordered
            // here and do not follow this method's own parameter order.
            return API.Tools.MRP.MrpTools.GetVendorLeadTimeRuleCodes(Session.Token, CardCode, TrnspCode, Address);
        }

        public bool CheckIfVendorLeadTimeRuleAlreadyExists(string CardCode, string Address = null, int TrnspCode = 0, string ExcludeCode = null)
        {
            // ExcludeCode is passed through unchanged to the existence check alongside the rule
            // key parts.
            return API.Tools.MRP.MrpTools.CheckIfGivenRuleAlreadyExists(Token, CardCode, TrnspCode, Address, ExcludeCode);
        }

        public API.Documents.MRP.BPLeadTime.IBPLeadTime GetBPLeadTimeByCode(string Code)
        {
            API.Documents.MRP.BPLeadTime.IBPLeadTime bpLeadTime = Session.GetCompany<API.IProcessForceCompany>().CreatePFObject(ObjectTypes.BPLeadTime);
            // A nonzero GetByKey result means the rule was not loaded, so a NotFoundException
            // naming the interface and the code is thrown instead of returning an empty object.
            if (bpLeadTime.GetByKey(Code) != 0) throw new NotFoundException(nameof(API.Documents.MRP.BPLeadTime.IBPLeadTime), Code);

            return bpLeadTime;
        }

        public BPLeadTimeService.BPLeadTimeRuleValidationResponse ValidateRuleKeyParameters(string CardCode, string Address, int TrnspCode)
        {


            // This produces the same outputs as IsValid, but it works from the raw key parameters
            // rather than a loaded rule object.
            var result = API.Tools.MRP.MrpTools.ValidateRuleKeyParameters(Token, CardCode, Address, TrnspCode, out var message, out var failedFields);
            var response = new BPLeadTimeRuleValidationResponse
            {
                Valid = result,
                ErrorMessage = message
            };

            if (failedFields.Count > 0)
                failedFields.ForEach(er => response.FailedFields.Add(new BPLeadTimeRuleValidationResponse.BPLeadTimeRuleValidationResponseFailedField { FieldName = er.Item1, ErrorMessage = er.Item2 }));

            return response;
        }

        public class BPLeadTimeRuleValidationResponse
        {
            public bool Valid { get; set; }
            /// <summary>
            /// The empty default is overwritten by whatever message the validator returns, which
            /// may itself be null.
            /// </summary>
            public string ErrorMessage { get; set; } = string.Empty;

            public System.Collections.Generic.List<BPLeadTimeRuleValidationResponseFailedField> FailedFields { get; set; } = new System.Collections.Generic.List<BPLeadTimeRuleValidationResponse.BPLeadTimeRuleValidationResponseFailedField>();

            public class BPLeadTimeRuleValidationResponseFailedField
            {
                public string FieldName { get; set; }
                public string ErrorMessage { get; set; }
            }
        }

    }
}
