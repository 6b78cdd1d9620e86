/*
 * Exposes company settings through the BaseLayer CompanyInfo interface by forwarding each property
 * to the companyinfo object, which holds all the state. Enum properties go through
 * Wrapper.ConvertEnum in both directions, targeting the BaseLayer enum on reads and the SAPbobsCOM
 * enum on writes, while ints and strings pass straight through.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class CompanyInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CompanyInfo
    {
        #region CompanyInfo Members

        /// <summary>
        /// Nothing is cached here, so a get right after a set returns whatever companyinfo now
        /// holds.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum EnableBillOfExchange { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(companyinfo.EnableBillOfExchange); set => companyinfo.EnableBillOfExchange = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BaseLayer.DI.BoBaseDateRateEnum BaseDateForExchangeRate { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoBaseDateRateEnum>(companyinfo.BaseDateForExchangeRate); set => companyinfo.BaseDateForExchangeRate = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBaseDateRateEnum>(value); }

        public int BISRBankActKey { get => companyinfo.BISRBankActKey; set => companyinfo.BISRBankActKey = value; }
        /// <summary>
        /// The four BISR bank details have only getters, so this interface can read them but not
        /// change them; only the account key above is settable.
        /// </summary>
        public string BISRBankCountry { get => companyinfo.BISRBankCountry; }
        public string BISRBankNo { get => companyinfo.BISRBankNo; }
        public string BISRBankAccount { get => companyinfo.BISRBankAccount; }
        public string BISRBranch { get => companyinfo.BISRBranch; }
        public int MaxRecordsInChooseFromList { get => companyinfo.MaxRecordsInChooseFromList; set => companyinfo.MaxRecordsInChooseFromList = value; }
        public BaseLayer.DI.BoYesNoEnum EnableCheckQuantityInRDR { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(companyinfo.EnableCheckQuantityInRDR); set => companyinfo.EnableCheckQuantityInRDR = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        #endregion
    }
}
