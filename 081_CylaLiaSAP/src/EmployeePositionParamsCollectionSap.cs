/*
 * Adapts a SAPbobsCOM employee position parameters collection to the CylaLia DI interface by
 * holding the COM object and forwarding each call to it. Item and Add wrap the returned COM
 * element through the shared wrapper factory, record in the base class's disposables list how to
 * obtain it again, then pass the collection to Execute. DisposeImp releases the COM object, so
 * members that read OriginalSapObject must not be used after disposal.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EmployeePositionParamsCollection))]
	internal class EmployeePositionParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeePositionParamsCollection, IDisposable, IBaseSap
	{
		private string m_Token;

		#region Implementation of IBaseSapDI

		public SAPbobsCOM.EmployeePositionParamsCollection OriginalSapObject { get; private set; }

		public EmployeePositionParamsCollectionSap(SAPbobsCOM.EmployeePositionParamsCollection __employeepositionparamscollection)
		{
			OriginalSapObject = __employeepositionparamscollection;


		}
		#endregion
		#region Implementation of Sub Objects
		#endregion

		#region Implementation of Properties
		public string Token
		{
			get
			{
				return m_Token;
			}
			set
			{
				m_Token = value;

			}
		}

		public int Count
		{
			get
			{
				return OriginalSapObject.Count;
			}
		}
		#endregion

		#region Implementation of Methods
		public CylaLia.BaseLayer.DI.EmployeePositionParams Item(object vtIndex)
		{
			var value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeePositionParams>(OriginalSapObject.Item(vtIndex), this);

			// The lambda captures vtIndex, so the descriptor can fetch the same element again by
			// calling Item on the collection with that index.
			disposables.Add(new DisposeDecriptor { BaseObject = value, GetOriginSAPValueMethod = () => { return OriginalSapObject.Item(vtIndex); }, NameMethod = nameof(Item) });


			Execute(OriginalSapObject, "Item");

			return value;

		}

		public CylaLia.BaseLayer.DI.EmployeePositionParams Add()
		{

			var value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeePositionParams>(OriginalSapObject.Add(), this);

			// Unlike the descriptor in Item, this lambda calls Add on the collection each time it
			// is invoked.
			disposables.Add(new DisposeDecriptor { BaseObject = value, GetOriginSAPValueMethod = () => { return OriginalSapObject.Add(); }, NameMethod = nameof(Add) });


			Execute(OriginalSapObject, "Add");

			return value;

		}

		public void ToXMLFile(string bstrFileName)
		{

			OriginalSapObject.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");

		}

		public string ToXMLString()
		{

			var value = OriginalSapObject.ToXMLString();
			return value;

		}

		public string GetXMLSchema()
		{

			var value = OriginalSapObject.GetXMLSchema();
			return value;

		}

		public override void DisposeImp()
		{

			Memory.ReleaseCOMObject(OriginalSapObject);
			// Clearing the reference after release means any later call through this wrapper
			// throws NullReferenceException instead of reaching the released COM object.
			OriginalSapObject = null;

		}

		public override object GetOriginalSapObject()
		{

			var value = OriginalSapObject;
			return value;

		}

		public override void SetOriginalSapObject(object newObject)
		{

			// The cast throws InvalidCastException for any other object type, while null is
			// accepted.
			OriginalSapObject = (SAPbobsCOM.EmployeePositionParamsCollection)newObject;

		}
		#endregion

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration is not supported, so callers read elements through Item together with
			// Count.
			throw new System.NotSupportedException();
		}
	}
}
