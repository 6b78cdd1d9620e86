/*
 * Exposes the payment-method format, deposit norm and three yes/no flags of the wrapped wizard
 * payment-method object, reading and writing each straight through to it with no local copy, so a
 * get always shows the object's current value.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class WizardPaymentMethodsSap : BaseCOMBridge, BaseLayer.DI.WizardPaymentMethods, IBaseSap
    {
        /// <summary>
        /// The string passes through unchanged in both directions.
        /// </summary>
        public string Format { get => wizardpaymentmethods.Format; set => wizardpaymentmethods.Format = value; }
        /// <summary>
        /// Each flag converts between the base-layer enum and the wrapped object's enum with
        /// Wrapper.ConvertEnum, on get and on set.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum AgentCollection { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(wizardpaymentmethods.AgentCollection); set => wizardpaymentmethods.AgentCollection = Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(value); }
        public BaseLayer.DI.BoYesNoEnum SendforAcceptance { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(wizardpaymentmethods.SendforAcceptance); set => wizardpaymentmethods.SendforAcceptance = Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(value); }
        public BaseLayer.DI.BoYesNoEnum GroupByDate { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(wizardpaymentmethods.GroupByDate); set => wizardpaymentmethods.GroupByDate = Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(value); }
        public string DepositNorm { get => wizardpaymentmethods.DepositNorm; set => wizardpaymentmethods.DepositNorm = value; }
    }
}
