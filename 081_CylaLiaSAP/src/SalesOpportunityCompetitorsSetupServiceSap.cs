/*
 * Wraps a SAPbobsCOM competitor-setup service behind the BaseLayer.DI interface. Incoming wrapper
 * arguments are unwrapped to their COM objects, the COM service is called, and COM results are
 * wrapped by Wrapper.GetWrapper with this instance as owner. Add, Get and GetList store each
 * result in the inherited disposables list, along with a lambda that repeats the same COM call and
 * the method name. The five setup operations then call Execute with the COM service and the method
 * name. One field holds the COM reference: the two getters return it, SetOriginalSapObject
 * replaces it, and DisposeImp releases it.
 */
using System;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    using BaseCom;

    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunityCompetitorsSetupService))]
    class SalesOpportunityCompetitorsSetupServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunityCompetitorsSetupService, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Every call in this class goes through this reference, and it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.SalesOpportunityCompetitorsSetupService salesopportunitycompetitorssetupservice;
        public SAPbobsCOM.SalesOpportunityCompetitorsSetupService OriginalSapObject
        {
            get { return salesopportunitycompetitorssetupservice; }
            private set { salesopportunitycompetitorssetupservice = value; }
        }
        public SalesOpportunityCompetitorsSetupServiceSap(SAPbobsCOM.SalesOpportunityCompetitorsSetupService __salesopportunitycompetitorssetupservice)
        {
            salesopportunitycompetitorssetupservice = __salesopportunitycompetitorssetupservice;
        }
        /// <summary>
        /// This class only stores Token and hands it back; nothing here reads it.
        /// </summary>
        private String _Token;
        public String Token
        {
            get { return _Token; }
            set { _Token = value; }
        }
        public object GetDataInterface(CylaLia.BaseLayer.DI.SalesOpportunityCompetitorsSetupServiceDataInterfaces enumMSDI)
        {
            // The BaseLayer enum value is converted to the SAP enum of the same name, because the
            // COM method accepts only the SAP type.
            var sapEnum = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SalesOpportunityCompetitorsSetupServiceDataInterfaces>(enumMSDI);
            // The COM call returns a plain object, so the dynamic cast makes GetWrapper's overload
            // be chosen at runtime from the object's actual type.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((dynamic)salesopportunitycompetitorssetupservice.GetDataInterface(sapEnum), this);
        }
        public object GetDataInterfaceFromXMLFile(String bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((dynamic)salesopportunitycompetitorssetupservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(String bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((dynamic)salesopportunitycompetitorssetupservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public CylaLia.BaseLayer.DI.SalesOpportunityCompetitorSetupParams AddSalesOpportunityCompetitorSetup(CylaLia.BaseLayer.DI.SalesOpportunityCompetitorSetup pISalesOpportunityCompetitorSetup)
        {
            // The argument must be a SalesOpportunityCompetitorSetupSap: for null or any other
            // implementation, the as-cast yields null and reading OriginalSapObject throws
            // NullReferenceException.
            SAPbobsCOM.SalesOpportunityCompetitorSetup _pisalesopportunitycompetitorsetup = (pISalesOpportunityCompetitorSetup as SalesOpportunityCompetitorSetupSap).OriginalSapObject;
            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunityCompetitorSetupParams>(salesopportunitycompetitorssetupservice.AddSalesOpportunityCompetitorSetup(_pisalesopportunitycompetitorsetup), this);
            // The lambda captures the already unwrapped argument so the same COM add call can be
            // made again from the descriptor; it is not invoked here.
            this.disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = (() => salesopportunitycompetitorssetupservice.AddSalesOpportunityCompetitorSetup(_pisalesopportunitycompetitorsetup)), NameMethod = "AddSalesOpportunityCompetitorSetup" });
            // Execute is given the COM service and method name only after the COM call has
            // returned and the result has been registered.
            Execute(OriginalSapObject, "AddSalesOpportunityCompetitorSetup");
            return ret;
        }
        public void UpdateSalesOpportunityCompetitorSetup(CylaLia.BaseLayer.DI.SalesOpportunityCompetitorSetup pISalesOpportunityCompetitorSetup)
        {
            SAPbobsCOM.SalesOpportunityCompetitorSetup _pisalesopportunitycompetitorsetup = (pISalesOpportunityCompetitorSetup as SalesOpportunityCompetitorSetupSap).OriginalSapObject;
            // The argument is unwrapped by the same as-cast, so it must be a
            // SalesOpportunityCompetitorSetupSap. Nothing is returned, so nothing is registered.
            salesopportunitycompetitorssetupservice.UpdateSalesOpportunityCompetitorSetup(_pisalesopportunitycompetitorsetup);
            Execute(OriginalSapObject, "UpdateSalesOpportunityCompetitorSetup");
        }
        public void DeleteSalesOpportunityCompetitorSetup(CylaLia.BaseLayer.DI.SalesOpportunityCompetitorSetupParams pISalesOpportunityCompetitorSetupParams)
        {
            SAPbobsCOM.SalesOpportunityCompetitorSetupParams _pisalesopportunitycompetitorsetupparams = (pISalesOpportunityCompetitorSetupParams as SalesOpportunityCompetitorSetupParamsSap).OriginalSapObject;
            // The params argument must be a SalesOpportunityCompetitorSetupParamsSap, or the
            // unwrap above throws before the COM delete runs.
            salesopportunitycompetitorssetupservice.DeleteSalesOpportunityCompetitorSetup(_pisalesopportunitycompetitorsetupparams);
            Execute(OriginalSapObject, "DeleteSalesOpportunityCompetitorSetup");
        }
        public CylaLia.BaseLayer.DI.SalesOpportunityCompetitorSetup GetSalesOpportunityCompetitorSetup(CylaLia.BaseLayer.DI.SalesOpportunityCompetitorSetupParams pISalesOpportunityCompetitorSetupParams)
        {
            SAPbobsCOM.SalesOpportunityCompetitorSetupParams _pisalesopportunitycompetitorsetupparams = (pISalesOpportunityCompetitorSetupParams as SalesOpportunityCompetitorSetupParamsSap).OriginalSapObject;
            // The fetched COM record is wrapped so that callers see only the BaseLayer type.
            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunityCompetitorSetup>(salesopportunitycompetitorssetupservice.GetSalesOpportunityCompetitorSetup(_pisalesopportunitycompetitorsetupparams), this);
            this.disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = (() => salesopportunitycompetitorssetupservice.GetSalesOpportunityCompetitorSetup(_pisalesopportunitycompetitorsetupparams)), NameMethod = "GetSalesOpportunityCompetitorSetup" });
            Execute(OriginalSapObject, "GetSalesOpportunityCompetitorSetup");
            return ret;
        }
        public CylaLia.BaseLayer.DI.SalesOpportunityCompetitorSetupParamsCollection GetSalesOpportunityCompetitorSetupList()
        {
            // The whole list of setups is wrapped as one collection object and registered like the
            // single results.
            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunityCompetitorSetupParamsCollection>(salesopportunitycompetitorssetupservice.GetSalesOpportunityCompetitorSetupList(), this);
            this.disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = (() => salesopportunitycompetitorssetupservice.GetSalesOpportunityCompetitorSetupList()), NameMethod = "GetSalesOpportunityCompetitorSetupList" });
            Execute(OriginalSapObject, "GetSalesOpportunityCompetitorSetupList");
            return ret;
        }
        public override void DisposeImp()
        {
            // The COM object is released first, then the reference is cleared, so any later call
            // on this wrapper fails on a null field instead of reaching a released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return salesopportunitycompetitorssetupservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to the SAP interface until runtime, so an
            // object of the wrong type fails at this assignment.
            salesopportunitycompetitorssetupservice = (dynamic)newObject;
        }
    }
}
