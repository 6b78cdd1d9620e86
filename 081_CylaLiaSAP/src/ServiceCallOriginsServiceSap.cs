/*
 * Wraps a SAP Business One service-call-origins COM service behind the program's
 * ServiceCallOriginsService interface. Each method unwraps any argument wrapper to its SAP object,
 * forwards the call to the held COM object, and then calls the inherited Execute with the method's
 * name. When SAP returns an object, Wrapper.GetWrapper wraps it with this as parent. Add and Get
 * results are also recorded in disposables, along with a lambda that repeats the same SAP call.
 * After DisposeImp releases the COM object the field is null, so any later forwarding call throws.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallOriginsService))]
    internal class ServiceCallOriginsServiceSap : BaseCom.BaseCOMBridge, ServiceCallOriginsService
    {
        /// <summary>
        /// The one COM object that every method forwards to; the constructor, SetOriginalSapObject
        /// and DisposeImp write it.
        /// </summary>
        private SAPbobsCOM.ServiceCallOriginsService servicecalloriginsservice;
        public SAPbobsCOM.ServiceCallOriginsService OriginalSapObject
        {
            // Excluded from PostSharp logging, so reads of the wrapped object are not logged.
            [Log(AttributeExclude = true)]
            get { return servicecalloriginsservice; }
            private set { servicecalloriginsservice = value; }
        }
        public ServiceCallOriginsServiceSap(SAPbobsCOM.ServiceCallOriginsService __servicecalloriginsservice)
        {
            servicecalloriginsservice = __servicecalloriginsservice;
        }
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public object GetDataInterface(ServiceCallOriginsServiceDataInterfaces enumMSDI)
        {
            // ConvertEnum maps this program's enum onto SAP's enum before the call; the returned
            // data interface is wrapped but, unlike the Add and Get results, is not recorded in
            // disposables.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(servicecalloriginsservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ServiceCallOriginsServiceDataInterfaces>(enumMSDI)), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(servicecalloriginsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(servicecalloriginsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public ServiceCallOriginParams AddServiceCallOrigin(ServiceCallOrigin pIServiceCallOrigin)
        {
            // The argument must be a ServiceCallOriginSap: for any other implementation the
            // as-cast yields null and reading OriginalSapObject throws NullReferenceException
            // before SAP is called.
            var _piservicecallorigin = (pIServiceCallOrigin as ServiceCallOriginSap).OriginalSapObject;
            // Held as dynamic, the wrapper converts to ServiceCallOriginParams only at the return,
            // where a wrapper of another type throws at runtime.
            dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(servicecalloriginsservice.AddServiceCallOrigin(_piservicecallorigin), this);
            // The lambda captures the unwrapped origin, so each invocation of
            // GetOriginSAPValueMethod sends another AddServiceCallOrigin to SAP.
            disposables.Add(new SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return servicecalloriginsservice.AddServiceCallOrigin(_piservicecallorigin); },
                NameMethod = "AddServiceCallOrigin"
            });
            // Reached only if the SAP call succeeded; if SAP throws, no descriptor is added and
            // Execute does not run.
            Execute(OriginalSapObject, "AddServiceCallOrigin");
            return result;
        }
        public void UpdateServiceCallOrigin(ServiceCallOrigin pIServiceCallOrigin)
        {
            var p = (pIServiceCallOrigin as ServiceCallOriginSap).OriginalSapObject;
            // SAP returns nothing here, so nothing is wrapped or recorded in disposables; only
            // Execute follows.
            servicecalloriginsservice.UpdateServiceCallOrigin(p);
            Execute(OriginalSapObject, "UpdateServiceCallOrigin");
        }
        public void DeleteServiceCallOrigin(ServiceCallOriginParams pIServiceCallOriginParams)
        {
            var p = (pIServiceCallOriginParams as ServiceCallOriginParamsSap).OriginalSapObject;
            servicecalloriginsservice.DeleteServiceCallOrigin(p);
            Execute(OriginalSapObject, "DeleteServiceCallOrigin");
        }
        public ServiceCallOrigin GetServiceCallOrigin(ServiceCallOriginParams pIServiceCallOriginParams)
        {
            var _piservicecalloriginparams = (pIServiceCallOriginParams as ServiceCallOriginParamsSap).OriginalSapObject;
            dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(servicecalloriginsservice.GetServiceCallOrigin(_piservicecalloriginparams), this);
            disposables.Add(new SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return servicecalloriginsservice.GetServiceCallOrigin(_piservicecalloriginparams); },
                NameMethod = "GetServiceCallOrigin"
            });
            Execute(OriginalSapObject, "GetServiceCallOrigin");
            return result;
        }
        public ServiceCallOriginParamsCollection GetServiceCallOriginList()
        {
            dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(servicecalloriginsservice.GetServiceCallOriginList(), this);
            disposables.Add(new SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return servicecalloriginsservice.GetServiceCallOriginList(); },
                NameMethod = "GetServiceCallOriginList"
            });
            Execute(OriginalSapObject, "GetServiceCallOriginList");
            return result;
        }
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return servicecalloriginsservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // Throws InvalidCastException, leaving the field unchanged, for any object that is not
            // a SAPbobsCOM.ServiceCallOriginsService.
            servicecalloriginsservice = (SAPbobsCOM.ServiceCallOriginsService)newObject;
        }
    }
}
