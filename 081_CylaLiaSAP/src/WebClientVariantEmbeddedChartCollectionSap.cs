/*
 * Wraps a SAPbobsCOM collection of embedded web-client variant charts behind the
 * CylaLia.BaseLayer.DI interface. Each member forwards to the held COM object, and most then call
 * Execute with the method's name. Item and Add wrap each returned chart through Wrapper.GetWrapper
 * with this collection as parent. They also record a DisposeDecriptor holding a delegate that
 * fetches the underlying COM value again.
 */
using System;
using CylaLia.SAP;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantEmbeddedChartCollection))]
	class WebClientVariantEmbeddedChartCollectionSap : BaseCOMBridge, WebClientVariantEmbeddedChartCollection
	{
		private SAPbobsCOM.WebClientVariantEmbeddedChartCollection webclientvariantembeddedchartcollection;
		public SAPbobsCOM.WebClientVariantEmbeddedChartCollection OriginalSapObject
		{
			get{ return webclientvariantembeddedchartcollection; }
			private set { webclientvariantembeddedchartcollection = value; }
		}
		public WebClientVariantEmbeddedChartCollectionSap(SAPbobsCOM.WebClientVariantEmbeddedChartCollection __webclientvariantembeddedchartcollection)
		{
			webclientvariantembeddedchartcollection = __webclientvariantembeddedchartcollection;
		}
		
		private string token;
		public string Token{get{return token;}set{token = value;}}
		
		public int Count{get{return webclientvariantembeddedchartcollection.Count;}}
		
		public CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChart Item(object vtIndex)
		{
			object index = vtIndex;
			// The index is copied into a local so the descriptor's delegate below re-reads the
			// element at that same index later.
			var chart=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantEmbeddedChart>(webclientvariantembeddedchartcollection.Item(index),this);
			disposables.Add(new DisposeDecriptor(){BaseObject=chart,GetOriginSAPValueMethod=()=>{return webclientvariantembeddedchartcollection.Item(index);},NameMethod="Item"});
			Execute(this.OriginalSapObject, "Item");
			return chart;
		}
		
		public CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChart Add()
		{
			var chart=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantEmbeddedChart>(webclientvariantembeddedchartcollection.Add(),this);
			// GetAddedOriginal calls Add on the COM collection again rather than returning the
			// element created on this line.
			disposables.Add(new DisposeDecriptor(){BaseObject=chart,GetOriginSAPValueMethod=GetAddedOriginal,NameMethod="Add"});
			Execute(this.OriginalSapObject, "Add");
			return chart;
		}
		
		public void ToXMLFile(string bstrFileName)
		{
			webclientvariantembeddedchartcollection.ToXMLFile(bstrFileName);
			Execute(this.OriginalSapObject, "ToXMLFile");
		}
		
		/// <summary>
		/// Unlike ToXMLFile, this and GetXMLSchema return the COM result directly without calling
		/// Execute.
		/// </summary>
		public string ToXMLString()
		{
			return webclientvariantembeddedchartcollection.ToXMLString();
		}
		
		public string GetXMLSchema()
		{
			return webclientvariantembeddedchartcollection.GetXMLSchema();
		}
		
		public void Remove(object vtIndex)
		{
			webclientvariantembeddedchartcollection.Remove(vtIndex);
			Execute(this.OriginalSapObject, "Remove");
		}
		
		/// <summary>
		/// After release the field is null, so any later member that reads it throws
		/// NullReferenceException.
		/// </summary>
		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		
		public override object GetOriginalSapObject()
		{
			return webclientvariantembeddedchartcollection;
		}
		
		public override void SetOriginalSapObject(object newObject)
		{
			// A non-null object of another type throws InvalidCastException here; null is stored
			// as is.
			webclientvariantembeddedchartcollection = (SAPbobsCOM.WebClientVariantEmbeddedChartCollection) newObject;
			return;
		}
		private object GetAddedOriginal()
		{
			return webclientvariantembeddedchartcollection.Add();
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration always throws; elements are reachable only through Count and Item.
			throw new System.NotSupportedException();
		}
	}
}
