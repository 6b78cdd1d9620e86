/*
 * Exposes a SAPbobsCOM government payment codes service through a CylaLia.BaseLayer.DI interface
 * by holding the COM object and forwarding each call to it. Each method unwraps its wrapper
 * argument to the SAP object inside, calls the service and passes any result through
 * Wrapper.GetWrapper with this as owner. Add, Get and GetList also record the result in the
 * inherited disposables list. Every forwarding method then calls Execute with its own name.
 * DisposeImp releases the COM object, and the two override accessors let base code read or replace
 * it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using SAPbobsCOM;
namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.GovPayCodesService))]

	internal class GovPayCodesServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GovPayCodesService
	{
		/// <summary>
		/// The one COM object every method calls; DisposeImp and SetOriginalSapObject can replace
		/// it with null or another object.
		/// </summary>
		private SAPbobsCOM.GovPayCodesService govpaycodesservice;
		private string token;
		/// <summary>
		/// For internal purpose
		/// </summary>
		public SAPbobsCOM.GovPayCodesService OriginalSapObject
		{
			get { return govpaycodesservice; }
			private set { govpaycodesservice = value; }
		}


		public GovPayCodesServiceSap(SAPbobsCOM.GovPayCodesService __govpaycodesservice)
		{
			govpaycodesservice = __govpaycodesservice;
		}
		#region Properties

		public string Token
		{
			get { return token; }
			set { token = value; }
		}
		#endregion Properties


		#region methods
		public object GetDataInterface(CylaLia.BaseLayer.DI.GovPayCodesServiceDataInterfaces enumMSDI)
		{
			// The layer's enum value is converted to the SAPbobsCOM enum before the call, and the
			// returned data interface is wrapped.
			return Wrapper.Wrapper.GetWrapper(govpaycodesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.GovPayCodesServiceDataInterfaces>(enumMSDI)), this);
		}

		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return Wrapper.Wrapper.GetWrapper(govpaycodesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
		}

		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			return Wrapper.Wrapper.GetWrapper(govpaycodesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
		}

		public CylaLia.BaseLayer.DI.GovPayCodeParams Add(CylaLia.BaseLayer.DI.GovPayCode pIGovPayCode)
		{
			// The argument must be a GovPayCodeSap; any other implementation or null makes the
			// "as" yield null, and reading OriginalSapObject then throws NullReferenceException.
			SAPbobsCOM.GovPayCode _pigovpaycode = (pIGovPayCode as CylaLia.SAP.GovPayCodeSap).OriginalSapObject;
			var result = Wrapper.Wrapper.GetWrapper(govpaycodesservice.Add(_pigovpaycode), this);
			// The descriptor stores the wrapper, the method name and a lambda that repeats the
			// same service call with the captured SAP argument.
			disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return govpaycodesservice.Add(_pigovpaycode); }, NameMethod = "Add" });
			Execute(OriginalSapObject, "Add");
			return result;
		}

		public void Update(CylaLia.BaseLayer.DI.GovPayCode pIGovPayCode)
		{
			// Update returns nothing, so no wrapper is made and no descriptor is registered; only
			// Execute follows.
			GovPayCode pIGovPayCode2 = (pIGovPayCode as CylaLia.SAP.GovPayCodeSap).OriginalSapObject;
			govpaycodesservice.Update(pIGovPayCode2);
			Execute(OriginalSapObject, "Update");
		}

		public void Delete(CylaLia.BaseLayer.DI.GovPayCodeParams pIGovPayCodeParams)
		{
			GovPayCodeParams pIGovPayCodeParams2 = (pIGovPayCodeParams as CylaLia.SAP.GovPayCodeParamsSap).OriginalSapObject;
			govpaycodesservice.Delete(pIGovPayCodeParams2);
			Execute(OriginalSapObject, "Delete");
		}

		public CylaLia.BaseLayer.DI.GovPayCode Get(CylaLia.BaseLayer.DI.GovPayCodeParams pIGovPayCodeParams)
		{
			SAPbobsCOM.GovPayCodeParams _pigovpaycodeparams = (pIGovPayCodeParams as CylaLia.SAP.GovPayCodeParamsSap).OriginalSapObject;
			var result = Wrapper.Wrapper.GetWrapper(govpaycodesservice.Get(_pigovpaycodeparams), this);
			disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return govpaycodesservice.Get(_pigovpaycodeparams); }, NameMethod = "Get" });
			Execute(OriginalSapObject, "Get");
			return result;
		}


		public CylaLia.BaseLayer.DI.GovPayCodeParamsCollection GetList()
		{
			var result = Wrapper.Wrapper.GetWrapper(govpaycodesservice.GetList(), this);
			disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return govpaycodesservice.GetList(); }, NameMethod = "GetList" });
			Execute(OriginalSapObject, "GetList");
			return result;
		}

		#endregion methods

		#region IDisposable Members

		public override void DisposeImp()
		{
			try
			{
				// Releases the COM reference, then clears the field through the private setter.
				Memory.ReleaseCOMObject(OriginalSapObject);
				OriginalSapObject = null;
			}
			catch (Exception excp)
			{
				throw;
			}

		}

		#endregion


		public override object GetOriginalSapObject()
		{
			return govpaycodesservice;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is bound at run time, so an object of the wrong type throws
			// only when this line runs.
			govpaycodesservice = (dynamic)newObject;
		}
	}
}
