/*
 * Exposes six string fields of the BPBankAccounts interface by forwarding each get and set
 * directly to the bpbankaccounts object of this partial class. Nothing is cached here, so reads
 * show that object's current value and writes reach it at once.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class BPBankAccountsSap : BaseCOMBridge, BPBankAccounts
    {
        #region BPBankAccounts Members

        /// <summary>
        /// Neither accessor checks or converts the value, so null or empty strings pass through
        /// unchanged.
        /// </summary>
        public string Block
        {
            get
            {
                return bpbankaccounts.Block;
            }
            set
            {
                bpbankaccounts.Block = value;
            }
        }

        public string Branch
        {
            get
            {
                return bpbankaccounts.Branch;
            }
            set
            {
                bpbankaccounts.Branch = value;
            }
        }

        /// <summary>
        /// Country uses the same direct forwarding as Block, with no format check on the value.
        /// </summary>
        public string Country
        {
            get
            {
                return bpbankaccounts.Country;
            }
            set
            {
                bpbankaccounts.Country = value;
            }
        }

        public string Street
        {
            get
            {
                return bpbankaccounts.Street;
            }
            set
            {
                bpbankaccounts.Street = value;
            }
        }

        public string ControlKey
        {
            get
            {
                return bpbankaccounts.ControlKey;
            }
            set
            {
                bpbankaccounts.ControlKey = value;
            }
        }

        /// <summary>
        /// UserNo3 is forwarded under the same name as every other property in this file.
        /// </summary>
        public string UserNo3
        {
            get
            {
                return bpbankaccounts.UserNo3;
            }
            set
            {
                bpbankaccounts.UserNo3 = value;
            }
        }
        #endregion
    }
}
