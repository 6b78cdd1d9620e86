/*
 * Adapts a SAPbobsCOM solution-status service object to the
 * BaseLayer.DI.ServiceCallSolutionStatusService interface. Each method takes the SAP objects out
 * of its BaseLayer arguments by casting them to their Sap wrapper classes and passes them to the
 * held service object. Any result is wrapped with Wrapper.GetWrapper, with this instance as
 * parent. Methods that return an object also record a descriptor in the inherited disposables
 * list: the wrapper, a lambda that repeats the SAP call and the method name. Every call then ends
 * with Execute. DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// Ties this bridge class to the SAPbobsCOM service type it holds.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallSolutionStatusService))]
    class ServiceCallSolutionStatusServiceSap : BaseCom.BaseCOMBridge, BaseLayer.DI.ServiceCallSolutionStatusService
    {
        private SAPbobsCOM.ServiceCallSolutionStatusService servicecallsolutionstatusservice;
        /// <summary>
        /// The setter is private, so only the constructor and DisposeImp assign through it.
        /// SetOriginalSapObject writes the backing field directly.
        /// </summary>
        public SAPbobsCOM.ServiceCallSolutionStatusService OriginalSapObject
        {
            get { return servicecallsolutionstatusservice; }
            private set { servicecallsolutionstatusservice = value; }
        }
        public ServiceCallSolutionStatusServiceSap(SAPbobsCOM.ServiceCallSolutionStatusService __servicecallsolutionstatusservice)
        {
            OriginalSapObject = __servicecallsolutionstatusservice;
        }

        private string token;
        /// <summary>
        /// Only stored here; no method in this class reads it.
        /// </summary>
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Converts the BaseLayer enum to the SAP enum before the call. The result is wrapped
        /// without a type argument, so callers get a plain object.
        /// </summary>
        public object GetDataInterface(BaseLayer.DI.ServiceCallSolutionStatusServiceDataInterfaces enumMSDI)
        {
            return Wrapper.Wrapper.GetWrapper(this.servicecallsolutionstatusservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ServiceCallSolutionStatusServiceDataInterfaces>(enumMSDI)), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(this.servicecallsolutionstatusservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(this.servicecallsolutionstatusservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public BaseLayer.DI.ServiceCallSolutionStatusParams AddServiceCallSolutionStatus(BaseLayer.DI.ServiceCallSolutionStatus pIServiceCallSolutionStatus)
        {
            // The argument must be a ServiceCallSolutionStatusSap. For any other type or for null,
            // the `as` cast yields null and reading OriginalSapObject throws
            // NullReferenceException before SAP is reached.
            SAPbobsCOM.ServiceCallSolutionStatus _piservicecallsolutionstatus = (pIServiceCallSolutionStatus as ServiceCallSolutionStatusSap).OriginalSapObject;
            dynamic returnObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallSolutionStatusParams>(this.servicecallsolutionstatusservice.AddServiceCallSolutionStatus(_piservicecallsolutionstatus), this);
            // The lambda captures the unwrapped SAP argument, so invoking it calls
            // AddServiceCallSolutionStatus again with that same object. It does not reuse the
            // params already returned.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = returnObject, GetOriginSAPValueMethod = () => { return this.servicecallsolutionstatusservice.AddServiceCallSolutionStatus(_piservicecallsolutionstatus);}, NameMethod = "AddServiceCallSolutionStatus" });
            Execute(OriginalSapObject, "AddServiceCallSolutionStatus");
            return returnObject;
        }

        /// <summary>
        /// This method returns nothing, so unlike Add, Get and GetServiceCallSolutionStatusList, no
        /// descriptor is added to disposables.
        /// </summary>
        public void UpdateServiceCallSolutionStatus(BaseLayer.DI.ServiceCallSolutionStatus pIServiceCallSolutionStatus)
        {
            SAPbobsCOM.ServiceCallSolutionStatus _piservicecallsolutionstatus = (pIServiceCallSolutionStatus as ServiceCallSolutionStatusSap).OriginalSapObject;
            this.servicecallsolutionstatusservice.UpdateServiceCallSolutionStatus(_piservicecallsolutionstatus);
            Execute(OriginalSapObject, "UpdateServiceCallSolutionStatus");
        }

        public void DeleteServiceCallSolutionStatus(BaseLayer.DI.ServiceCallSolutionStatusParams pIServiceCallSolutionStatusParams)
        {
            // Same cast rule as Add: a params object that isn't a
            // ServiceCallSolutionStatusParamsSap throws before the delete reaches SAP.
            SAPbobsCOM.ServiceCallSolutionStatusParams _piservicecallsolutionstatusparams = (pIServiceCallSolutionStatusParams as ServiceCallSolutionStatusParamsSap).OriginalSapObject;
            this.servicecallsolutionstatusservice.DeleteServiceCallSolutionStatus(_piservicecallsolutionstatusparams);
            Execute(OriginalSapObject, "DeleteServiceCallSolutionStatus");
        }

        public BaseLayer.DI.ServiceCallSolutionStatus GetServiceCallSolutionStatus(BaseLayer.DI.ServiceCallSolutionStatusParams pIServiceCallSolutionStatusParams)
        {
            SAPbobsCOM.ServiceCallSolutionStatusParams _piservicecallsolutionstatusparams = (pIServiceCallSolutionStatusParams as ServiceCallSolutionStatusParamsSap).OriginalSapObject;
            dynamic returnObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallSolutionStatus>(this.servicecallsolutionstatusservice.GetServiceCallSolutionStatus(_piservicecallsolutionstatusparams), this);
            // The stored lambda fetches a fresh status from SAP with the same params object.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = returnObject, GetOriginSAPValueMethod = () => { return this.servicecallsolutionstatusservice.GetServiceCallSolutionStatus(_piservicecallsolutionstatusparams);}, NameMethod = "GetServiceCallSolutionStatus" });
            Execute(OriginalSapObject, "GetServiceCallSolutionStatus");
            return returnObject;
        }

        public BaseLayer.DI.ServiceCallSolutionStatusParamsCollection GetServiceCallSolutionStatusList()
        {
            // Takes no input, so the stored lambda simply reads the whole list again from the
            // service.
            dynamic returnObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallSolutionStatusParamsCollection>(this.servicecallsolutionstatusservice.GetServiceCallSolutionStatusList(), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = returnObject, GetOriginSAPValueMethod = () => { return this.servicecallsolutionstatusservice.GetServiceCallSolutionStatusList();}, NameMethod = "GetServiceCallSolutionStatusList" });
            Execute(OriginalSapObject, "GetServiceCallSolutionStatusList");
            return returnObject;
        }

        public override void DisposeImp()
        {
            // Releases the COM object first, then nulls the field. Any later call on this instance
            // would dereference null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.servicecallsolutionstatusservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The value goes through dynamic, so an object that isn't a
            // ServiceCallSolutionStatusService fails only at runtime, when it is converted for the
            // assignment.
            this.servicecallsolutionstatusservice = (dynamic)newObject;
        }
    }
}
