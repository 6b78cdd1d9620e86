/*
 * Exposes six account-code properties of the period category as strings. Each property forwards
 * its get and set directly to the same-named member of the wrapped periodcategory object, so this
 * part keeps no copy of the values.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class PeriodCategorySap : BaseCOMBridge, CylaLia.BaseLayer.DI.PeriodCategory
    {
        /// <summary>
        /// A set takes effect on the wrapped object immediately, with no validation or trimming
        /// here.
        /// </summary>
        public string EUAccountsReceivable { get => periodcategory.EUAccountsReceivable; set => periodcategory.EUAccountsReceivable = value; }
        public string EUAccountsPayable { get => periodcategory.EUAccountsPayable; set => periodcategory.EUAccountsPayable = value; }
        /// <summary>
        /// Null or empty values are passed on unchanged.
        /// </summary>
        public string SalesDownPaymentInterimAccount { get => periodcategory.SalesDownPaymentInterimAccount; set => periodcategory.SalesDownPaymentInterimAccount = value; }
        public string PurchaseDownPaymentInterimAccount { get => periodcategory.PurchaseDownPaymentInterimAccount; set => periodcategory.PurchaseDownPaymentInterimAccount = value; }
        /// <summary>
        /// These two work the same way: reads and writes go straight to the wrapped object.
        /// </summary>
        public string WipOffsetProfitAndLossAccount { get => periodcategory.WipOffsetProfitAndLossAccount; set => periodcategory.WipOffsetProfitAndLossAccount = value; }
        public string InventoryOffsetProfitAndLossAccount { get => periodcategory.InventoryOffsetProfitAndLossAccount; set => periodcategory.InventoryOffsetProfitAndLossAccount = value; }
    }
}
