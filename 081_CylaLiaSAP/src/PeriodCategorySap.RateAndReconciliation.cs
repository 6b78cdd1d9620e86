/*
 * Exposes six string account settings of the period category by passing each read and write
 * straight through to the wrapped periodcategory object. The values live only there, and this
 * class keeps no copy of its own.
 */
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class PeriodCategorySap : BaseCom.BaseCOMBridge, PeriodCategory
    {
        /// <summary>
        /// Setters assign without any checks, so every string, including null or empty, reaches the
        /// wrapped object unchanged.
        /// </summary>
        public string SalesRevenueEU { get => periodcategory.SalesRevenueEU; set => periodcategory.SalesRevenueEU = value; }
        public string ExpensesAccountForeign { get => periodcategory.ExpensesAccountForeign; set => periodcategory.ExpensesAccountForeign = value; }
        public string RateDifferencesDefaultAcc { get => periodcategory.RateDifferencesDefaultAcc; set => periodcategory.RateDifferencesDefaultAcc = value; }
        public string DecreaseGLAcc { get => periodcategory.DecreaseGLAcc; set => periodcategory.DecreaseGLAcc = value; }

        public string ReconciliationDifference { get => periodcategory.ReconciliationDifference; set => periodcategory.ReconciliationDifference = value; }
        public string AcountforOpeningWHBalance { get => periodcategory.AcountforOpeningWHBalance; set => periodcategory.AcountforOpeningWHBalance = value; }
    }
}
