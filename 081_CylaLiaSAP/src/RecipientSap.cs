/*
 * Wraps a SAPbobsCOM Recipient COM object behind the library's own Recipient interface, passing
 * each property read and write straight through to it. Enum properties are converted in both
 * directions between this library's enum types and the SAPbobsCOM ones. The wrapped object is
 * given to the constructor, can be read or replaced through the BaseCOMBridge overrides, and is
 * released in DisposeImp. Token is the only value held in the wrapper itself rather than on the
 * COM object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Recipient))]
    internal class RecipientSap : BaseCOMBridge, Recipient
    {
        /// <summary>
        /// Every forwarding member reads this field, so it must be set before any of them are
        /// called and stays null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.Recipient recipient;

        public SAPbobsCOM.Recipient OriginalSapObject
        {
            get { return recipient; }
            private set { recipient = value; }
        }

        public RecipientSap(SAPbobsCOM.Recipient __recipient)
        {
            recipient = __recipient;
        }

        /// <summary>
        /// Kept only on the wrapper: it is not written to the COM object, so XML import and export
        /// do not carry it.
        /// </summary>
        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string UserCode
        {
            get { return recipient.UserCode; }
            set { recipient.UserCode = value; }
        }

        public string NameTo
        {
            get { return recipient.NameTo; }
            set { recipient.NameTo = value; }
        }

        public BoYesNoEnum SendEmail
        {
            // Each read converts the SAPbobsCOM value to this library's enum, and each write
            // converts back the other way.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(recipient.SendEmail); }
            set { recipient.SendEmail = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum SendSMS
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(recipient.SendSMS); }
            set { recipient.SendSMS = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum SendFax
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(recipient.SendFax); }
            set { recipient.SendFax = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string CellularNumber
        {
            get { return recipient.CellularNumber; }
            set { recipient.CellularNumber = value; }
        }

        public string EmailAddress
        {
            get { return recipient.EmailAddress; }
            set { recipient.EmailAddress = value; }
        }

        public string FaxNumber
        {
            get { return recipient.FaxNumber; }
            set { recipient.FaxNumber = value; }
        }

        public BoMsgRcpTypes UserType
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoMsgRcpTypes>(recipient.UserType); }
            set { recipient.UserType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoMsgRcpTypes>(value); }
        }

        public BoYesNoEnum SendInternal
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(recipient.SendInternal); }
            set { recipient.SendInternal = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public void ToXMLFile(string bstrFileName)
        {
            recipient.ToXMLFile(bstrFileName);
            // The XML file call runs on the COM object first, and then the wrapped object is
            // passed to the inherited Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Returns straight from the COM object without the follow-up Execute call that the
            // file and import methods make.
            return recipient.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return recipient.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            recipient.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            recipient.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM object and then clears the reference, so this wrapper must not be
            // used after disposal.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return recipient;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked only at runtime, so an object that cannot be converted
            // to SAPbobsCOM.Recipient fails here rather than at compile time.
            recipient = (dynamic)newObject;
        }
    }
}
