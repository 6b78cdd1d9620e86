/*
 * Wraps an SAP Business One DI API MessageDataLines COM collection behind the
 * BaseLayer.DI.MessageDataLines interface, passing count, XML export and line access straight to
 * the SAP object. Lines returned by Item and Add are wrapped, then registered in the inherited
 * disposables list with a delegate that calls the SAP collection again. ToXMLFile, Item and Add
 * also pass their method name to the inherited Execute. DisposeImp releases the held COM object,
 * and SetOriginalSapObject can swap in a different one.
 */
using System;

namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    [Wraps(WrapperType = typeof(SAPbobsCOM.MessageDataLines))]
    class MessageDataLinesSap : BaseCOMBridge, BaseLayer.DI.MessageDataLines
    {
        private SAPbobsCOM.MessageDataLines messagedatalines;
        public SAPbobsCOM.MessageDataLines OriginalSapObject
        {
            get
            {
                return messagedatalines;
            }
            private set
            {
                this.messagedatalines = value;
            }
        }
        public MessageDataLinesSap(SAPbobsCOM.MessageDataLines __messagedatalines)
        {
            this.messagedatalines = __messagedatalines;
        }
        private string token;
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public int Count
        {
            get { return messagedatalines.Count; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.messagedatalines.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string __result = this.messagedatalines.ToXMLString();
            return __result;
        }

        public string GetXMLSchema()
        {
            string __result = this.messagedatalines.GetXMLSchema();
            return __result;
        }

        public BaseLayer.DI.MessageDataLine Item(object vtIndex)
        {
            // GetWrapper receives this instance as its second argument. The result is held as
            // dynamic so it can be cast to the BaseLayer line interface on return.
            dynamic __value = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MessageDataLine>(this.messagedatalines.Item(vtIndex), this);
            // The registered delegate calls Item again with the same vtIndex, so the descriptor
            // can fetch the SAP line anew instead of keeping only the first reference.
            this.disposables.Add(new DisposeDecriptor() { BaseObject = __value, GetOriginSAPValueMethod = () => {
            return this.messagedatalines.Item(vtIndex);
            },  NameMethod = "Item" });
            this.Execute(OriginalSapObject, "Item");
            return (BaseLayer.DI.MessageDataLine)__value;
        }

        public BaseLayer.DI.MessageDataLine Add()
        {
            dynamic __value = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MessageDataLine>(this.messagedatalines.Add(), this);
            this.disposables.Add(new DisposeDecriptor() { BaseObject = __value, GetOriginSAPValueMethod = () => {
            return this.messagedatalines.Add();
            },  NameMethod = "Add" });
            this.Execute(OriginalSapObject, "Add");
            return (BaseLayer.DI.MessageDataLine)__value;
        }

        public override void DisposeImp()
        {
            {
                // This releases the COM reference and then clears the field through the private
                // setter. After that, GetOriginalSapObject returns null until SetOriginalSapObject
                // assigns another object.
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
                this.OriginalSapObject = null;
            }
        }

        public override object GetOriginalSapObject()
        {
            object __result = this.messagedatalines;
            return __result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that is not a
            // MessageDataLines throws here rather than being stored.
            this.messagedatalines = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
