/*
 * Wraps a SAP Business One COM CostElementsParams collection behind the CostElementParams-based
 * interface. Elements returned by Item or Add are wrapped, then logged in the inherited
 * disposables list with a lambda that calls the same COM method again, after which Execute is
 * called with the collection and the method name. DisposeImp releases the held COM object, and the
 * Get/SetOriginalSapObject overrides let the base bridge read or swap it.
 */
using System;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP {
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.CostElementsParams))]
    internal class CostElementsParamsSap : BaseCOMBridge, CostElementsParams {
        SAPbobsCOM.CostElementsParams costelementsparams;

        /// <summary>
        /// Holds the Token value only; nothing here passes it to the COM object.
        /// </summary>
        string kra;

        public SAPbobsCOM.CostElementsParams OriginalSapObject {
            get => this.costelementsparams;

            private set => this.costelementsparams = value;
        }

        public CostElementsParamsSap(SAPbobsCOM.CostElementsParams __costelementsparams) {
            this.costelementsparams = __costelementsparams;
        }

        public string Token
        {
            get { return this.kra; }
            set { this.kra = value; }
        }

        public System.Int32 Count
        {
            get { return this.costelementsparams.Count; }
        }

        public CostElementParams Item(System.Object vtIndex)
        {
            var vbe = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.CostElementParams>(this.costelementsparams.Item(vtIndex), this);

            // The lambda captures vtIndex, so calling it later asks the COM collection for the
            // same index again.
            this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = vbe, GetOriginSAPValueMethod = () => this.costelementsparams.Item(vtIndex), NameMethod = nameof(Item) });

            Execute(this.OriginalSapObject, nameof(Item));

            return vbe;
        }

        public CostElementParams Add()
        {
            var vbe = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.CostElementParams>(this.costelementsparams.Add(), this);

            this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = vbe, GetOriginSAPValueMethod = () => this.costelementsparams.Add(), NameMethod = nameof(Add) });

            Execute(this.OriginalSapObject, nameof(Add));

            return vbe;
        }

        public void ToXMLFile(System.String bstrFileName)
        {
            this.costelementsparams.ToXMLFile(bstrFileName);

            Execute(this.OriginalSapObject, nameof(ToXMLFile));
        }

        public System.String ToXMLString()
        {
            return this.costelementsparams.ToXMLString();
        }

        public System.String GetXMLSchema()
        {
            return this.costelementsparams.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // The reference is cleared after release, so GetOriginalSapObject returns null
            // afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);

            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.costelementsparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of another type
            // fails here rather than at compile time.
            this.costelementsparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers walk the collection with Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
