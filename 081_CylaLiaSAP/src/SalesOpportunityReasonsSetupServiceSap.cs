/*
 * Adapts the SAP Business One DI API SalesOpportunityReasonsSetupService COM object to the
 * CylaLia.BaseLayer.DI service interface. Each call unwraps its wrapper arguments to their SAP
 * objects, forwards the call to the held COM service and wraps any SAP result through
 * Wrapper.GetWrapper with this instance as owner. Calls that return an object also record a
 * DisposeDecriptor in the inherited disposables list, pairing the wrapper with a lambda that
 * repeats the SAP call. Every data call then runs the inherited Execute with the method's name.
 * DisposeImp releases the held COM object.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunityReasonsSetupService))]
    class SalesOpportunityReasonsSetupServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunityReasonsSetupService
    {

        SAPbobsCOM.SalesOpportunityReasonsSetupService salesopportunityreasonssetupservice;
        /// <summary>
        /// Shares its backing field with GetOriginalSapObject and SetOriginalSapObject, so a swap
        /// through either is seen by all calls. The setter is private and is used by DisposeImp to
        /// clear the reference.
        /// </summary>
        public SAPbobsCOM.SalesOpportunityReasonsSetupService OriginalSapObject { get { return salesopportunityreasonssetupservice; } private set { salesopportunityreasonssetupservice = value; } }
      
        public SalesOpportunityReasonsSetupServiceSap(SAPbobsCOM.SalesOpportunityReasonsSetupService __salesopportunityreasonssetupservice) { salesopportunityreasonssetupservice = __salesopportunityreasonssetupservice; }

        string token;
        public string Token { get { return token; } set { token = value; } }
        /// <summary>
        /// The base-layer enum is mapped to the SAPbobsCOM enum by ConvertEnum before the call. The
        /// returned wrapper is typed only as object, so callers must cast it.
        /// </summary>
        public object GetDataInterface(CylaLia.BaseLayer.DI.SalesOpportunityReasonsSetupServiceDataInterfaces enumMSDI)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(salesopportunityreasonssetupservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SalesOpportunityReasonsSetupServiceDataInterfaces>(enumMSDI)), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(salesopportunityreasonssetupservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(salesopportunityreasonssetupservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public CylaLia.BaseLayer.DI.SalesOpportunityReasonSetupParams AddSalesOpportunityReasonSetup(CylaLia.BaseLayer.DI.SalesOpportunityReasonSetup pISalesOpportunityReasonSetup)
        {
            // The argument must be a SalesOpportunityReasonSetupSap. Any other type, or null,
            // makes the as-cast yield null, and reading OriginalSapObject then throws
            // NullReferenceException.
            SAPbobsCOM.SalesOpportunityReasonSetup _pisalesopportunityreasonsetup = (pISalesOpportunityReasonSetup as SalesOpportunityReasonSetupSap).OriginalSapObject;
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper< SAPbobsCOM.SalesOpportunityReasonSetupParams>(salesopportunityreasonssetupservice.AddSalesOpportunityReasonSetup(_pisalesopportunityreasonsetup),this);
            // The lambda keeps the unwrapped argument, so replaying it repeats the Add with the
            // same SAP object under the recorded method name.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => salesopportunityreasonssetupservice.AddSalesOpportunityReasonSetup(_pisalesopportunityreasonsetup), NameMethod = "AddSalesOpportunityReasonSetup" });
            // Execute runs only after the SAP call has returned and its result has been wrapped.
            Execute(OriginalSapObject, "AddSalesOpportunityReasonSetup");
            return result;
        }

        public void UpdateSalesOpportunityReasonSetup(CylaLia.BaseLayer.DI.SalesOpportunityReasonSetup pISalesOpportunityReasonSetup)
        {
            SAPbobsCOM.SalesOpportunityReasonSetup p = (pISalesOpportunityReasonSetup as SalesOpportunityReasonSetupSap).OriginalSapObject;
            // Update and Delete return nothing, so they record no DisposeDecriptor and go straight
            // to Execute.
            salesopportunityreasonssetupservice.UpdateSalesOpportunityReasonSetup(p);
            Execute(OriginalSapObject, "UpdateSalesOpportunityReasonSetup");
        }

        public void DeleteSalesOpportunityReasonSetup(CylaLia.BaseLayer.DI.SalesOpportunityReasonSetupParams pISalesOpportunityReasonSetupParams)
        {
            // Same precondition as for the setup argument: only a
            // SalesOpportunityReasonSetupParamsSap unwraps without a NullReferenceException.
            SAPbobsCOM.SalesOpportunityReasonSetupParams p = (pISalesOpportunityReasonSetupParams as SalesOpportunityReasonSetupParamsSap).OriginalSapObject;
            salesopportunityreasonssetupservice.DeleteSalesOpportunityReasonSetup(p);
            Execute(OriginalSapObject, "DeleteSalesOpportunityReasonSetup");
        }

        public CylaLia.BaseLayer.DI.SalesOpportunityReasonSetup GetSalesOpportunityReasonSetup(CylaLia.BaseLayer.DI.SalesOpportunityReasonSetupParams pISalesOpportunityReasonSetupParams)
        {
            SAPbobsCOM.SalesOpportunityReasonSetupParams _pisalesopportunityreasonsetupparams = (pISalesOpportunityReasonSetupParams as SalesOpportunityReasonSetupParamsSap).OriginalSapObject;
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper< SAPbobsCOM.SalesOpportunityReasonSetup>(salesopportunityreasonssetupservice.GetSalesOpportunityReasonSetup(_pisalesopportunityreasonsetupparams),this);
            // The lambda reads the service field when it runs, not when it is created. A later
            // SetOriginalSapObject therefore makes a replay use the new COM object.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => salesopportunityreasonssetupservice.GetSalesOpportunityReasonSetup(_pisalesopportunityreasonsetupparams), NameMethod = "GetSalesOpportunityReasonSetup" });
            Execute(OriginalSapObject, "GetSalesOpportunityReasonSetup");
            return result;
        }

        public CylaLia.BaseLayer.DI.SalesOpportunityReasonSetupParamsCollection GetSalesOpportunityReasonSetupList()
        {
            // Takes no arguments, so the recorded lambda depends only on the current service
            // field.
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunityReasonSetupParamsCollection>(salesopportunityreasonssetupservice.GetSalesOpportunityReasonSetupList(),this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => salesopportunityreasonssetupservice.GetSalesOpportunityReasonSetupList(), NameMethod = "GetSalesOpportunityReasonSetupList" });
            Execute(OriginalSapObject, "GetSalesOpportunityReasonSetupList");
            return result;
        }
        #region Dispose
        public override void DisposeImp()
        {
            // After release the field is set to null, so any later call on this instance throws
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion

        public override object GetOriginalSapObject()
        {
            
            return salesopportunityreasonssetupservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            
            // The dynamic conversion is checked only at run time. An object that is not the
            // expected SAP service type fails here rather than at compile time.
            salesopportunityreasonssetupservice = (dynamic)newObject;
        }
    }
}
