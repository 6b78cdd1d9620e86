/*
 * Exposes payment-method wizard settings by forwarding every property to the wrapped
 * wizardpaymentmethods object. Reads and writes go straight through, with no caching or checks
 * here. Only the setters of writable properties carry PostSharp's Log aspect under the "detailed"
 * profile, so assignments are traced and reads are not. Four properties have no setter and are
 * read-only.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    internal partial class WizardPaymentMethodsSap : BaseCOMBridge, WizardPaymentMethods
    {
        /// <summary>
        /// The amount is passed through unchanged; no range or sign check happens here, so any
        /// limits come from the wrapped object.
        /// </summary>
        public double MaximumAmount
        {
            get
            {
                return wizardpaymentmethods.MaximumAmount;
            }

            [Log("detailed")]
            set
            {
                wizardpaymentmethods.MaximumAmount = value;
            }
        }

        public string DefaultBank
        {
            get
            {
                return wizardpaymentmethods.DefaultBank;
            }

            [Log("detailed")]
            set
            {
                wizardpaymentmethods.DefaultBank = value;
            }
        }

        /// <summary>
        /// Read-only: the value comes from the wrapped object and cannot be assigned through this
        /// class.
        /// </summary>
        public int UserSignature
        {
            get
            {
                return wizardpaymentmethods.UserSignature;
            }
        }

        /// <summary>
        /// The DateTime is returned exactly as the wrapped object reports it, with no time-zone
        /// conversion.
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                return wizardpaymentmethods.CreationDate;
            }
        }

        public string BankCountry
        {
            get
            {
                return wizardpaymentmethods.BankCountry;
            }

            [Log("detailed")]
            set
            {
                wizardpaymentmethods.BankCountry = value;
            }
        }

        public string DefaultAccount
        {
            get
            {
                return wizardpaymentmethods.DefaultAccount;
            }

            [Log("detailed")]
            set
            {
                wizardpaymentmethods.DefaultAccount = value;
            }
        }

        /// <summary>
        /// GLAccount and Branch are read-only, unlike DefaultAccount and DefaultBank, which can be
        /// set.
        /// </summary>
        public string GLAccount
        {
            get
            {
                return wizardpaymentmethods.GLAccount;
            }
        }

        public string Branch
        {
            get
            {
                return wizardpaymentmethods.Branch;
            }
        }

        /// <summary>
        /// Null or empty strings are forwarded as given, since no string property is validated
        /// here.
        /// </summary>
        public string KeyCode
        {
            get
            {
                return wizardpaymentmethods.KeyCode;
            }

            [Log("detailed")]
            set
            {
                wizardpaymentmethods.KeyCode = value;
            }
        }

        public string TransactionType
        {
            get
            {
                return wizardpaymentmethods.TransactionType;
            }

            [Log("detailed")]
            set
            {
                wizardpaymentmethods.TransactionType = value;
            }
        }
    }
}
