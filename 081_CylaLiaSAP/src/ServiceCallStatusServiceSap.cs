/*
 * Adapts one SAPbobsCOM service-call-status COM object to the CylaLia DI ServiceCallStatusService
 * interface by forwarding each call to that object. DI arguments are cast back to their Sap
 * wrapper classes to reach the COM objects inside them. COM results are wrapped through GetWrapper
 * with this class as parent. Calls that return objects also register a DisposeDecriptor in the
 * inherited disposables list before calling Execute with the method name. DisposeImp releases the
 * COM object and clears the shared field.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallStatusService))]
    class ServiceCallStatusServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallStatusService, IDisposable
    {
        /// <summary>
        /// The single COM object used by every forwarding method; SetOriginalSapObject can replace
        /// it, and it is null after DisposeImp.
        /// </summary>
        SAPbobsCOM.ServiceCallStatusService servicecallstatusservice;
        public SAPbobsCOM.ServiceCallStatusService OriginalSapObject
        {
            get
            {
                return servicecallstatusservice;
            }
            private set
            {
                servicecallstatusservice = value;
            }
        }

        public ServiceCallStatusServiceSap(SAPbobsCOM.ServiceCallStatusService __servicecallstatusservice)
        {
            servicecallstatusservice = __servicecallstatusservice;

        }


        #region ServiceCallStatusService Members
        /// <summary>
        /// Only stored and returned here; no method in this class reads it.
        /// </summary>
        String token;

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

        public object GetDataInterface(ServiceCallStatusServiceDataInterfaces enumMSDI)
        {
            // The DI enum is boxed because ConvertEnum takes object, then mapped to the SAPbobsCOM
            // enum before the COM call.
            SAPbobsCOM.ServiceCallStatusServiceDataInterfaces sapEnum = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ServiceCallStatusServiceDataInterfaces>((object)enumMSDI);
            return Wrapper.Wrapper.GetWrapper(servicecallstatusservice.GetDataInterface(sapEnum), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(servicecallstatusservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(servicecallstatusservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public ServiceCallStatusParams AddServiceCallStatus(ServiceCallStatus pIServiceCallStatus)
        {
            CylaLia.BaseLayer.DI.ServiceCallStatusParams __valueToReturn = null;
            // The argument must be a ServiceCallStatusSap: for null or any other implementation
            // the as-cast yields null and reading OriginalSapObject throws NullReferenceException.
            SAPbobsCOM.ServiceCallStatus _piservicecallstatus = (SAPbobsCOM.ServiceCallStatus)((pIServiceCallStatus) as ServiceCallStatusSap).OriginalSapObject;
            // The COM add happens here, once, and its result is wrapped with this bridge as
            // parent.
            object oWrapperItem = (servicecallstatusservice.AddServiceCallStatus(_piservicecallstatus)).GetWrapper(this);

            // The descriptor keeps the wrapper and a lambda that reissues AddServiceCallStatus
            // when invoked, rather than returning the result already obtained.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = oWrapperItem,
                GetOriginSAPValueMethod = () => servicecallstatusservice.AddServiceCallStatus(_piservicecallstatus),
                NameMethod = "AddServiceCallStatus"
            });

            // Runs only after the COM call has returned, so a COM exception above skips it and
            // leaves the descriptor already registered.
            Execute(OriginalSapObject, "AddServiceCallStatus");
            // Assumes the wrapper built for the COM result implements the DI
            // ServiceCallStatusParams; otherwise this cast throws InvalidCastException.
            __valueToReturn = (CylaLia.BaseLayer.DI.ServiceCallStatusParams)oWrapperItem;

            return __valueToReturn;
        }

        public void UpdateServiceCallStatus(ServiceCallStatus pIServiceCallStatus)
        {
            // Same cast rule as in AddServiceCallStatus: only a ServiceCallStatusSap argument
            // works.
            SAPbobsCOM.ServiceCallStatus _piservicecallstatus = (SAPbobsCOM.ServiceCallStatus)((pIServiceCallStatus) as ServiceCallStatusSap).OriginalSapObject;

            // The COM update returns nothing, so no wrapper or descriptor is created.
            servicecallstatusservice.UpdateServiceCallStatus(_piservicecallstatus);

            Execute(OriginalSapObject, "UpdateServiceCallStatus");
        }

        public void DeleteServiceCallStatus(ServiceCallStatusParams pIServiceCallStatusParams)
        {
            SAPbobsCOM.ServiceCallStatusParams _piservicecallstatusparams = (SAPbobsCOM.ServiceCallStatusParams)((pIServiceCallStatusParams) as ServiceCallStatusParamsSap).OriginalSapObject;

            // Deletion is keyed by the params object, unwrapped from ServiceCallStatusParamsSap.
            servicecallstatusservice.DeleteServiceCallStatus(_piservicecallstatusparams);

            Execute(OriginalSapObject, "DeleteServiceCallStatus");
        }

        public ServiceCallStatus GetServiceCallStatus(ServiceCallStatusParams pIServiceCallStatusParams)
        {
            CylaLia.BaseLayer.DI.ServiceCallStatus __valueToReturn = null;
            SAPbobsCOM.ServiceCallStatusParams _piservicecallstatusparams = (SAPbobsCOM.ServiceCallStatusParams)((pIServiceCallStatusParams) as ServiceCallStatusParamsSap).OriginalSapObject;
            // The fetched COM status is wrapped and then tracked in the same way as the add
            // result.
            object oWrapperItem = (servicecallstatusservice.GetServiceCallStatus(_piservicecallstatusparams)).GetWrapper(this);

            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = oWrapperItem,
                GetOriginSAPValueMethod = () => servicecallstatusservice.GetServiceCallStatus(_piservicecallstatusparams),
                NameMethod = "GetServiceCallStatus"
            });

            Execute(OriginalSapObject, "GetServiceCallStatus");
            __valueToReturn = (CylaLia.BaseLayer.DI.ServiceCallStatus)oWrapperItem;

            return __valueToReturn;
        }

        public ServiceCallStatusParamsCollection GetServiceCallStatusList()
        {
            CylaLia.BaseLayer.DI.ServiceCallStatusParamsCollection __valueToReturn = null;

            // Takes no input; the whole list comes back from the COM service as one collection
            // object.
            object oWrapperItem = (servicecallstatusservice.GetServiceCallStatusList()).GetWrapper(this);

            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = oWrapperItem,
                GetOriginSAPValueMethod = () => servicecallstatusservice.GetServiceCallStatusList(),
                NameMethod = "GetServiceCallStatusList"
            });
            Execute(OriginalSapObject, "GetServiceCallStatusList");
            __valueToReturn = (ServiceCallStatusParamsCollection)oWrapperItem;

            return __valueToReturn;
        }

        #endregion

        /// <summary>
        /// Releases the COM object and nulls the field through the private setter, so any later
        /// forwarding call throws NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return servicecallstatusservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that cannot convert
            // to the COM service type throws at this assignment.
            this.servicecallstatusservice = (dynamic)newObject;
        }


    }
}
