/*
 * Exposes the instruction, payment-place, barcode and active settings of the wrapped
 * wizardpaymentmethods object, passing each read and write straight through to it; only Active
 * changes the value on the way, converting between this layer's BoYesNoEnum and the SAPbobsCOM
 * one.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class WizardPaymentMethodsSap : BaseCOMBridge, WizardPaymentMethods
    {
        /// <summary>
        /// No local copy is kept, so a read returns whatever wizardpaymentmethods holds at that
        /// moment.
        /// </summary>
        public string Instruction1
        {
            get
            { 
                return wizardpaymentmethods.Instruction1; }
            set
            { 
                wizardpaymentmethods.Instruction1 = value; }
        }

        public string Instruction2
        {
            get
            { 
                return wizardpaymentmethods.Instruction2; }
            set
            { 
                wizardpaymentmethods.Instruction2 = value; }
        }

        public string PaymentPlace
        {
            get
            { 
                return wizardpaymentmethods.PaymentPlace; }
            set
            { 
                wizardpaymentmethods.PaymentPlace = value; }
        }

        public string BarcodeDll
        {
            get
            { 
                return wizardpaymentmethods.BarcodeDll; }
            set
            { 
                wizardpaymentmethods.BarcodeDll = value; }
        }

        public BoYesNoEnum Active
        {
            get
            { 
                // Converting on each read keeps callers on this layer's enum type.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(wizardpaymentmethods.Active); }
            set
            { 
                // The value must be converted back to SAPbobsCOM.BoYesNoEnum because that is the
                // type the wrapped object's Active takes.
                wizardpaymentmethods.Active = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
    }
}
