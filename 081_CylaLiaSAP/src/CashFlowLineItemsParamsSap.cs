/*
 * Wraps an SAP DI API CashFlowLineItemsParams COM collection behind the CylaLia interface,
 * forwarding count, item access, adding and XML export to the held COM object. Item and Add wrap
 * each returned element through Wrapper.GetWrapper with this wrapper as parent, record a
 * descriptor in disposables, then pass the member name to Execute. The COM object is set at
 * construction, can be swapped through SetOriginalSapObject, and is released and cleared by
 * DisposeImp.
 */
using Microsoft.CSharp.RuntimeBinder;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.CashFlowLineItemsParams))]
	internal class CashFlowLineItemsParamsSap : BaseCOMBridge ,CylaLia.BaseLayer.DI.CashFlowLineItemsParams
	{
		private SAPbobsCOM.CashFlowLineItemsParams cashflowlineitemsparams;
		public SAPbobsCOM.CashFlowLineItemsParams OriginalSapObject
		{
			get 	{	return cashflowlineitemsparams;	}
			private set { cashflowlineitemsparams = value; }
		}

		public CashFlowLineItemsParamsSap(SAPbobsCOM.CashFlowLineItemsParams __cashflowlineitemsparams) 		{	cashflowlineitemsparams = __cashflowlineitemsparams; 		}
		string token;
		public string Token
		{
			get {  return token;   }
			set {  token = value;  }
		}

		public int Count
		{
			get {  return cashflowlineitemsparams.Count;   }
		}

		public CylaLia.BaseLayer.DI.CashFlowLineItemParams Item(object vtIndex)
		{
			var innerObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CashFlowLineItemParams>(cashflowlineitemsparams.Item(vtIndex), this);
			var disposeDecriptor = new DisposeDecriptor
			{
				BaseObject = innerObject,
				GetOriginSAPValueMethod = () => cashflowlineitemsparams.Item(vtIndex),
				NameMethod = "Item",
			};
			disposables.Add(disposeDecriptor);
			this.Execute(OriginalSapObject, "Item");
			return (CylaLia.BaseLayer.DI.CashFlowLineItemParams)innerObject;
		}

		public CylaLia.BaseLayer.DI.CashFlowLineItemParams Add()
		{
			var innerObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CashFlowLineItemParams>(cashflowlineitemsparams.Add(), this);
			var disposeDecriptor = new DisposeDecriptor
			{
				BaseObject = innerObject,
				GetOriginSAPValueMethod = () => cashflowlineitemsparams.Add(),
				NameMethod = "Add",
			};
			disposables.Add(disposeDecriptor);
			this.Execute(OriginalSapObject, "Add");
			return (CylaLia.BaseLayer.DI.CashFlowLineItemParams)innerObject;
		}

		public void ToXMLFile(string bstrFileName)
		{
			cashflowlineitemsparams.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}
		/// <summary>
		/// Unlike ToXMLFile, this and GetXMLSchema do not call Execute.
		/// </summary>
		public string ToXMLString()
		{
			return cashflowlineitemsparams.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return cashflowlineitemsparams.GetXMLSchema();
		}
		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			// With the field null, later calls such as Count throw NullReferenceException.
			this.OriginalSapObject = null;
		}
		public override Object GetOriginalSapObject()
		{
		return this.cashflowlineitemsparams;
		}

		public override void SetOriginalSapObject(Object newObject)
		{
			// The dynamic conversion is checked only at run time, so an object of another type
			// throws RuntimeBinderException here.
			cashflowlineitemsparams = (dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
	}
}
