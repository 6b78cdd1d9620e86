/*
 * Wraps a COM MessageHeader so callers use the wrapper's own interface and enum types, forwarding
 * each property and XML operation to the wrapped object. After each XML load or file save, the
 * wrapped object and the operation name are passed to the inherited Execute. Token lives only in
 * the wrapper. Disposal releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.MessageHeader))]
    internal class MessageHeaderSap : BaseCOMBridge, MessageHeader, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Every forwarded member reads this field, so once DisposeImp has set it to null, any
        /// property or method call throws a NullReferenceException.
        /// </summary>
        private SAPbobsCOM.MessageHeader messageheader;
        private string oem;

        public SAPbobsCOM.MessageHeader OriginalSapObject
        { get { return messageheader; } private set { messageheader = value; } }

        public MessageHeaderSap(SAPbobsCOM.MessageHeader __messageheader)
        {
            messageheader = __messageheader;
        }

        /// <summary>
        /// Held in the wrapper field and never set on the COM object, so the XML methods do not
        /// carry it.
        /// </summary>
        public string Token { get => oem; set => oem = value; }
        public int Code { get => messageheader.Code; set => messageheader.Code = value; }

        /// <summary>
        /// The COM enum value is converted to the wrapper's BoYesNoEnum on every read, so nothing
        /// is cached.
        /// </summary>
        public BoYesNoEnum Received => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(messageheader.Received);

        public BoYesNoEnum Read => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(messageheader.Read);

        public DateTime ReceivedDate => messageheader.ReceivedDate;

        public DateTime ReceivedTime => messageheader.ReceivedTime;

        public DateTime SentDate => messageheader.SentDate;

        public DateTime SentTime => messageheader.SentTime;

        public void ToXMLFile(string bstrFileName)
        {
            messageheader.ToXMLFile(bstrFileName);
            // Runs only after the COM save returns, so an exception from the save skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return messageheader.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return messageheader.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            messageheader.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            messageheader.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM release happens first, while the reference is still set.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return messageheader;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of another type
            // fails at this assignment.
            messageheader = (dynamic)newObject;
        }
    }
}
