/*
 * Exposes the down payment VAT and clearing account codes, the expense variance account and the
 * cost of sale revenue offset account as string properties. Each getter returns, and each setter
 * assigns, the member of the same name on periodcategory, with no checks or local copy.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    internal partial class PeriodCategorySap : BaseCOMBridge, PeriodCategory, IDisposable, IBaseSap
    {
        /// <summary>
        /// Sales and purchase down payment VAT accounts come as separate properties.
        /// </summary>
        public string DownPaymentVATAcctSale { get { return periodcategory.DownPaymentVATAcctSale; } set { periodcategory.DownPaymentVATAcctSale = value; } }

        public string DownPaymentVATAcctPurch { get { return periodcategory.DownPaymentVATAcctPurch; } set { periodcategory.DownPaymentVATAcctPurch = value; } }

        /// <summary>
        /// S and P clearing accounts follow the same sale and purchase split.
        /// </summary>
        public string DownPaymentSClearingAcct { get { return periodcategory.DownPaymentSClearingAcct; } set { periodcategory.DownPaymentSClearingAcct = value; } }

        public string DownPaymentPClearingAcct { get { return periodcategory.DownPaymentPClearingAcct; } set { periodcategory.DownPaymentPClearingAcct = value; } }

        public string ExpenseVarianceAccount { get { return periodcategory.ExpenseVarianceAccount; } set { periodcategory.ExpenseVarianceAccount = value; } }
        /// <summary>
        /// Same pass-through pattern as every property above.
        /// </summary>
        public string CostofSaleRevOffsetAcct { get { return periodcategory.CostofSaleRevOffsetAcct; } set { periodcategory.CostofSaleRevOffsetAcct = value; } }
    }
}
