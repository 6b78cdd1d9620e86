/*
 * Exposes a next check number, a GL account and four address strings as read-write properties.
 * Each get and set forwards straight to the housebankaccounts object, so these properties hold no
 * value of their own and do no validation, caching or conversion.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class HouseBankAccountsSap : BaseCOMBridge,HouseBankAccounts
    {
        /// <summary>
        /// The setter applies no range check, so zero or negative numbers are passed on exactly as
        /// given.
        /// </summary>
        public int NextCheckNo
        {
            get
            {
                return housebankaccounts.NextCheckNo;
            }

            set
            {
                housebankaccounts.NextCheckNo = value;
            }
        }

        /// <summary>
        /// The setter passes the string through without checking its format.
        /// </summary>
        public string GLAccount
        {
            get
            {
                return housebankaccounts.GLAccount;
            }

            set
            {
                housebankaccounts.GLAccount = value;
            }
        }

        /// <summary>
        /// Street and the address properties after it follow the same pattern, and a null value is
        /// forwarded unchanged.
        /// </summary>
        public string Street
        {
            get
            {
                return housebankaccounts.Street;
            }

            set
            {
                housebankaccounts.Street = value;
            }
        }

        public string Block
        {
            get
            {
                return housebankaccounts.Block;
            }

            set
            {
                housebankaccounts.Block = value;
            }
        }

        public string ZipCode
        {
            get
            {
                return housebankaccounts.ZipCode;
            }

            set
            {
                housebankaccounts.ZipCode = value;
            }
        }

        public string City
        {
            get
            {
                return housebankaccounts.City;
            }

            set
            {
                housebankaccounts.City = value;
            }
        }
    }
}
