/*
 * Adapts a COM service for Brazil multi indexers to the base-layer interface. Each method unwraps
 * base-layer arguments to their COM objects, calls the held service, wraps any COM result through
 * Wrapper.GetWrapper with this object as owner, and then calls Execute with the method's name.
 * Add, Get and GetIndexerTypeList also record their returned wrapper in disposables, together with
 * a lambda that repeats the same COM call. Disposal releases the held COM object and clears the
 * reference, and the base class can read or replace that object through the two overrides.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
	/// <summary>
	/// Wraps the DI API service that manages Brazil multi indexers.
	/// </summary>
	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BrazilMultiIndexersService))]
	internal class BrazilMultiIndexersServiceSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.BrazilMultiIndexersService, IDisposable, CylaLia.BaseLayer.IBaseSap
	{
		#region Constructor & Properties
		/// <summary>
		/// The wrapped COM service, read through OriginalSapObject and GetOriginalSapObject and
		/// replaced by SetOriginalSapObject.
		/// </summary>
		private SAPbobsCOM.BrazilMultiIndexersService brazilmultiindexersservice;
		/// <summary>
		/// Token is only stored and returned here, and nothing in this class reads it.
		/// </summary>
		private string token;

		public SAPbobsCOM.BrazilMultiIndexersService OriginalSapObject
		{
			get { return brazilmultiindexersservice; }
			private set { this.brazilmultiindexersservice = value; }
		}

		public BrazilMultiIndexersServiceSap(SAPbobsCOM.BrazilMultiIndexersService __brazilmultiindexersservice)
		{
			this.brazilmultiindexersservice = __brazilmultiindexersservice;
		}

		public string Token
		{
			get { return token; }
			set { token = value; }
		}
		#endregion
		
		#region Methods
		/// <remarks/>
		public object GetDataInterface(CylaLia.BaseLayer.DI.BrazilMultiIndexersServiceDataInterfaces enumMSDI)
		{
			// The base-layer enum value is converted to the matching COM enum before it is passed
			// on.
			SAPbobsCOM.BrazilMultiIndexersServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BrazilMultiIndexersServiceDataInterfaces>(enumMSDI);
			object _ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterface(_enummsdi), this);
			return _ret;
		}

		/// <remarks/>
		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			object _ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLFile(bstrFileName), this);
			return _ret;
		}

		/// <remarks/>
		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			object _ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLString(bstrXMLString), this);
			return _ret;
		}

		/// <remarks/>
		public CylaLia.BaseLayer.DI.BrazilMultiIndexerParams Add(CylaLia.BaseLayer.DI.BrazilMultiIndexer pIBrazilMultiIndexer)
		{
			// The argument must be a BrazilMultiIndexerSap. Any other type makes the as cast yield
			// null, and reading OriginalSapObject then throws a NullReferenceException.
			SAPbobsCOM.BrazilMultiIndexer _pibrazilmultiindexer = (pIBrazilMultiIndexer as BrazilMultiIndexerSap).OriginalSapObject;
			dynamic _ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilMultiIndexerParams>(OriginalSapObject.Add(_pibrazilmultiindexer), this);
			// The descriptor keeps the wrapper and a lambda that calls Add again with the same COM
			// argument, so the COM value can be fetched again under the name "Add".
			disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = _ret, GetOriginSAPValueMethod = () => OriginalSapObject.Add(_pibrazilmultiindexer), NameMethod = "Add" });
			Execute(OriginalSapObject, "Add");
			return _ret;
		}

		/// <remarks/>
		public void Delete(CylaLia.BaseLayer.DI.BrazilMultiIndexerParams pIBrazilMultiIndexerParams)
		{
			SAPbobsCOM.BrazilMultiIndexerParams _pibrazilmultiindexerparams = (pIBrazilMultiIndexerParams as BrazilMultiIndexerParamsSap).OriginalSapObject;
			// Delete returns nothing, so no wrapper is built and nothing is added to disposables.
			OriginalSapObject.Delete(_pibrazilmultiindexerparams);
			Execute(OriginalSapObject, "Delete");
		}

		/// <remarks/>
		public CylaLia.BaseLayer.DI.BrazilMultiIndexer Get(CylaLia.BaseLayer.DI.BrazilMultiIndexerParams pIBrazilMultiIndexerParams)
		{
			SAPbobsCOM.BrazilMultiIndexerParams _pibrazilmultiindexerparams = (pIBrazilMultiIndexerParams as BrazilMultiIndexerParamsSap).OriginalSapObject;
			dynamic _ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilMultiIndexer>(OriginalSapObject.Get(_pibrazilmultiindexerparams), this);
			// This follows the same pattern as Add, but the stored lambda repeats Get with the
			// same parameters object.
			disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = _ret, GetOriginSAPValueMethod = () => OriginalSapObject.Get(_pibrazilmultiindexerparams), NameMethod = "Get" });
			Execute(OriginalSapObject, "Get");
			return _ret;
		}

		/// <remarks/>
		public CylaLia.BaseLayer.DI.BrazilMultiIndexersParams GetIndexerTypeList(CylaLia.BaseLayer.DI.BrazilMultiIndexerParams pIBrazilMultiIndexerParams)
		{
			SAPbobsCOM.BrazilMultiIndexerParams _pibrazilmultiindexerparams = (pIBrazilMultiIndexerParams as BrazilMultiIndexerParamsSap).OriginalSapObject;
			dynamic _ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BrazilMultiIndexersParams>(OriginalSapObject.GetIndexerTypeList(_pibrazilmultiindexerparams), this);
			disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = _ret, GetOriginSAPValueMethod = () => OriginalSapObject.GetIndexerTypeList(_pibrazilmultiindexerparams), NameMethod = "GetIndexerTypeList" });
			Execute(OriginalSapObject, "GetIndexerTypeList");
			return _ret;
		}

		public override void DisposeImp()
		{
			// The COM object is released first, and then the reference is set to null, so later
			// calls through OriginalSapObject fail instead of reaching the released object.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return brazilmultiindexersservice;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to run time, so an object of the wrong type
			// throws a RuntimeBinderException when it is assigned.
			this.brazilmultiindexersservice = (dynamic)newObject;
		}
		#endregion
	}


}
