/*
 * Exposes the details of a check for payment by forwarding each property to the wrapped
 * checksforpayment object. Reads and writes go straight through, with no caching, conversion or
 * validation in this layer. Branch, CheckDate, AccountNumber, Details, JournalEntryReference and
 * PaymentDate can be read and written. BankName, PaymentNo and CheckAmount have only getters, so
 * callers cannot change them through this class.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using SAPbobsCOM;
using CBLChecksforPayment = CylaLia.BaseLayer.DI.ChecksforPayment;

namespace CylaLia.SAP
{
    internal partial class ChecksforPaymentSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ChecksforPayment
    {
        public string Branch
        {
            get
            {
                return checksforpayment.Branch;
            }

            set
            {
                checksforpayment.Branch = value;
            }
        }
        /// <summary>
        /// Getter only, so the bank name can be read here but not assigned.
        /// </summary>
        public string BankName
        {
            get
            {
                return checksforpayment.BankName;
            }
        }
        /// <summary>
        /// The DateTime value passes through unchanged, with no time zone or range handling here.
        /// </summary>
        public DateTime CheckDate
        {
            get
            {
                return checksforpayment.CheckDate;
            }

            set
            {
                checksforpayment.CheckDate = value;
            }
        }
        public string AccountNumber
        {
            get
            {
                return checksforpayment.AccountNumber;
            }

            set
            {
                checksforpayment.AccountNumber = value;
            }
        }
        public string Details
        {
            get
            {
                return checksforpayment.Details;
            }

            set
            {
                checksforpayment.Details = value;
            }
        }
        public string JournalEntryReference
        {
            get
            {
                return checksforpayment.JournalEntryReference;
            }

            set
            {
                checksforpayment.JournalEntryReference = value;
            }
        }
        public DateTime PaymentDate
        {
            get
            {
                return checksforpayment.PaymentDate;
            }

            set
            {
                checksforpayment.PaymentDate = value;
            }
        }
        /// <summary>
        /// Read-only: the payment number comes from the wrapped object.
        /// </summary>
        public int PaymentNo
        {
            get
            {
                return checksforpayment.PaymentNo;
            }
        }
        /// <summary>
        /// Read-only amount, returned as the wrapped object's double without rounding.
        /// </summary>
        public double CheckAmount
        {
            get
            {
                return checksforpayment.CheckAmount;
            }
        }
    }
}
