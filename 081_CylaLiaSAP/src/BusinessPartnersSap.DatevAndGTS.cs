/*
 * Exposes business partner fields for tax, industry and trade registration by reading and writing
 * straight through to the wrapped businesspartners object, with no caching or checks in between.
 * Each value read or set here is the live value on that object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners
    {
        #region Properties

        public int Industry
        {
            get => businesspartners.Industry;
            set => businesspartners.Industry = value;
        }

        public string VatIDNum
        {
            get => businesspartners.VatIDNum;
            set => businesspartners.VatIDNum = value;
        }

        public string DatevAccount
        {
            get => businesspartners.DatevAccount;
            set => businesspartners.DatevAccount = value;
        }

        /// <summary>
        /// The wrapper's own BoYesNoEnum is converted to the SAPbobsCOM type on every set and
        /// converted back on every get, so callers never handle the SAPbobsCOM enum directly.
        /// </summary>
        public BoYesNoEnum DatevFirstDataEntry
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.DatevFirstDataEntry);
            set => businesspartners.DatevFirstDataEntry = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public string GTSRegNo
        {
            get => businesspartners.GTSRegNo;
            set => businesspartners.GTSRegNo = value;
        }

        public string GTSBankAccountNo
        {
            get => businesspartners.GTSBankAccountNo;
            set => businesspartners.GTSBankAccountNo = value;
        }

        #endregion Properties
    }
}
