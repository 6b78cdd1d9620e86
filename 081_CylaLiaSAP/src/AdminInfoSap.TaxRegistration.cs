/*
 * Exposes tax, reporting, bank-country and warehouse settings of the wrapped admininfo object
 * through the BaseLayer AdminInfo interface. Each property reads or writes admininfo directly on
 * every access, with nothing cached here.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using AdminInfo = CylaLia.BaseLayer.DI.AdminInfo;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, AdminInfo
    {
        public BaseLayer.DI.BoYesNoEnum DirectIndirectRate
        {
            // The getter converts the SAPbobsCOM yes/no value to the BaseLayer enum, and the
            // setter converts back before storing.
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.DirectIndirectRate);
            set => admininfo.DirectIndirectRate = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        /// <summary>
        /// The amount is forwarded as-is, with no rounding or range check here.
        /// </summary>
        public double MinimumAmountfor347Report
        {
            get => admininfo.MinimumAmountfor347Report;
            set => admininfo.MinimumAmountfor347Report = value;
        }

        public BaseLayer.DI.BoYesNoEnum SetItemsWarehouses
        {
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.SetItemsWarehouses);
            set => admininfo.SetItemsWarehouses = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public string BankCountry
        {
            get => admininfo.BankCountry;
            set => admininfo.BankCountry = value;
        }

        /// <summary>
        /// Strings pass through unchanged both ways, including null or empty values.
        /// </summary>
        public string FederalTaxID
        {
            get => admininfo.FederalTaxID;
            set => admininfo.FederalTaxID = value;
        }

        public string TaxOffice
        {
            get => admininfo.TaxOffice;
            set => admininfo.TaxOffice = value;
        }
    }

}
