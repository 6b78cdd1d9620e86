/*
 * Wraps a COM collection of bank charges allocation code parameters behind the library's own
 * interface, passing each call through to the held COM object. Item and Add wrap the returned
 * element, register it in the inherited disposables list with a delegate that can fetch the COM
 * value again, and then call Execute with the method name. DisposeImp releases the held COM object
 * and sets it to null.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{

	[Wraps(WrapperType = typeof(SAPbobsCOM.BankChargesAllocationCodesParams))]
	[LogException]
	[Log]
	internal partial class BankChargesAllocationCodesParamsSap :
		BaseCOMBridge,
		BankChargesAllocationCodesParams
	{
		private SAPbobsCOM.BankChargesAllocationCodesParams bankchargesallocationcodesparams;
		private string token;

		/// <summary>
		/// The private setter exists so DisposeImp can clear the reference after releasing it.
		/// </summary>
		public SAPbobsCOM.BankChargesAllocationCodesParams OriginalSapObject { get => bankchargesallocationcodesparams; private set => bankchargesallocationcodesparams = value; }

		public BankChargesAllocationCodesParamsSap(SAPbobsCOM.BankChargesAllocationCodesParams __bankchargesallocationcodesparams) => bankchargesallocationcodesparams = __bankchargesallocationcodesparams;

		public string Token { get => token; set => token = value; }

		public int Count => bankchargesallocationcodesparams.Count;

		public BankChargesAllocationCodeParams Item(object vtIndex)
		{
			dynamic obj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BankChargesAllocationCodeParams>(bankchargesallocationcodesparams.Item(vtIndex), this);

			// The delegate calls Item again with the same index instead of reusing the first
			// result.
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = obj,
				GetOriginSAPValueMethod = () => bankchargesallocationcodesparams.Item(vtIndex),
				NameMethod = "Item"
			});
			Execute(OriginalSapObject, "Item");

			return obj;
		}

		public BankChargesAllocationCodeParams Add()
		{
			dynamic originValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BankChargesAllocationCodeParams>(bankchargesallocationcodesparams.Add(), this);

			// When invoked, this delegate calls Add on the COM collection once more.
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = originValue,
				GetOriginSAPValueMethod = () => bankchargesallocationcodesparams.Add(),
				NameMethod = "Add"
			});
			Execute(OriginalSapObject, "Add");
			return originValue;
		}


		public void ToXMLFile(string bstrFileName)
		{
			bankchargesallocationcodesparams.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		/// <summary>
		/// Unlike ToXMLFile, this returns the COM result without calling Execute, as does
		/// GetXMLSchema.
		/// </summary>
		public string ToXMLString()
		{
			var returnValue = bankchargesallocationcodesparams.ToXMLString();

			return returnValue;
		}

		public string GetXMLSchema()
		{
			var returnValue = bankchargesallocationcodesparams.GetXMLSchema();

			return returnValue;
		}

		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			var returnObject = bankchargesallocationcodesparams;

			return returnObject;
		}

		/// <summary>
		/// The dynamic cast is checked only at runtime, so an object of the wrong type throws on
		/// assignment.
		/// </summary>
		public override void SetOriginalSapObject(object newObject) => this.bankchargesallocationcodesparams = (dynamic)newObject;

		/// <summary>
		/// Every call throws, so iteration must go through Count and Item.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
	}

}
