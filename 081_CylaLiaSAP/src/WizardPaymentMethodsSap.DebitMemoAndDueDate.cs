/*
 * Exposes debit-memo, grouping, due-date and payment-terms settings of a payment-wizard method
 * through the layer's own interface types. Each property reads and writes the wrapped
 * wizardpaymentmethods object directly, so nothing is cached here. Enum values are converted with
 * Wrapper.Wrapper.ConvertEnum on every get and set.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class WizardPaymentMethodsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WizardPaymentMethods
    {
        public BoYesNoEnum DebitMemo
        {
            // Getters convert the SAPbobsCOM value to the layer's BoYesNoEnum, and setters convert
            // back to SAPbobsCOM.BoYesNoEnum, so the caller never touches the COM enum type.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(wizardpaymentmethods.DebitMemo); }
            set { wizardpaymentmethods.DebitMemo = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum GroupByPaymentReference
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(wizardpaymentmethods.GroupByPaymentReference); }
            set { wizardpaymentmethods.GroupByPaymentReference = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum GroupInvoicesbyPay
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(wizardpaymentmethods.GroupInvoicesbyPay); }
            set { wizardpaymentmethods.GroupInvoicesbyPay = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoDueDateEnum DueDateSelection
        {
            // The due-date choice passes through the same two-way conversion, here between the
            // layer's BoDueDateEnum and SAPbobsCOM.BoDueDateEnum.
            get { return Wrapper.Wrapper.ConvertEnum<BoDueDateEnum>(wizardpaymentmethods.DueDateSelection); }
            set { wizardpaymentmethods.DueDateSelection = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDueDateEnum>(value); }
        }

        public int PaymentTermsCode
        {
            // The integer is passed through unchanged in both directions, with no range check.
            get { return wizardpaymentmethods.PaymentTermsCode; }
            set { wizardpaymentmethods.PaymentTermsCode = value; }
        }
    }
}
