/*
 * Exposes one DI API message data line through the CylaLia interface so callers can read and write
 * its value, object and object key, and load or save it as XML. The COM object sits in one field,
 * set by the constructor or SetOriginalSapObject. The XML loaders and the file writer call the
 * base Execute after the COM call. DisposeImp releases the object and clears the field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// Adapts one DI API message data line to the CylaLia MessageDataLine interface; every data
    /// member reads or writes straight through to the wrapped COM object.
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.MessageDataLine))]
    class MessageDataLineSap: BaseCOMBridge, CylaLia.BaseLayer.DI.MessageDataLine
    {
        /// <summary>
        /// Every data member and XML call goes through this field, so it must be set before any of
        /// them is used.
        /// </summary>
        SAPbobsCOM.MessageDataLine messagedataline;
        public SAPbobsCOM.MessageDataLine OriginalSapObject
        {
            get { return messagedataline; }
            private set { messagedataline = value; }
        }
        public MessageDataLineSap(SAPbobsCOM.MessageDataLine __messagedataline)
        {
            messagedataline = __messagedataline;
        }
        
        /// <summary>
        /// Token is held only by the wrapper and never reaches the COM object or its XML.
        /// </summary>
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public string Value
        { 
            get { return messagedataline.Value;} 
            set { messagedataline.Value = value;} 
        }
        public string Object
        { 
            get { return messagedataline.Object;} 
            set { messagedataline.Object = value;} 
        }
        public string ObjectKey
        { 
            get { return messagedataline.ObjectKey;} 
            set { messagedataline.ObjectKey = value;} 
        }
        public void ToXMLFile(string bstrFileName)
        {
            messagedataline.ToXMLFile(bstrFileName);
            // Execute runs only if the COM call returned without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return messagedataline.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return messagedataline.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            messagedataline.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            messagedataline.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // The object is released before the field is cleared, since the reverse order would
            // pass null to the release.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast is checked at run time, so an object of the wrong type fails here.
            messagedataline = (dynamic)newObject;
        }
    }
}
