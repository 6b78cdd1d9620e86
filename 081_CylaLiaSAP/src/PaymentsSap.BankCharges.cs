/*
 * Exposes bank-charge, bank routing, VAT date and transaction code settings of a payment by
 * forwarding each property to the payments object that this class shares with its other partial
 * parts. No value is stored or cached here, so each read returns what payments currently holds and
 * each set writes straight through.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    partial class PaymentsSap : BaseCOMBridge , Payments
    {
        /// <summary>
        /// Each direction passes through Wrapper.Wrapper.ConvertEnum, so the wrapper's enum and the
        /// SAPbobsCOM enum are never assigned to each other directly.
        /// </summary>
        public BoPaymentsObjectType DocObjectCode
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoPaymentsObjectType>(payments.DocObjectCode);
            }

            set
            {
                payments.DocObjectCode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoPaymentsObjectType>(value);
            }
        }

        /// <summary>
        /// Get-only, so callers can read DocEntry from payments but cannot assign it through this
        /// class.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return payments.DocEntry;
            }
        }

        public string PayToBankCode
        {
            get
            {
                return payments.PayToBankCode;
            }

            set
            {
                payments.PayToBankCode = value;
            }
        }

        public string PayToBankBranch
        {
            get
            {
                return payments.PayToBankBranch;
            }

            set
            {
                payments.PayToBankBranch = value;
            }
        }

        public double BankChargeAmount
        {
            get
            {
                return payments.BankChargeAmount;
            }

            set
            {
                payments.BankChargeAmount = value;
            }
        }

        /// <summary>
        /// This and BankChargeAmountInSC are get-only, so BankChargeAmount is the only bank-charge
        /// amount that can be set here.
        /// </summary>
        public double BankChargeAmountInFC
        {
            get
            {
                return payments.BankChargeAmountInFC;
            }
        }

        public double BankChargeAmountInSC
        {
            get
            {
                return payments.BankChargeAmountInSC;
            }
        }

        public DateTime VatDate
        {
            get
            {
                return payments.VatDate;
            }

            set
            {
                payments.VatDate = value;
            }
        }

        public string TransactionCode
        {
            get
            {
                return payments.TransactionCode;
            }

            set
            {
                payments.TransactionCode = value;
            }
        }
    }
}
