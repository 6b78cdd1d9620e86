/*
 * Exposes several account settings and the financial year by passing every get and set straight to
 * the same-named member of the periodcategory field; these properties keep no state of their own.
 */
namespace CylaLia.SAP
{
    partial class PeriodCategorySap : SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.PeriodCategory
    {
        /// <summary>
        /// A set writes through at once, so the next get reports whatever periodcategory then
        /// holds.
        /// </summary>
        public string OutgoingTaxAccount { get => periodcategory.OutgoingTaxAccount; set => periodcategory.OutgoingTaxAccount = value; }
        public string NegativeInventoryAdjustmentAccount { get => periodcategory.NegativeInventoryAdjustmentAccount; set => periodcategory.NegativeInventoryAdjustmentAccount = value; }
        /// <summary>
        /// Unlike the account properties this one is an int, and it passes through unchanged, with
        /// no range check here.
        /// </summary>
        public int FinancialYear { get => periodcategory.FinancialYear; set => periodcategory.FinancialYear = value; }
        public string SelfInvoiceRevenueAccount { get => periodcategory.SelfInvoiceRevenueAccount; set => periodcategory.SelfInvoiceRevenueAccount = value; }
        public string SelfInvoiceExpenseAccount { get => periodcategory.SelfInvoiceExpenseAccount; set => periodcategory.SelfInvoiceExpenseAccount = value; }
        public string StockInTransitAccount { get => periodcategory.StockInTransitAccount; set => periodcategory.StockInTransitAccount = value; }
    }
}
