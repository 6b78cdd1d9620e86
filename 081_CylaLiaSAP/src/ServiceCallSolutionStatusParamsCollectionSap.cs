/*
 * Wraps one SAPbobsCOM ServiceCallSolutionStatusParamsCollection held in a single field and
 * forwards Count, Item, Add and the XML calls to it. Item and Add wrap each returned COM element
 * through Wrapper.GetWrapper, with this bridge as parent. They also record a descriptor in
 * disposables whose lambda can fetch the element again from the collection. Item, Add and
 * ToXMLFile then call Execute with the held object and the method name, while ToXMLString and
 * GetXMLSchema only return the COM result.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
	[Log]
	[Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallSolutionStatusParamsCollection))]
	class ServiceCallSolutionStatusParamsCollectionSap : BaseCom.BaseCOMBridge, ServiceCallSolutionStatusParamsCollection
	{

		private SAPbobsCOM.ServiceCallSolutionStatusParamsCollection servicecallsolutionstatusparamscollection;
		public SAPbobsCOM.ServiceCallSolutionStatusParamsCollection OriginalSapObject
		{
			get
			{
				return servicecallsolutionstatusparamscollection;
			}
			private set
			{
				servicecallsolutionstatusparamscollection = value;
			}
		}
		
		public ServiceCallSolutionStatusParamsCollectionSap(SAPbobsCOM.ServiceCallSolutionStatusParamsCollection __servicecallsolutionstatusparamscollection) 
		{
			this.servicecallsolutionstatusparamscollection = __servicecallsolutionstatusparamscollection;
		}
        string _Token;
		public string Token
		{
			get
			{
				return _Token;
			}
			set
			{
				_Token = value;
			}
		}
		
		public int Count
		{ 
			get
			{
				return servicecallsolutionstatusparamscollection.Count;
			}
		}
		
		public ServiceCallSolutionStatusParams Item(object vtIndex)
		{
			var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallSolutionStatusParams>(servicecallsolutionstatusparamscollection.Item(vtIndex),this);
			// The lambda captures vtIndex, so re-evaluating it asks the collection for the element
			// at that same index.
			this.disposables.Add(new DisposeDecriptor{ BaseObject = result, GetOriginSAPValueMethod =()=> servicecallsolutionstatusparamscollection.Item(vtIndex),NameMethod="Item"});
			Execute(OriginalSapObject,"Item");
			return result;
		}
		
		public ServiceCallSolutionStatusParams Add()
		{
			 var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallSolutionStatusParams>(servicecallsolutionstatusparamscollection.Add(),this);
			 // Unlike Item, this lambda calls Add on the held collection each time it is
			 // evaluated.
			 disposables.Add(new DisposeDecriptor{ BaseObject = result,GetOriginSAPValueMethod =()=> servicecallsolutionstatusparamscollection.Add(),NameMethod="Add"});
			Execute(OriginalSapObject,"Add");
			return result;
		}
		
		public void ToXMLFile(string bstrFileName)
		{
			servicecallsolutionstatusparamscollection.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject,"ToXMLFile");
		}
		
		public string ToXMLString()
		{
			string result;
			result = servicecallsolutionstatusparamscollection.ToXMLString();

			return result;
		}
		
		public string GetXMLSchema()
		{
			string result;
			result = servicecallsolutionstatusparamscollection.GetXMLSchema();

			return result;
		}
		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// After release the field is null, so any later Count, Item or Add call throws
			// NullReferenceException.
			OriginalSapObject = null;
		}
		
		public override object GetOriginalSapObject()
		{
			object result;
			result = this.OriginalSapObject;
			return result;
		}
		
		public override void SetOriginalSapObject(object newObject  )
		{
			// The dynamic cast is checked at run time, so an object that is not a
			// ServiceCallSolutionStatusParamsCollection throws here.
			servicecallsolutionstatusparamscollection = (dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration is unsupported; use Count with Item to walk the elements instead.
			throw new System.NotSupportedException();
		}
	}
}
