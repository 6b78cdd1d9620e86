/*
 * Exposes a payment's pay-to-bank and document-type settings by forwarding each property to the
 * wrapped payments object, so every read and write goes straight through with no local state. Enum
 * properties are translated in both directions between the BaseLayer.DI enums and the SAPbobsCOM
 * enums via Wrapper.ConvertEnum.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class PaymentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Payments
    {
        /// <summary>
        /// String values pass through unchanged, so a getter reflects whatever the underlying
        /// object currently holds.
        /// </summary>
        public string PayToBankAccountNo
        {
            set { payments.PayToBankAccountNo = value; }
            get { return payments.PayToBankAccountNo; }
        }
        public string PayToCode
        {
            set { payments.PayToCode = value; }
            get { return payments.PayToCode; }
        }
        public string PayToBankCountry
        {
            set { payments.PayToBankCountry = value; }
            get { return payments.PayToBankCountry; }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum IsPayToBank
        {
            // Converts into the SAPbobsCOM enum on write and back on read, so callers only ever
            // see BaseLayer.DI values.
            set { payments.IsPayToBank = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(payments.IsPayToBank); }
        }
        public CylaLia.BaseLayer.DI.BoRcptTypes DocType
        {
            set { payments.DocType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoRcptTypes>(value); }
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoRcptTypes>(payments.DocType); }
        }
    }
}
