/*
 * Exposes the account's ISR biller data, BIC/SWIFT code, ABA routing number and mandate details as
 * read-write properties. Each getter returns, and each setter assigns, the same-named member of
 * the wrapped bpbankaccounts object, so values pass through with no conversion, validation or
 * caching.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class BPBankAccountsSap: BaseCOMBridge, BPBankAccounts
    {
        /// <summary>
        /// Null or empty strings go to the wrapped object as given, since nothing here rejects
        /// them.
        /// </summary>
        public string ISRBillerID
        {
            get
            {
                return bpbankaccounts.ISRBillerID;
            }
            set
            {
                bpbankaccounts.ISRBillerID = value;
            }
        }

        /// <summary>
        /// No range of allowed values is enforced here.
        /// </summary>
        public int ISRType
        {
            get
            {
                return bpbankaccounts.ISRType;
            }
            set
            {
                bpbankaccounts.ISRType = value;
            }
        }

        public string BICSwiftCode
        {
            get
            {
                return bpbankaccounts.BICSwiftCode;
            }
            set
            {
                bpbankaccounts.BICSwiftCode = value;
            }
        }

        public string ABARoutingNumber
        {
            get
            {
                return bpbankaccounts.ABARoutingNumber;
            }
            set
            {
                bpbankaccounts.ABARoutingNumber = value;
            }
        }

        public string MandateID
        {
            get
            {
                return bpbankaccounts.MandateID;
            }
            set
            {
                bpbankaccounts.MandateID = value;
            }
        }

        /// <summary>
        /// The getter returns a DateTime copy, so changing it alters nothing until assigned back.
        /// </summary>
        public DateTime SignatureDate
        {
            get
            {
                return bpbankaccounts.SignatureDate;
            }
            set
            {
                bpbankaccounts.SignatureDate = value;
            }
        }
    }
}
