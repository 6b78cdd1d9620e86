/*
 * Exposes six account-code string properties of the period category by reading and writing them
 * straight through to the wrapped periodcategory object, so this class keeps no copy of its own.
 * Each get and set acts on that object at once, and nothing here checks or converts the values.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class PeriodCategorySap : BaseCOMBridge, PeriodCategory
    {
        /// <summary>
        /// The PostSharp Log aspect records calls to these accessors, so each read or write appears
        /// in the diagnostic log.
        /// </summary>
        [Log]
        public string VarianceAcc
        {
            get { return periodcategory.VarianceAcc; }
            // Any assigned value, including null or an empty string, reaches the underlying object
            // unchanged.
            set { periodcategory.VarianceAcc = value; }
        }
        [Log]
        public string PriceDifferenceAccount
        {
            get { return periodcategory.PriceDifferenceAccount; }
            set { periodcategory.PriceDifferenceAccount = value; }
        }
        [Log]
        public string CustomerDownPaymentsAccount
        {
            get { return periodcategory.CustomerDownPaymentsAccount; }
            set { periodcategory.CustomerDownPaymentsAccount = value; }
        }
        [Log]
        public string VendorDownPaymentsAccount
        {
            get { return periodcategory.VendorDownPaymentsAccount; }
            set { periodcategory.VendorDownPaymentsAccount = value; }
        }
        [Log]
        public string BillofExchangeAccountsRece
        {
            get { return periodcategory.BillofExchangeAccountsRece; }
            set { periodcategory.BillofExchangeAccountsRece = value; }
        }
        [Log]
        public string CustBillofExchangeonC
        {
            get { return periodcategory.CustBillofExchangeonC; }
            set { periodcategory.CustBillofExchangeonC = value; }
        }
    }
}
