/*
 * Wraps a SAPbobsCOM BrazilFuelIndexersService COM object behind the BrazilFuelIndexersService
 * interface and forwards each call to it. Wrapper arguments are unwrapped to their SAP objects
 * through OriginalSapObject, and SAP results are wrapped by Wrapper.GetWrapper with this bridge as
 * parent. Add, Get and GetList record each result in the inherited disposables list, along with a
 * delegate that repeats the SAP call, and then call Execute with the method name.
 */
using System;
using System.Runtime.InteropServices;

using PostSharp.Patterns.Diagnostics;

using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof (SAPbobsCOM.BrazilFuelIndexersService))]
	class BrazilFuelIndexersServiceSap : BaseCOMBridge, BrazilFuelIndexersService
	{
		/// <summary>
		/// Every forwarded call and every recorded delegate reads this field when it runs, so
		/// replacing it redirects all of them.
		/// </summary>
		private SAPbobsCOM.BrazilFuelIndexersService brazilfuelindexersservice;
		private string token;
			
		public SAPbobsCOM.BrazilFuelIndexersService OriginalSapObject
		{
			get
			{
				return brazilfuelindexersservice;
			}
			private set
			{
				brazilfuelindexersservice = value;
			}
		}
		
    public BrazilFuelIndexersServiceSap(SAPbobsCOM.BrazilFuelIndexersService __brazilfuelindexersservice)
		{
			brazilfuelindexersservice = __brazilfuelindexersservice;
		}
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
		
		public Object GetDataInterface(BrazilFuelIndexersServiceDataInterfaces enumMSDI)
		{
			return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(brazilfuelindexersservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BrazilFuelIndexersServiceDataInterfaces>(enumMSDI)), this);
		}
		
		public Object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(brazilfuelindexersservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
		}
		
		public Object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(brazilfuelindexersservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
		}
		
		public BrazilFuelIndexerParams Add(BrazilFuelIndexer pIBrazilFuelIndexer)

		{
			// The argument must be a BrazilFuelIndexerSap: for null or any other implementation
			// the as-cast yields null and reading OriginalSapObject throws NullReferenceException.
			SAPbobsCOM.BrazilFuelIndexer _pibrazilfuelindexer = (pIBrazilFuelIndexer as BrazilFuelIndexerSap).OriginalSapObject;
			dynamic _ = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilFuelIndexerParams>(brazilfuelindexersservice.Add(_pibrazilfuelindexer), this);
				// The lambda captures the unwrapped argument, so invoking it calls Add on the SAP
				// service again with that same object.
				disposables.Add(new DisposeDecriptor()
				{
					BaseObject = _,
					GetOriginSAPValueMethod = () => brazilfuelindexersservice.Add(_pibrazilfuelindexer),
					NameMethod = "Add"
				});
				Execute(OriginalSapObject, "Add");
			return _;
		}

		public void Delete(BrazilFuelIndexerParams pIBrazilFuelIndexerParams)

		{

			SAPbobsCOM.BrazilFuelIndexerParams _pibrazilfuelindexerparams = (pIBrazilFuelIndexerParams as BrazilFuelIndexerParamsSap).OriginalSapObject;
			// Delete returns nothing, so no result is wrapped or added to disposables before
			// Execute is called.
			brazilfuelindexersservice.Delete(_pibrazilfuelindexerparams);
				Execute(OriginalSapObject, "Delete");

		}

		
		public BrazilFuelIndexer Get(BrazilFuelIndexerParams pIBrazilFuelIndexerParams)

		{
			SAPbobsCOM.BrazilFuelIndexerParams _pibrazilfuelindexerparams = (pIBrazilFuelIndexerParams as BrazilFuelIndexerParamsSap).OriginalSapObject;
			dynamic _ = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilFuelIndexer>(brazilfuelindexersservice.Get(_pibrazilfuelindexerparams), this);
				disposables.Add(new DisposeDecriptor()
				{
					BaseObject = _,
					GetOriginSAPValueMethod = () => brazilfuelindexersservice.Get(_pibrazilfuelindexerparams),
					NameMethod = "Get"
				});
				Execute(OriginalSapObject, "Get");
			return _;
		}

		
		public BrazilFuelIndexersParams GetList()
		{
			// GetList takes no input, so its recorded delegate needs no captured argument.
			dynamic _ = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilFuelIndexersParams>(brazilfuelindexersservice.GetList(), this);
				disposables.Add(new DisposeDecriptor()
				{
					BaseObject = _,
					GetOriginSAPValueMethod = () => brazilfuelindexersservice.GetList(),
					NameMethod = "GetList"
				});
				Execute(OriginalSapObject, "GetList");
			return _;
		}
		
		public override void DisposeImp()
		{
			// After release the field is set to null, so GetOriginalSapObject returns null from
			// then on.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		
		public override object GetOriginalSapObject()
		{

			return brazilfuelindexersservice;
		}
		
		public override void SetOriginalSapObject(object newObject)
		{

			// A newObject of any other type throws InvalidCastException, and the field stays
			// unchanged.
			brazilfuelindexersservice = (SAPbobsCOM.BrazilFuelIndexersService) newObject;
		}
		

	}

}
