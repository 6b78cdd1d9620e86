/*
 * Exposes business-partner settings by passing every property get and set straight through to the
 * businesspartners field, so values are read live rather than held here. AutomaticPosting alone is
 * translated, mapped between this library's enum and the SAPbobsCOM enum in each direction.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners
    {
        public string GTSBillingAddrTel
        {
            get => businesspartners.GTSBillingAddrTel;
            set => businesspartners.GTSBillingAddrTel = value;
        }

        public int ETaxWebSite
        {
            get => businesspartners.ETaxWebSite;
            set => businesspartners.ETaxWebSite = value;
        }

        /// <summary>
        /// Only a getter is forwarded, so the IBAN cannot be set through this class.
        /// </summary>
        public string HouseBankIBAN => businesspartners.HouseBankIBAN;

        public int Series
        {
            get => businesspartners.Series;
            set => businesspartners.Series = value;
        }

        public AutomaticPostingEnum AutomaticPosting
        {
            // Each read converts the COM value into this library's enum, and each write converts
            // back before storing.
            get => Wrapper.Wrapper.ConvertEnum<AutomaticPostingEnum>(businesspartners.AutomaticPosting);
            set => businesspartners.AutomaticPosting = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AutomaticPostingEnum>(value);
        }

        public string InterestAccount
        {
            get => businesspartners.InterestAccount;
            set => businesspartners.InterestAccount = value;
        }

        public string FeeAccount
        {
            get => businesspartners.FeeAccount;
            set => businesspartners.FeeAccount = value;
        }
    }
}
