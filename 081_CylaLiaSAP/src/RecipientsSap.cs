/*
 * Adapts an SAPbobsCOM Recipients COM object to the Recipients interface, forwarding each data
 * property straight to the wrapped object. Yes/no and recipient-type enums go through
 * Wrapper.ConvertEnum in both directions. Token is the one property held only in this wrapper.
 * SetCurrentLine and Add first call the COM method, then pass the object and the method name to
 * the base class's Execute. Once DisposeImp runs, any member that reaches the wrapped object
 * fails.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Recipients))]
    class RecipientsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, Recipients
    {
        private SAPbobsCOM.Recipients recipients;
        /// <summary>
        /// Backing store for Token; it is kept in the wrapper and never written to the COM object.
        /// </summary>
        private string psm;

        public SAPbobsCOM.Recipients OriginalSapObject { get => recipients; private set => recipients = value; }

        public RecipientsSap(SAPbobsCOM.Recipients __recipients)
        {
            recipients = __recipients;
        }

        public string Token { get => psm; set => psm = value; }
        public int Count => recipients.Count;
        public string UserCode { get => recipients.UserCode; set => recipients.UserCode = value; }
        public string NameTo { get => recipients.NameTo; set => recipients.NameTo = value; }
        /// <summary>
        /// Reads convert SAP's enum value to the interface enum, and writes convert the interface
        /// value back to SAP's enum before assigning.
        /// </summary>
        public BoYesNoEnum SendEmail { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(recipients.SendEmail); set => recipients.SendEmail = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum SendSMS { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(recipients.SendSMS); set => recipients.SendSMS = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum SendFax { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(recipients.SendFax); set => recipients.SendFax = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public string CellularNumber { get => recipients.CellularNumber; set => recipients.CellularNumber = value; }
        public string EmailAddress { get => recipients.EmailAddress; set => recipients.EmailAddress = value; }
        public string FaxNumber { get => recipients.FaxNumber; set => recipients.FaxNumber = value; }
        public BoMsgRcpTypes UserType { get => Wrapper.Wrapper.ConvertEnum<BoMsgRcpTypes>(recipients.UserType); set => recipients.UserType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoMsgRcpTypes>(value); }
        public BoYesNoEnum SendInternal { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(recipients.SendInternal); set => recipients.SendInternal = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        public void SetCurrentLine(int LineNum)
        {
            recipients.SetCurrentLine(LineNum);
            // Runs after the COM call, so the line is already selected when Execute receives the
            // object.
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            recipients.Add();
            Execute(OriginalSapObject, "Add");
           
            return;
        }

        public override void DisposeImp()
        {
            // Setting the field to null after release makes later member access throw a
            // NullReferenceException instead of using a released COM object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;
            return;
        }

        public override object GetOriginalSapObject()
        {
            return recipients;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Assigning through dynamic converts at runtime, so an object that is not a Recipients
            // fails here with a binder exception.
            recipients = (dynamic)newObject;
            return;
        }
    }
}
