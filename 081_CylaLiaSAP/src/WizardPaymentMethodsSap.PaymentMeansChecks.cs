/*
 * Exposes payment-method settings of a wrapped SAP business object as properties typed with the
 * library's own enums. Every getter reads the field wizardpaymentmethods and passes the value to
 * Wrapper.Wrapper.ConvertEnum with the local enum as type argument. Every setter does the reverse,
 * targeting the SAPbobsCOM enum. Nothing is cached here, so each read and write goes straight to
 * the wrapped object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class WizardPaymentMethodsSap : BaseCOMBridge, WizardPaymentMethods
    {
        /// <summary>
        /// The type argument must name the destination enum, so the getter and setter of one
        /// property convert to different enum types.
        /// </summary>
        public BoPaymentTypeEnum Type
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoPaymentTypeEnum>(wizardpaymentmethods.Type);
            }
            set
            {
                wizardpaymentmethods.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoPaymentTypeEnum>(value);
            }
        }
        
        public BoPaymentMeansEnum PaymentMeans
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoPaymentMeansEnum>(wizardpaymentmethods.PaymentMeans);
            }
            set
            {
                wizardpaymentmethods.PaymentMeans = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoPaymentMeansEnum>(value);
            }
        }
        
        /// <summary>
        /// The three Yes/No flags below share one conversion pair between the local and SAPbobsCOM
        /// BoYesNoEnum.
        /// </summary>
        public BoYesNoEnum CheckAddress
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(wizardpaymentmethods.CheckAddress);
            }
            set
            {
                wizardpaymentmethods.CheckAddress = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        
        public BoYesNoEnum CheckBankDetails
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(wizardpaymentmethods.CheckBankDetails);
            }
            set
            {
                wizardpaymentmethods.CheckBankDetails = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        
        public BoYesNoEnum CollectionAuthorizationCheck
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(wizardpaymentmethods.CollectionAuthorizationCheck);
            }
            set
            {
                wizardpaymentmethods.CollectionAuthorizationCheck = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
