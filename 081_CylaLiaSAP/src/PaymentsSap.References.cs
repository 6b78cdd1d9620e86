/*
 * Exposes the transfer reference, document rate, local-currency flag and reference fields of the
 * wrapped payments object as properties, and each get and set goes straight to that object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class PaymentsSap : BaseCOMBridge, Payments
    {
        public string TransferReference
        {
            get => payments.TransferReference;
            set => payments.TransferReference = value;
        }

        /// <summary>
        /// The getter converts the underlying SAPbobsCOM enum to this layer's BoYesNoEnum through
        /// Wrapper.ConvertEnum, and the setter converts back the same way.
        /// </summary>
        public BoYesNoEnum LocalCurrency
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(payments.LocalCurrency);
            set => payments.LocalCurrency = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public double DocRate
        {
            get => payments.DocRate;
            set => payments.DocRate = value;
        }

        public string Reference1
        {
            get => payments.Reference1;
            set => payments.Reference1 = value;
        }

        public string Reference2
        {
            get => payments.Reference2;
            set => payments.Reference2 = value;
        }

        public string CounterReference
        {
            get => payments.CounterReference;
            set => payments.CounterReference = value;
        }
    }
}
