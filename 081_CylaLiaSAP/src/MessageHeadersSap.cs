/*
 * Wraps an SAP Business One DI API MessageHeaders COM collection behind the MessageHeaders
 * interface, forwarding each member to the held COM object. Item and Add wrap the returned header,
 * record it in disposables with a lambda that repeats the same call, then pass the COM object and
 * method name to Execute. DisposeImp releases the COM object, and the Get/Set original-object
 * overrides let it be read or swapped.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.MessageHeaders))]
    class MessageHeadersSap : BaseCOMBridge, MessageHeaders
    {
        private SAPbobsCOM.MessageHeaders messageheaders;
        

        public SAPbobsCOM.MessageHeaders OriginalSapObject { get => messageheaders; private set => messageheaders = value; }

        public MessageHeadersSap(SAPbobsCOM.MessageHeaders __messageheaders)
        {
            messageheaders = __messageheaders;
        }

        string token;
        public string Token { get => token; set => token = value; }

        public int Count
        {
            get
            {
                return messageheaders.Count;
            }
        }

        public MessageHeader Item(object vtIndex)
        {
            var retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MessageHeader>(messageheaders.Item(vtIndex), this);
            // The lambda captures vtIndex and calls Item on the current field value, so it follows
            // a replacement made through SetOriginalSapObject.
            disposables.Add(new DisposeDecriptor() { BaseObject = retVal, GetOriginSAPValueMethod = () => messageheaders.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return retVal;
        }

        public MessageHeader Add()
        {
            var retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MessageHeader>(messageheaders.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = retVal, GetOriginSAPValueMethod = () => messageheaders.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return retVal;
        }

        public void ToXMLFile(string bstrFileName)
        {
            // The cast is redundant because the parameter is already a string.
            messageheaders.ToXMLFile((string)bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string retVal = messageheaders.ToXMLString();
            return retVal;
        }

        public string GetXMLSchema()
        {
            string retVal = messageheaders.GetXMLSchema();
            return retVal;
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this the field is null, so any further member call on this wrapper throws
            // NullReferenceException.
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            object retVal = this.messageheaders;
            return retVal;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Throws InvalidCastException if newObject is not a MessageHeaders COM object.
            this.messageheaders = (SAPbobsCOM.MessageHeaders)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // foreach over this wrapper fails, so iterate from zero to Count minus one with Item.
            throw new System.NotSupportedException();
        }
    }
}
