/*
 * Exposes the bank account's address fields, its user number and its IBAN as string properties,
 * each forwarding reads and writes straight to the wrapped bpbankaccounts object.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class BPBankAccountsSap: BaseCOMBridge,  BPBankAccounts
    {
        public string County { set { bpbankaccounts.County = value; } get { return bpbankaccounts.County; } }

        public string State { set { bpbankaccounts.State = value; } get { return bpbankaccounts.State; } }

        public string UserNo2 { set { bpbankaccounts.UserNo2 = value; } get { return bpbankaccounts.UserNo2; } }

        /// <summary>
        /// No format check or trimming happens here, so any assigned string reaches bpbankaccounts
        /// unchanged, and reads return whatever it currently holds.
        /// </summary>
        public string IBAN { set { bpbankaccounts.IBAN = value; } get { return bpbankaccounts.IBAN; } }

        public string ZipCode { set { bpbankaccounts.ZipCode = value; } get { return bpbankaccounts.ZipCode; } }

        public string City { set { bpbankaccounts.City = value; } get { return bpbankaccounts.City; } }
    }
}
