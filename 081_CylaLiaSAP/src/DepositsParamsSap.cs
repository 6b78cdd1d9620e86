/*
 * Wraps an SAP DI API DepositsParams COM collection behind the CylaLia DI interface. Item and Add
 * wrap each returned COM element through Wrapper.GetWrapper and record it in the inherited
 * disposables list. Each such record carries a delegate that fetches the raw COM value again. Each
 * call then reports the method name to Execute. Dispose releases the held COM object.
 */
using CylaLia.BaseLayer.DI;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DepositsParams))]
    internal class DepositsParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DepositsParams
    {
        private SAPbobsCOM.DepositsParams depositsparams;
        public SAPbobsCOM.DepositsParams OriginalSapObject
        {
            get => this.depositsparams; private
                set => this.depositsparams = value;
        }
        public DepositsParamsSap(SAPbobsCOM.DepositsParams __depositsparams)
        {
            depositsparams = __depositsparams;
        }
        private string _token;
        public string Token { get => this._token; set => this._token = value; }
        public int Count { get => this.depositsparams.Count; }
        public DepositParams Item(object vtIndex)
        {
            // The wrapper gets this instance as its parent, so elements are tied to the collection
            // that produced them.
            var item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepositParams>(this.depositsparams.Item(vtIndex), this);
            // The delegate captures vtIndex, so later calls fetch the element at the same index
            // again.
            this.disposables.Add(new DisposeDecriptor() { BaseObject = item, GetOriginSAPValueMethod = () => this.depositsparams.Item(vtIndex), NameMethod = "Item" });
            this.Execute(this.OriginalSapObject, "Item");
            return item;
        }
    
        public DepositParams Add()
        {
            var item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepositParams>(this.depositsparams.Add(), this);
            this.disposables.Add(new DisposeDecriptor() { BaseObject = item, GetOriginSAPValueMethod = () => this.depositsparams.Add(), NameMethod = "Add" });
            this.Execute(this.OriginalSapObject, "Add");
            return item;
        }
 
      
        public void ToXMLFile(string bstrFileName)
        {
            this.depositsparams.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }
     
        public string ToXMLString()
        {
            // Unlike ToXMLFile, this returns directly without calling Execute.
            return this.depositsparams.ToXMLString();
        }
     
        public string GetXMLSchema()
        {
            return this.depositsparams.GetXMLSchema();
        }
    
        public override void DisposeImp()
        {
            // The COM object is released first and then the reference is cleared, so later member
            // calls hit a null field.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.depositsparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime; an object of the wrong type
            // throws when assigned here.
            this.depositsparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported; use Count with Item instead.
            throw new System.NotSupportedException();
        }
    }
}
