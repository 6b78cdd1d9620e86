/*
 * Wraps a SAPbobsCOM BrazilStringIndexersParams COM collection behind the CylaLia DI interface,
 * forwarding Count, Item, Add and XML export to the held COM object. Item and Add wrap each COM
 * child through Wrapper.GetWrapper with this object as parent, record it in the inherited
 * disposables list with a delegate and method name, then pass the COM object and method name to
 * base.Execute. DisposeImp releases the COM object and clears the field, so forwarding calls made
 * afterwards hit a null reference.
 */
namespace CylaLia.SAP {
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    using SAPbobsCOM;
    using System;

    [Wrapper.Wraps(WrapperType=typeof(SAPbobsCOM.BrazilStringIndexersParams))]
    internal class BrazilStringIndexersParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BrazilStringIndexersParams, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        // Fields
        private SAPbobsCOM.BrazilStringIndexersParams brazilstringindexersparams;
        private string token;

        // Properties
        public int Count =>
            this.brazilstringindexersparams.Count;

        public SAPbobsCOM.BrazilStringIndexersParams OriginalSapObject
        {
            get => 
                this.brazilstringindexersparams;
            private set => 
                this.brazilstringindexersparams = value;
        }

        public string Token { get => token; set => token = value; }

        public BrazilStringIndexersParamsSap(SAPbobsCOM.BrazilStringIndexersParams __brazilstringindexersparams) {
            this.brazilstringindexersparams = __brazilstringindexersparams;
        }

        public CylaLia.BaseLayer.DI.BrazilStringIndexerParams Item(object vtIndex) {
			// The wrapper is typed dynamic so it can be returned as the DI interface, with the
			// conversion checked at run time rather than at compile time.
			dynamic obj2 = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilStringIndexerParams>(this.brazilstringindexersparams.Item(vtIndex), this);
			// The descriptor keeps a delegate that fetches the same vtIndex again from the COM
			// collection, stored under the name "Item".
			this.disposables.Add(new DisposeDecriptor { 
				BaseObject = obj2,
				GetOriginSAPValueMethod = () => this.brazilstringindexersparams.Item(vtIndex),
				NameMethod = "Item"
			});
			// Execute runs only after the child has been wrapped and registered.
			base.Execute(this.OriginalSapObject, "Item");
			return obj2;
        }

        public CylaLia.BaseLayer.DI.BrazilStringIndexerParams Add() {
			dynamic obj2 = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilStringIndexerParams>(this.brazilstringindexersparams.Add(), this);
			this.disposables.Add(new DisposeDecriptor { 
				BaseObject = obj2,
				GetOriginSAPValueMethod = () => this.brazilstringindexersparams.Add(),
				NameMethod = "Add"
			});
			base.Execute(this.OriginalSapObject, "Add");
			return obj2;
        }

        public void ToXMLFile(string bstrFileName) {
			this.brazilstringindexersparams.ToXMLFile(bstrFileName);
			base.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() => 
            this.brazilstringindexersparams.ToXMLString();

        public string GetXMLSchema() => 
            this.brazilstringindexersparams.GetXMLSchema();

        public override void DisposeImp() {
			// The private setter then sets the field to null, after the release.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => 
            this.brazilstringindexersparams;

        public override void SetOriginalSapObject(object newObject) {
			// The dynamic conversion is resolved at run time, so an object of another type fails
			// here rather than at compile time.
			this.brazilstringindexersparams = (dynamic) newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
