/*
 * Exposes several gross-profit and pricing settings of the wrapped SAP admin-info object through
 * the layer's AdminInfo interface. Each property reads and writes straight through to the
 * admininfo field and keeps no copy of its own. Yes/no settings are mapped between the layer's
 * enum and the SAPbobsCOM enum in both directions.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
namespace CylaLia.SAP
{
    partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo
    {
        public CylaLia.BaseLayer.DI.BoYesNoEnum CalculateGrossProfitperTra
        {
            // The get converts the COM value to the layer enum, and the set converts it back, so
            // callers never see the SAPbobsCOM type.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.CalculateGrossProfitperTra); }
            set { admininfo.CalculateGrossProfitperTra = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        /// <summary>
        /// The price-list number passes through as a plain int, with no conversion or range check
        /// here.
        /// </summary>
        public int PriceListforCostPrice
        {
            get { return admininfo.PriceListforCostPrice; }
            set { admininfo.PriceListforCostPrice = value; }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum GrossProfitAfterSale
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.GrossProfitAfterSale); }
            set { admininfo.GrossProfitAfterSale = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        /// <summary>
        /// Follows the same two-way enum mapping as the other yes/no properties.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum DisplayPriceforPriceOnly
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.DisplayPriceforPriceOnly); }
            set { admininfo.DisplayPriceforPriceOnly = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum CalculateTaxinSalesQuotati
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.CalculateTaxinSalesQuotati); }
            set { admininfo.CalculateTaxinSalesQuotati = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
    }
}
