/*
 * Wraps an SAPbobsCOM.CallArguments COM collection behind the CallArguments interface and forwards
 * each member to the held COM object. Item and Add wrap the returned CallArgument through
 * Wrapper.GetWrapper and record it in the inherited disposables list, along with a delegate that
 * repeats the COM call. They then call Execute with the member name. DisposeImp releases the COM
 * object, and Get/SetOriginalSapObject let the base class read or swap it.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(SAPbobsCOM.CallArguments))]
  class CallArgumentsSap : BaseCOMBridge, CallArguments
    {
        private SAPbobsCOM.CallArguments callarguments;
        private string token;

        public SAPbobsCOM.CallArguments OriginalSapObject
        {
            get => this.callarguments;
            private set => this.callarguments = value;
        }

        public CallArgumentsSap(SAPbobsCOM.CallArguments __callarguments) => this.callarguments = __callarguments;

        public string Token { get => this.token; set => this.token = value; }

        public int Count => this.callarguments.Count;

        public CallArgument Item(object vtIndex)
        {
            // The same vtIndex is captured by the descriptor's delegate, so calling that delegate
            // re-queries the COM collection at that index.
            object wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CallArgument>(this.callarguments.Item(vtIndex), this);
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = (Func<object>) (() => this.callarguments.Item(vtIndex)),
                NameMethod = nameof (Item)
            });
            this.Execute(this.OriginalSapObject, nameof (Item));
            return (CallArgument) wrapper;
        }

        public CallArgument Add()
        {
            object separated = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CallArgument>(this.callarguments.Add(), this);
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = separated,
                GetOriginSAPValueMethod = (Func<object>) (() => this.callarguments.Add()),
                NameMethod = nameof (Add)
            });
            this.Execute(this.OriginalSapObject, nameof (Add));
            return (CallArgument) separated;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.callarguments.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, nameof (ToXMLFile));
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return the COM result without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            string str = this.callarguments.ToXMLString();
            return str;
        }

        public string GetXMLSchema() {
        string str = this.callarguments.GetXMLSchema();
        return str;
    }

        public override void DisposeImp()
    {
      Memory.ReleaseCOMObject(this.OriginalSapObject);
      // After this, every forwarding member dereferences null and throws NullReferenceException.
      this.OriginalSapObject = (SAPbobsCOM.CallArguments) null;
    }

    public override object GetOriginalSapObject() => (object) this.callarguments;

    public override void SetOriginalSapObject(object newObject) => this.callarguments = (SAPbobsCOM.CallArguments) newObject;

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so callers must loop from 0 to Count and call Item.
            throw new System.NotSupportedException();
        }
    }
}
