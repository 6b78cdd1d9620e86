/*
 * Exposes a period category's outgoing-payment account settings as string properties. Each
 * property passes straight through to the same-named member of the wrapped periodcategory object.
 * Values are stored only there, with no checking or conversion in between.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class PeriodCategorySap:BaseCom.BaseCOMBridge,CylaLia.BaseLayer.DI.PeriodCategory
    {
        /// <summary>
        /// The getter reads periodcategory every time it is called, with nothing cached here. A
        /// value just assigned through the setter is therefore what the next read returns.
        /// </summary>
        public string CreditorsFollowUpAccount
        {
            get { return periodcategory.CreditorsFollowUpAccount; }
            set { periodcategory.CreditorsFollowUpAccount = value; }
        }

        public string OutgoingChecksAccount
        {
            get { return periodcategory.OutgoingChecksAccount; }
            set { periodcategory.OutgoingChecksAccount = value; }
        }

        public string OutgoingCashAccount
        {
            get { return periodcategory.OutgoingCashAccount; }
            set { periodcategory.OutgoingCashAccount = value; }
        }

        public string AccountforCreditMemoPayme
        {
            get { return periodcategory.AccountforCreditMemoPayme; }
            set { periodcategory.AccountforCreditMemoPayme = value; }
        }

        public string InputTaxAccount
        {
            get { return periodcategory.InputTaxAccount; }
            set { periodcategory.InputTaxAccount = value; }
        }

        /// <summary>
        /// This is also a plain string pass-through, so the value is handed on unchanged and is
        /// never looked up or validated here.
        /// </summary>
        public string TaxDefinition
        {
            get { return periodcategory.TaxDefinition; }
            set { periodcategory.TaxDefinition = value; }
        }
    }
}
