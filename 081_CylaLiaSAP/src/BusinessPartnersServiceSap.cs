/*
 * Adapts a SAPbobsCOM BusinessPartnersService to the BaseLayer.DI.BusinessPartnersService
 * interface by holding the COM object and forwarding each call to it. The GetDataInterface methods
 * pass the COM result, together with this instance, through Wrapper.GetWrapper before returning
 * it. All members share the held object, and DisposeImp releases and clears it, so calls after
 * disposal fail.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;




namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.BusinessPartnersService))]
	class BusinessPartnersServiceSap : BaseCOMBridge, BaseLayer.DI.BusinessPartnersService
	{
		private SAPbobsCOM.BusinessPartnersService businesspartnersservice;
		private string token;
		public SAPbobsCOM.BusinessPartnersService OriginalSapObject
		{
			get
			{
				return this.businesspartnersservice;
			}
			private set
			{
				this.businesspartnersservice = value;
			}
		}
		public BusinessPartnersServiceSap(SAPbobsCOM.BusinessPartnersService __businesspartnersservice)
		{
			this.businesspartnersservice = __businesspartnersservice;
		}
		public string Token
		{
			get
			{
				return this.token;
			}
			set
			{
				this.token = value;
			}
		}
		public Object GetDataInterface(BusinessPartnersServiceDataInterfaces enumMSDI)
		{
			// The BaseLayer enum value is boxed and handed to Wrapper.ConvertEnum for the
			// SAPbobsCOM enum type before the COM call.
			object result = ((dynamic)Wrapper.Wrapper.GetWrapper(businesspartnersservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BusinessPartnersServiceDataInterfaces>((object)enumMSDI)), this));
			return result;
		}
		public Object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			object result = ((dynamic)Wrapper.Wrapper.GetWrapper(businesspartnersservice.GetDataInterfaceFromXMLFile(bstrFileName), this));
			return result;
		}
		public Object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			object result = ((dynamic)Wrapper.Wrapper.GetWrapper(businesspartnersservice.GetDataInterfaceFromXMLString(bstrXMLString), this));
			return result;
		}
		public void CreateOpenBalance(OpenningBalanceAccount pIOpenningBalanceAccount, BPCodes pBPCodes)
		{
			// Each argument must be its Sap adapter type. With any other implementation the
			// as-cast gives null and reading OriginalSapObject throws NullReferenceException.
			// Execute runs only after the COM call, and gets the service and the method name.
			OriginalSapObject.CreateOpenBalance((pIOpenningBalanceAccount as OpenningBalanceAccountSap).OriginalSapObject, (pBPCodes as BPCodesSap).OriginalSapObject);
			Execute(OriginalSapObject, "CreateOpenBalance");
		}
		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return this.businesspartnersservice;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			this.businesspartnersservice = (SAPbobsCOM.BusinessPartnersService)newObject;
		}
	}
}
