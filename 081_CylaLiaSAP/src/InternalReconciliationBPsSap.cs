/*
 * Wraps an SAP DI API internal-reconciliation BP collection and forwards most calls to it. Item
 * and Add wrap the BP returned by SAP and record it in disposables, together with a delegate that
 * can fetch it from SAP again. Most forwarding calls then pass the SAP object to Execute.
 * DisposeImp releases the COM object and clears the field.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InternalReconciliationBPs))]
	[Log("detailed")]
	internal partial class InternalReconciliationBPsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.InternalReconciliationBPs
	{
		private SAPbobsCOM.InternalReconciliationBPs internalreconciliationbps;

		public SAPbobsCOM.InternalReconciliationBPs OriginalSapObject
		{
			get { return internalreconciliationbps; }
			private set
			{
				internalreconciliationbps = value;
			}
		}

		public InternalReconciliationBPsSap(SAPbobsCOM.InternalReconciliationBPs __internalreconciliationbps)
		{
			internalreconciliationbps = __internalreconciliationbps;
		}

		#region __internalreconciliationbps.token;
		/// <summary>
		/// Token is kept only in this wrapper and is never passed to the SAP object.
		/// </summary>
		private string token;

		public string Token
		{
			get { return token; }
			set
			{
				token = value;
			}
		}

		public int Count
		{
			get { return internalreconciliationbps.Count; }
		}

		public CylaLia.BaseLayer.DI.InternalReconciliationBP Item(object vtIndex)
		{
			var owner = this;
			dynamic result = null;
			// The lambda reads owner's field when it runs, so after SetOriginalSapObject it
			// fetches the item from the replacement object.
			Func<object> getOriginal = () => { return owner.internalreconciliationbps.Item(vtIndex); };
			result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InternalReconciliationBP>(internalreconciliationbps.Item(vtIndex), this);
			// Each call adds a new descriptor, so calling Item twice with the same index registers
			// two entries.
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = result, GetOriginSAPValueMethod = getOriginal, NameMethod = "Item"
			});
			Execute(OriginalSapObject, "Item");
			return result;
		}

		public CylaLia.BaseLayer.DI.InternalReconciliationBP Add()
		{
			var owner = this;
			dynamic result = null;
			// Running getOriginal calls Add on the SAP collection again, which appends another
			// line instead of returning this one.
			Func<object> getOriginal = () => { return owner.internalreconciliationbps.Add(); };
			result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InternalReconciliationBP>(internalreconciliationbps.Add(), this);
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = result, GetOriginSAPValueMethod = getOriginal, NameMethod = "Add"
			});
			Execute(OriginalSapObject, "Add");
			return result;
		}

		public void ToXMLFile(string bstrFileName)
		{
			internalreconciliationbps.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		/// <summary>
		/// Unlike ToXMLFile, ToXMLString and GetXMLSchema do not call Execute.
		/// </summary>
		public string ToXMLString()
		{
			return internalreconciliationbps.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return internalreconciliationbps.GetXMLSchema();
		}

		#endregion

		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// Once the field is null, Count, Item, Add and the XML calls throw
			// NullReferenceException.
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return internalreconciliationbps;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			internalreconciliationbps = (dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Callers have to loop with Count and Item instead of foreach.
			throw new System.NotSupportedException();
		}
	}
}
