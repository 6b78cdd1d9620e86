/*
 * Wraps a SAPbobsCOM Layers COM collection and passes each member through to the held object. Item
 * and Add wrap the returned Layer, record in disposables how to fetch that object again, then call
 * Execute on the collection. DisposeImp releases the COM object, and the get/set pair lets base
 * code read or swap it.
 */
using System;
using System.Runtime;

using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;




namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Layers))]
	internal partial class LayersSap : BaseCom.BaseCOMBridge, Layers
	{
		private SAPbobsCOM.Layers _layers;
		public SAPbobsCOM.Layers OriginalSapObject { get { return _layers; } private set { _layers = value; } }
		public LayersSap(SAPbobsCOM.Layers __layers)
		{
		    OriginalSapObject = __layers;
		}

		private string token;
		public string Token { get { return token; } set { token = value; } }

		public int Count { get { return OriginalSapObject.Count; } }
		public Layer Item(object vtIndex)
		{
			// The descriptor captures vtIndex in its lambda, so calling it later asks the
			// collection for the same index again.
			dynamic retObj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Layer>(OriginalSapObject.Item(vtIndex), this); disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = retObj, GetOriginSAPValueMethod = () => { return OriginalSapObject.Item(vtIndex); }, NameMethod = "Item" }); Execute(OriginalSapObject, "Item"); return retObj;
		}

		public Layer Add()
		{
			dynamic retObj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Layer>(OriginalSapObject.Add(), this); disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = retObj, GetOriginSAPValueMethod = () => { return OriginalSapObject.Add(); }, NameMethod = "Add" }); Execute(OriginalSapObject, "Add"); return retObj;
		}
		public void ToXMLFile(string bstrFileName)
		{
			OriginalSapObject.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			string retValue = OriginalSapObject.ToXMLString();
			return retValue;
		}
		public string GetXMLSchema()
		{
			string retValue = OriginalSapObject.GetXMLSchema();
			return retValue;
		}
		public override void DisposeImp()
		{
			// The field is null after this, so any later member call on this wrapper throws
			// NullReferenceException.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return OriginalSapObject;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers any type mismatch to run time.
			_layers = (dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Callers must loop with Count and Item instead.
			throw new System.NotSupportedException();
		}
	}
}
