/*
 * Exposes the foreign-payment restrictions and minimum amount of the wrapped wizardpaymentmethods
 * object through the layer's own types. The four yes/no flags convert between
 * BaseLayer.DI.BoYesNoEnum and SAPbobsCOM.BoYesNoEnum in both directions via Wrapper.ConvertEnum.
 * Every get and set goes straight to the wrapped object, with no local copy.
 */
using System;

namespace CylaLia.SAP
{
    internal partial class WizardPaymentMethodsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.WizardPaymentMethods, IDisposable, BaseLayer.IBaseSap
    {
        public BaseLayer.DI.BoYesNoEnum BlockForeignPayment
        {
            get
            {
                // Each read converts the wrapped object's current SAP value, so a change made
                // directly on that object shows up here.
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(wizardpaymentmethods.BlockForeignPayment);
            }

            set
            {
                // The value is converted to the SAP enum before it is assigned.
                wizardpaymentmethods.BlockForeignPayment = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum BlockForeignBank
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(wizardpaymentmethods.BlockForeignBank);
            }

            set
            {
                wizardpaymentmethods.BlockForeignBank = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum CurrencyRestriction
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(wizardpaymentmethods.CurrencyRestriction);
            }

            set
            {
                wizardpaymentmethods.CurrencyRestriction = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum PostOfficeBank
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(wizardpaymentmethods.PostOfficeBank);
            }

            set
            {
                wizardpaymentmethods.PostOfficeBank = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// No conversion or range check, so zero or negative amounts reach the wrapped object
        /// unchanged.
        /// </summary>
        public double MinimumAmount
        {
            get
            {
                return wizardpaymentmethods.MinimumAmount;
            }

            set
            {
                wizardpaymentmethods.MinimumAmount = value;
            }
        }
    }
}
