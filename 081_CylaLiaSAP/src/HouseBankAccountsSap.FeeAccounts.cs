/*
 * Exposes a house bank account's name, BIC/SWIFT code and fine, interest, discount and service fee
 * accounts as string properties. Each one reads and writes straight through to the like-named
 * member of housebankaccounts, with no checks or conversion in between.
 */
namespace CylaLia.SAP
{
    using BaseCom;
    using BaseLayer;
    using BaseLayer.DI;
    using Wrapper;

    internal partial class HouseBankAccountsSap : BaseCOMBridge, HouseBankAccounts
    {
        public string AccountName
        {
            get { return housebankaccounts.AccountName; }
            set { housebankaccounts.AccountName = value; }
        }
        public string BICSwiftCode
        {
            get { return housebankaccounts.BICSwiftCode; }
            set { housebankaccounts.BICSwiftCode = value; }
        }

        /// <summary>
        /// The fine, interest, discount and service fee properties below use that same
        /// pass-through.
        /// </summary>
        public string FineAccount
        {
            get { return housebankaccounts.FineAccount; }
            set { housebankaccounts.FineAccount = value; }
        }

        public string InterestAccount
        {
            get { return housebankaccounts.InterestAccount; }
            set { housebankaccounts.InterestAccount = value; }
        }

        public string DiscountAccount
        {
            get { return housebankaccounts.DiscountAccount; }
            set { housebankaccounts.DiscountAccount = value; }
        }

        public string ServiceFeeAccount
        {
            get { return housebankaccounts.ServiceFeeAccount; }
            set { housebankaccounts.ServiceFeeAccount = value; }
        }
    }
}
