/*
 * Passes six account and collection settings straight through to the wrapped housebankaccounts
 * object: each get and set reads or writes it directly, with no check or conversion in between.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;


namespace CylaLia.SAP {
    internal partial class HouseBankAccountsSap : BaseCOMBridge, HouseBankAccounts {
        /// <summary>
        /// Nothing is kept in this class, so a read returns whatever the wrapped object then holds.
        /// </summary>
        public string IOFTaxAccount { get => housebankaccounts.IOFTaxAccount; set => housebankaccounts.IOFTaxAccount = value; }
        public string OtherExpensesAccount { get => housebankaccounts.OtherExpensesAccount; set => housebankaccounts.OtherExpensesAccount = value; }
        public string OtherIncomesAccount { get => housebankaccounts.OtherIncomesAccount; set => housebankaccounts.OtherIncomesAccount = value; }
        public string RetornoFileName { get => housebankaccounts.RetornoFileName; set => housebankaccounts.RetornoFileName = value; }
        public string BranchCheckDigit { get => housebankaccounts.BranchCheckDigit; set => housebankaccounts.BranchCheckDigit = value; }
        public string CollectionCode { get => housebankaccounts.CollectionCode; set => housebankaccounts.CollectionCode = value; }
    }
}
