/*
 * Exposes ISR, check-digit, agreement and address settings of a house bank account by forwarding
 * each getter and setter straight to the housebankaccounts object, so every read and write passes
 * through with no validation, caching or conversion.
 */
using CylaLia.BaseLayer;
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
namespace CylaLia.SAP
{
    partial class HouseBankAccountsSap : BaseCOMBridge, HouseBankAccounts, IBaseSap
    {
        /// <summary>
        /// Null or empty strings are passed on unchanged; any checking is left to
        /// housebankaccounts.
        /// </summary>
        public String ISRBillerID
        {
            get { return housebankaccounts.ISRBillerID; }
            set { housebankaccounts.ISRBillerID = value; }
        }

        /// <summary>
        /// No range is enforced on this int here, so any value reaches housebankaccounts as given.
        /// </summary>
        public int ISRType
        {
            get { return housebankaccounts.ISRType; }
            set { housebankaccounts.ISRType = value; }
        }

        public String AccountCheckDigit
        {
            get { return housebankaccounts.AccountCheckDigit; }
            set { housebankaccounts.AccountCheckDigit = value; }
        }

        public int OurNumber
        {
            get { return housebankaccounts.OurNumber; }
            set { housebankaccounts.OurNumber = value; }
        }

        public String AgreementNumber
        {
            get { return housebankaccounts.AgreementNumber; }
            set { housebankaccounts.AgreementNumber = value; }
        }

        public String AddressType
        {
            get { return housebankaccounts.AddressType; }
            set { housebankaccounts.AddressType = value; }
        }
    }
}
