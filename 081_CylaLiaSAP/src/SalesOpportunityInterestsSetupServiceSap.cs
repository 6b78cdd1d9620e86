/*
 * Wraps an SAPbobsCOM SalesOpportunityInterestsSetupService COM object behind the program's own
 * SalesOpportunityInterestsSetupService interface. Each operation unwraps its wrapper arguments to
 * their SAP objects, forwards the call to the held COM service, then calls Execute with the
 * method's name. Methods that return an object wrap the result with GetWrapper, passing this as
 * owner, and record a DisposeDecriptor in disposables holding the wrapper and a lambda that
 * repeats the SAP call. DisposeImp releases the COM object and nulls the field, so any later
 * forwarding call dereferences null.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunityInterestsSetupService))]
	class SalesOpportunityInterestsSetupServiceSap : BaseCOMBridge, SalesOpportunityInterestsSetupService
	{
		/// <summary>
		/// Backed by the same field that GetOriginalSapObject returns; the private setter is used
		/// only by DisposeImp here.
		/// </summary>
		public SAPbobsCOM.SalesOpportunityInterestsSetupService OriginalSapObject
		{
			get { return salesopportunityinterestssetupservice; }
			private set { salesopportunityinterestssetupservice = value; }
		}
		private SAPbobsCOM.SalesOpportunityInterestsSetupService salesopportunityinterestssetupservice;
		/// <summary>
		/// Only stored and returned by Token; nothing else in this class reads it.
		/// </summary>
		private string token;

		/// <summary>
		/// The reference is kept without a null check, so a null service fails only at the first
		/// forwarded call.
		/// </summary>
		public SalesOpportunityInterestsSetupServiceSap(SAPbobsCOM.SalesOpportunityInterestsSetupService __salesopportunityinterestssetupservice)
		{
			salesopportunityinterestssetupservice = __salesopportunityinterestssetupservice;
		}

		public string Token
		{
			get { return token; }
			set { token = value; }
		}

        public object GetDataInterface(SalesOpportunityInterestsSetupServiceDataInterfaces enumMSDI)
        {
            // The program's enum is mapped to the SAP enum by ConvertEnum before the call. Unlike
            // the Add and Get methods, the three data-interface methods register nothing in
            // disposables.
            return Wrapper.Wrapper.GetWrapper(salesopportunityinterestssetupservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SalesOpportunityInterestsSetupServiceDataInterfaces>(enumMSDI)), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(salesopportunityinterestssetupservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(salesopportunityinterestssetupservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public SalesOpportunityInterestSetupParams AddSalesOpportunityInterestSetup(SalesOpportunityInterestSetup pISalesOpportunityInterestSetup)
        {
            // If the argument is null or not a SalesOpportunityInterestSetupSap, the as cast
            // yields null and reading OriginalSapObject throws NullReferenceException before SAP
            // is called.
            SAPbobsCOM.SalesOpportunityInterestSetup _pisalesopportunityinterestsetup = (pISalesOpportunityInterestSetup as SalesOpportunityInterestSetupSap).OriginalSapObject;
            var returnObject = salesopportunityinterestssetupservice.AddSalesOpportunityInterestSetup(_pisalesopportunityinterestsetup).GetWrapper<SAPbobsCOM.SalesOpportunityInterestSetupParams>(this);
            // The lambda reads the service field when invoked, not when created, so after
            // SetOriginalSapObject it would call the new object; invoking it repeats the Add on
            // SAP.
            disposables.Add(new DisposeDecriptor { BaseObject = returnObject, GetOriginSAPValueMethod = () => salesopportunityinterestssetupservice.AddSalesOpportunityInterestSetup(_pisalesopportunityinterestsetup), NameMethod = "AddSalesOpportunityInterestSetup"});
            // Runs only after the SAP call returned; if SAP throws, neither Execute nor the
            // disposables entry happens.
            Execute(OriginalSapObject, "AddSalesOpportunityInterestSetup");
            return returnObject;
        }

        public void UpdateSalesOpportunityInterestSetup(SalesOpportunityInterestSetup pISalesOpportunityInterestSetup)
        {
            SAPbobsCOM.SalesOpportunityInterestSetup _pisalesopportunityinterestsetup = (pISalesOpportunityInterestSetup as SalesOpportunityInterestSetupSap).OriginalSapObject;
            // Returns nothing, so unlike Add no wrapper is created or registered.
            salesopportunityinterestssetupservice.UpdateSalesOpportunityInterestSetup(_pisalesopportunityinterestsetup);
            Execute(OriginalSapObject, "UpdateSalesOpportunityInterestSetup");
        }

        public void DeleteSalesOpportunityInterestSetup(SalesOpportunityInterestSetupParams pISalesOpportunityInterestSetupParams)
        {
            SAPbobsCOM.SalesOpportunityInterestSetupParams _pisalesopportunityinterestsetupparams = (pISalesOpportunityInterestSetupParams as SalesOpportunityInterestSetupParamsSap).OriginalSapObject;
            salesopportunityinterestssetupservice.DeleteSalesOpportunityInterestSetup(_pisalesopportunityinterestsetupparams);
            Execute(OriginalSapObject, "DeleteSalesOpportunityInterestSetup");
        }

        public SalesOpportunityInterestSetup GetSalesOpportunityInterestSetup(SalesOpportunityInterestSetupParams pISalesOpportunityInterestSetupParams)
        {
            SAPbobsCOM.SalesOpportunityInterestSetupParams _pisalesopportunityinterestsetupparams = (pISalesOpportunityInterestSetupParams as SalesOpportunityInterestSetupParamsSap).OriginalSapObject;
            var returnObject = salesopportunityinterestssetupservice.GetSalesOpportunityInterestSetup(_pisalesopportunityinterestsetupparams).GetWrapper<SAPbobsCOM.SalesOpportunityInterestSetup>(this);
            disposables.Add(new DisposeDecriptor { BaseObject = returnObject, GetOriginSAPValueMethod = () => salesopportunityinterestssetupservice.GetSalesOpportunityInterestSetup(_pisalesopportunityinterestsetupparams), NameMethod = "GetSalesOpportunityInterestSetup"});
            Execute(OriginalSapObject, "GetSalesOpportunityInterestSetup");
            return returnObject;
        }

        public SalesOpportunityInterestSetupParamsCollection GetSalesOpportunityInterestSetupList()
        {
            var returnObject = salesopportunityinterestssetupservice.GetSalesOpportunityInterestSetupList().GetWrapper<SAPbobsCOM.SalesOpportunityInterestSetupParamsCollection>(this);
            // The lambda captures no arguments, only this, so it always re-fetches the full list
            // from the current service field.
            disposables.Add(new DisposeDecriptor { BaseObject = returnObject, GetOriginSAPValueMethod = () => salesopportunityinterestssetupservice.GetSalesOpportunityInterestSetupList(), NameMethod = "GetSalesOpportunityInterestSetupList"});
            Execute(OriginalSapObject, "GetSalesOpportunityInterestSetupList");
            return returnObject;
        }

		public override void DisposeImp()
		{
			// Release happens before nulling so the COM reference is still available to
			// Memory.ReleaseCOMObject.
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return salesopportunityinterestssetupservice;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The direct cast throws InvalidCastException for any other type, while null is
			// accepted and leaves the wrapper empty.
			salesopportunityinterestssetupservice = (SAPbobsCOM.SalesOpportunityInterestsSetupService)newObject;
		}
	}
}
