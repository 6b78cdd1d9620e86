/*
 * Exposes six string fields of a business partner, each get and set passing straight through to
 * the same-named member of the wrapped businesspartners object, with no caching or checks, so
 * every change reaches that object at once.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartners
    {
        public string EmailAddress { get => businesspartners.EmailAddress; set => businesspartners.EmailAddress = value; }
        public string Picture { get => businesspartners.Picture; set => businesspartners.Picture = value; }
        /// <summary>
        /// These three bank defaults are set one by one; nothing here keeps them consistent with
        /// each other.
        /// </summary>
        public string DefaultAccount { get => businesspartners.DefaultAccount; set => businesspartners.DefaultAccount = value; }
        public string DefaultBranch { get => businesspartners.DefaultBranch; set => businesspartners.DefaultBranch = value; }
        public string DefaultBankCode { get => businesspartners.DefaultBankCode; set => businesspartners.DefaultBankCode = value; }
        public string AdditionalID { get => businesspartners.AdditionalID; set => businesspartners.AdditionalID = value; }
    }
}
