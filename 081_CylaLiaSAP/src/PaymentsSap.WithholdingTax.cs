/*
 * Exposes the withholding-tax, proforma, payment-priority and tax-group fields of the wrapped
 * SAPbobsCOM payments object through the base-layer Payments interface. Each property reads or
 * writes the wrapped object directly and holds no state of its own.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class PaymentsSap : BaseCOMBridge, BaseLayer.DI.Payments
    {
        /// <summary>
        /// Values pass straight through without validation or caching, so reads reflect the wrapped
        /// object's current state.
        /// </summary>
        public string WTCode
        {
            get
            {
                return payments.WTCode;
            }
            set
            {
                payments.WTCode = value;
            }
        }

        public double WTAmount
        {
            get
            {
                return payments.WTAmount;
            }
            set
            {
                payments.WTAmount = value;
            }
        }

        /// <summary>
        /// WTAmountFC, WTAmountSC, WTAccount and WTTaxableAmount have getters only, so callers of
        /// this interface cannot assign them.
        /// </summary>
        public double WTAmountFC
        {
            get
            {
                return payments.WTAmountFC;
            }
        }

        public double WTAmountSC
        {
            get
            {
                return payments.WTAmountSC;
            }
        }

        public string WTAccount
        {
            get
            {
                return payments.WTAccount;
            }
        }

        public double WTTaxableAmount
        {
            get
            {
                return payments.WTTaxableAmount;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Proforma
        {
            // Each direction goes through Wrapper.ConvertEnum, so callers only handle the
            // base-layer enum type, never the SAPbobsCOM one.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(payments.Proforma); }
            set { payments.Proforma = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public CylaLia.BaseLayer.DI.BoPaymentPriorities PaymentPriority
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoPaymentPriorities>(payments.PaymentPriority); }
            set { payments.PaymentPriority = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoPaymentPriorities>(value); }
        }

        public string TaxGroup
        {
            get
            {
                return payments.TaxGroup;
            }
            set
            {
                payments.TaxGroup = value;
            }
        }
    }
}
