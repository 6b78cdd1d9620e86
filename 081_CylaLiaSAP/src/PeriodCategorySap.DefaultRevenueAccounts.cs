/*
 * Exposes six string account settings of a period category by passing each property's get and set
 * straight to the wrapped periodcategory object. These properties keep no copy of their own, so a
 * read always returns that object's current value.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class PeriodCategorySap : BaseCOMBridge, PeriodCategory
    {
        public string WithholodingTax
        {
            get { return periodcategory.WithholodingTax; }
            // The value is handed on unchanged, with no null or format check here, so whatever the
            // caller assigns reaches periodcategory as is.
            set { periodcategory.WithholodingTax = value; }
        }

        public string OpeningBalancesAccount
        {
            get { return periodcategory.OpeningBalancesAccount; }
            set { periodcategory.OpeningBalancesAccount = value; }
        }

        public string DefaultSaleAccount
        {
            get { return periodcategory.DefaultSaleAccount; }
            set { periodcategory.DefaultSaleAccount = value; }
        }

        public string TaxExemptRevenuesDefault
        {
            get { return periodcategory.TaxExemptRevenuesDefault; }
            set { periodcategory.TaxExemptRevenuesDefault = value; }
        }

        public string ExpenseAccountDefault
        {
            get { return periodcategory.ExpenseAccountDefault; }
            set { periodcategory.ExpenseAccountDefault = value; }
        }

        /// <summary>
        /// Like the others, this property maps one to one onto the same-named member of
        /// periodcategory.
        /// </summary>
        public string RevenuesAccountForeign
        {
            get { return periodcategory.RevenuesAccountForeign; }
            set { periodcategory.RevenuesAccountForeign = value; }
        }
    }
}
