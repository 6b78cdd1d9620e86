/*
 * Gives a business partner's bank account details as string properties, and every get and set
 * passes straight to the wrapped bpbankaccounts object, so these properties keep no value of their
 * own and a change shows there at once.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    ///  Bank Business Partner Bank Account
    /// </summary>
    partial class BPBankAccountsSap : BaseCOMBridge, BPBankAccounts
    {
        #region Operations
        /// <summary>
        /// Values pass through unchanged, with no check of length or format, and a null is handed
        /// on as is.
        /// </summary>
        public string BIK
        {
            get { return bpbankaccounts.BIK; }
            set { bpbankaccounts.BIK = value; }
        }

        public string AccountName
        {
            get { return bpbankaccounts.AccountName; }
            set { bpbankaccounts.AccountName = value; }
        }

        public string CorrespondentAccount
        {
            get { return bpbankaccounts.CorrespondentAccount; }
            set { bpbankaccounts.CorrespondentAccount = value; }
        }

        public string Phone
        {
            get { return bpbankaccounts.Phone; }
            set { bpbankaccounts.Phone = value; }
        }

        public string Fax
        {
            get { return bpbankaccounts.Fax; }
            set { bpbankaccounts.Fax = value; }
        }

        /// <summary>
        /// This works like the properties above, so no trimming or validation happens here either.
        /// </summary>
        public string CustomerIdNumber
        {
            get { return bpbankaccounts.CustomerIdNumber; }
            set { bpbankaccounts.CustomerIdNumber = value; }
        }
        #endregion
    }
}
