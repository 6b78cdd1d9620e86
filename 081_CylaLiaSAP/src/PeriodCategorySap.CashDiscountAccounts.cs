/*
 * Exposes six account-code settings of a period category as read/write strings, each forwarding
 * straight to the same-named member of the periodcategory object.
 */
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class PeriodCategorySap : BaseCom.BaseCOMBridge, BaseLayer.DI.PeriodCategory
    {
        /// <summary>
        /// Nothing is cached or checked here, so a read returns whatever periodcategory currently
        /// holds, and a set changes that object directly.
        /// </summary>
        public string APCashDiscountAccount { get => periodcategory.APCashDiscountAccount; set => periodcategory.APCashDiscountAccount = value; }
        public string APLossCashDiscountAccount { get => periodcategory.APLossCashDiscountAccount; set => periodcategory.APLossCashDiscountAccount = value; }
        public string APLossRealizedExchangeDif { get => periodcategory.APLossRealizedExchangeDif; set => periodcategory.APLossRealizedExchangeDif = value; }
        public string ARCashDiscountAccount { get => periodcategory.ARCashDiscountAccount; set => periodcategory.ARCashDiscountAccount = value; }
        public string ARLossRealizedExchangeDi { get => periodcategory.ARLossRealizedExchangeDi; set => periodcategory.ARLossRealizedExchangeDi = value; }
        public string RoundingAccount { get => periodcategory.RoundingAccount; set => periodcategory.RoundingAccount = value; }
    }
}
