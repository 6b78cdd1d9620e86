using CylaLia.ProcessForce.API.Documents.MRP.BPLeadTime;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    /// <summary>
    /// Interface describing the lead time service
    /// </summary>
    public interface IBPLeadTimeService
    {

        /// <summary>
        /// Checks if vendor lead time rule is still valid
        /// </summary>
        /// <param name="bpLeadTime">Vendor Lead Time object needed</param>
        /// <returns>Result of the rule validation</returns>
        BPLeadTimeService.BPLeadTimeRuleValidationResponse CheckIfSavedRuleIsStillValid(IBPLeadTime bpLeadTime);
        /// <summary>
        /// Gets all lead time rule codes that match the selected key parameters
        /// </summary>
        /// <param name="CardCode">Vendor Code</param>
        /// <param name="Address">Vendor address</param>
        /// <param name="TrnspCode">Transport code</param>
        /// <returns>Rule Codes</returns>
        List<string> GetVendorLeadTimeRuleCodes(string CardCode, string Address = null, int TrnspCode = 0);
        /// <summary>
        /// Checks if Vendor Lead time rule exists
        /// </summary>
        /// <param name="CardCode">Vendor Code</param>
        /// <param name="Address">Vendor Address</param>
        /// <param name="TrnspCode">Transport Code</param>
        /// <param name="ExcludeCode">Exclude Rule Code</param>
        /// <returns>Returns based on the creteria if any rule exists</returns>
        bool CheckIfVendorLeadTimeRuleAlreadyExists(string CardCode, string Address = null, int TrnspCode = 0, string ExcludeCode = null);
        /// <summary>
        /// Gets Vendor lead time rule by Code
        /// </summary>
        /// <param name="Code">Rule Code</param>
        /// <returns>Returns the Vendor Lead Time object from the code</returns>
        IBPLeadTime GetBPLeadTimeByCode(string Code);

        /// <summary>
        /// Validates input data for VLT
        /// </summary>
        /// <param name="CardCode">Vendor Code</param>
        /// <param name="Address">Vendor Address</param>
        /// <param name="TrnspCode">Trnsport Code</param>
        /// <returns>Returns key parameter validation response</returns>
        BPLeadTimeService.BPLeadTimeRuleValidationResponse ValidateRuleKeyParameters(string CardCode, string Address, int TrnspCode);

    }
}
