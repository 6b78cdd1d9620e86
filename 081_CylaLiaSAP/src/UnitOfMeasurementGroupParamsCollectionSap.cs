/*
 * Wraps an SAPbobsCOM UnitOfMeasurementGroupParamsCollection behind the CylaLia DI interface,
 * forwarding each call to the COM object. Item and Add wrap the returned child with
 * Wrapper.GetWrapper, using this collection as parent, and record it in disposables before calling
 * Execute with the method name. DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.UnitOfMeasurementGroupParamsCollection))]
	class UnitOfMeasurementGroupParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.UnitOfMeasurementGroupParamsCollection

	{

		SAPbobsCOM.UnitOfMeasurementGroupParamsCollection unitofmeasurementgroupparamscollection;
		public SAPbobsCOM.UnitOfMeasurementGroupParamsCollection OriginalSapObject { get { return unitofmeasurementgroupparamscollection; } private set { unitofmeasurementgroupparamscollection = value; } }
		public UnitOfMeasurementGroupParamsCollectionSap(SAPbobsCOM.UnitOfMeasurementGroupParamsCollection __unitofmeasurementgroupparamscollection)
		{
			unitofmeasurementgroupparamscollection = __unitofmeasurementgroupparamscollection;
		}
		/// <summary>
		/// Token is only stored and returned here; nothing in this class passes it to the COM
		/// object.
		/// </summary>
		string token;
		public string Token
		{
			get
			{
				return token;
			}
			set
			{
				token = value;

			}
		}

		public int Count
		{
			get
			{
				return unitofmeasurementgroupparamscollection.Count;
			}
		}

		public CylaLia.BaseLayer.DI.UnitOfMeasurementGroupParams Item(object vtIndex)
		{
			
			var item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UnitOfMeasurementGroupParams>(unitofmeasurementgroupparamscollection.Item(vtIndex), this);
			// The descriptor keeps the wrapper together with a delegate that repeats the same Item
			// call with the same vtIndex, labelled "Item".
			disposables.Add(new DisposeDecriptor { BaseObject = item, GetOriginSAPValueMethod = delegate{ return unitofmeasurementgroupparamscollection.Item(vtIndex); }, NameMethod = "Item" });

			Execute(OriginalSapObject, "Item");
			return item;
		}

		public CylaLia.BaseLayer.DI.UnitOfMeasurementGroupParams Add()
		{
			
			var added = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UnitOfMeasurementGroupParams>(unitofmeasurementgroupparamscollection.Add(), this);
			disposables.Add(new DisposeDecriptor { BaseObject = added, GetOriginSAPValueMethod = delegate{ return unitofmeasurementgroupparamscollection.Add(); }, NameMethod = "Add" });

			Execute(OriginalSapObject, "Add");
			return added;
		}

		public void ToXMLFile(string bstrFileName)
		{
			unitofmeasurementgroupparamscollection.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			// Unlike ToXMLFile, the string-returning calls skip Execute and hand back the COM
			// result directly.
			string xml = unitofmeasurementgroupparamscollection.ToXMLString();
			return xml;
		}

		public string GetXMLSchema()
		{
			string schema = unitofmeasurementgroupparamscollection.GetXMLSchema();
			return schema;
		}

		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// After this, GetOriginalSapObject returns null and every forwarded call would fail on
			// the null field.
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			Object result = unitofmeasurementgroupparamscollection;

			return result;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion defers the type check, so an object that is not the expected
			// COM type fails only at runtime.
			unitofmeasurementgroupparamscollection = (dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration is not supported; callers iterate with Count and Item instead.
			throw new System.NotSupportedException();
		}
	}
}
