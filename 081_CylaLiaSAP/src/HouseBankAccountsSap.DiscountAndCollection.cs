/*
 * Forwards a set of house bank account values straight to the wrapped housebankaccounts object:
 * each getter returns that object's member of the same name and each setter assigns it, with no
 * validation, conversion or caching. This part of the class keeps no state of its own, so a read
 * returns the wrapped object's current value.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class HouseBankAccountsSap : BaseCOMBridge, HouseBankAccounts
    {
        /// <summary>
        /// The double passes through unchanged; no range check happens here.
        /// </summary>
        public double MaxAmountofBillofExchan
        {
            get
            {
                return housebankaccounts.MaxAmountofBillofExchan;
            }

            set
            {
                housebankaccounts.MaxAmountofBillofExchan = value;
            }
        }

        public double DiscountLimit
        {
            get
            {
                return housebankaccounts.DiscountLimit;
            }

            set
            {
                housebankaccounts.DiscountLimit = value;
            }
        }

        /// <summary>
        /// An int such as 3 is stored as 3, with no bounds check here.
        /// </summary>
        public int DaysInAdvance
        {
            get
            {
                return housebankaccounts.DaysInAdvance;
            }

            set
            {
                housebankaccounts.DaysInAdvance = value;
            }
        }

        /// <summary>
        /// Null or empty strings are handed on as given.
        /// </summary>
        public string BankonCollection
        {
            get
            {
                return housebankaccounts.BankonCollection;
            }

            set
            {
                housebankaccounts.BankonCollection = value;
            }
        }

        public string BankonDiscounted
        {
            get
            {
                return housebankaccounts.BankonDiscounted;
            }

            set
            {
                housebankaccounts.BankonDiscounted = value;
            }
        }

        public string GLInterimAccount
        {
            get
            {
                return housebankaccounts.GLInterimAccount;
            }

            set
            {
                housebankaccounts.GLInterimAccount = value;
            }
        }

        /// <summary>
        /// With no setter, this value can only be read through this class.
        /// </summary>
        public int AbsoluteEntry
        {
            get
            {
                return housebankaccounts.AbsoluteEntry;
            }
        }
    }
}
