/*
 * Wraps an SAPbobsCOM.CallMessages COM collection behind the CallMessages interface. Item and Add
 * follow the same path: they fetch a COM element, wrap it with Wrapper.GetWrapper using this
 * object as parent, record a DisposeDecriptor for the wrapper, and then call Execute with the
 * method name. ToXMLFile also calls Execute, while the other XML members pass straight through.
 * Every member works on the shared callmessages field, which DisposeImp releases and sets to null.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using System;


    /// <summary>
    /// The attribute links this class to the SAPbobsCOM.CallMessages type it wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CallMessages))]
    internal class CallMessagesSap : BaseCOMBridge, CallMessages
    {
        public SAPbobsCOM.CallMessages OriginalSapObject
        {
            get
            {
                return callmessages;
            }
            private set
            {
                callmessages = value;
            }
        }
        public CallMessagesSap(SAPbobsCOM.CallMessages __callmessages)
            : base()
        {
            callmessages = __callmessages;
        }

        /// <summary>
        /// SetOriginalSapObject can replace this field and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.CallMessages callmessages;
        
        /// <summary>
        /// Token only stores its value; nothing in this class reads it.
        /// </summary>
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public int Count
        {
            get
            {
                return callmessages.Count;
            }
        }

        public CallMessage Item(object vtIndex)
        {
            dynamic Item = Wrapper.Wrapper.GetWrapper(callmessages.Item(vtIndex), this);
            // The descriptor's lambda calls callmessages.Item(vtIndex) again with the same index,
            // reading whatever the field holds at that moment.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = Item,
                GetOriginSAPValueMethod = () => callmessages.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return Item;
        }

        public CallMessage Add()
        {
            dynamic CallMessage = Wrapper.Wrapper.GetWrapper(callmessages.Add(), this);
            // Registers the new wrapper in the same way as Item.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = CallMessage,
                GetOriginSAPValueMethod = () => callmessages.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return CallMessage;
        }

        public void ToXMLFile(string bstrFileName)
        {
            callmessages.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // ToXMLString and GetXMLSchema return the COM result directly, without Execute or any
            // disposable tracking.
            string result = callmessages.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            string result = callmessages.GetXMLSchema();
            return result;
        }

        public override void DisposeImp()
        {
            // The COM object is released first and then the reference is cleared, so the field no
            // longer points at the released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject); 
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object result = callmessages;
            return result;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts the value to SAPbobsCOM.CallMessages at run time and
            // throws there if the value is some other type.
            callmessages = (dynamic)newObject;
        }
        private string token;

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so callers must use Count together with Item.
            throw new System.NotSupportedException();
        }
    }
}
