/*
 * Wraps an SAP Business One COM service for service-call problem types behind the program's own
 * ServiceCallProblemTypesService interface. Each operation unwraps its wrapper arguments to their
 * SAP objects through OriginalSapObject and calls the held COM service. Any COM object that comes
 * back is wrapped by Wrapper.GetWrapper, with this instance passed as owner. The add, get and list
 * calls also record a DisposeDecriptor in the inherited disposables list. Add, update, delete, get
 * and list then pass the COM object and the method name to the inherited Execute. DisposeImp
 * releases the COM object and clears the field, so later calls on the instance hit a null
 * reference.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallProblemTypesService))]
    
    class ServiceCallProblemTypesServiceSap : BaseCOMBridge, ServiceCallProblemTypesService
    {
        private SAPbobsCOM.ServiceCallProblemTypesService servicecallproblemtypesservice;

        public SAPbobsCOM.ServiceCallProblemTypesService OriginalSapObject
        {
            get
            {
                return servicecallproblemtypesservice;
            }
            private set
            {
                servicecallproblemtypesservice = value;
            }
        }

        /// <summary>
        /// The COM object is stored without a null check, so a null argument only fails on the
        /// first call that uses it.
        /// </summary>
        public ServiceCallProblemTypesServiceSap(SAPbobsCOM.ServiceCallProblemTypesService __servicecallproblemtypesservice)
        {
            servicecallproblemtypesservice = __servicecallproblemtypesservice;
        }

        string token;
        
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
        
        public Object GetDataInterface(ServiceCallProblemTypesServiceDataInterfaces enumMSDI)
        {
            // The program's enum is mapped to SAP's enum type before the COM call, because the COM
            // method accepts only its own enum.
            SAPbobsCOM.ServiceCallProblemTypesServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum < SAPbobsCOM.ServiceCallProblemTypesServiceDataInterfaces >(enumMSDI);
            // The data-interface methods return an untyped wrapper. They register nothing in
            // disposables and do not call Execute.
            var returnValue = Wrapper.Wrapper.GetWrapper(servicecallproblemtypesservice.GetDataInterface(_enummsdi), this);

            return returnValue ;
        }
        
        public Object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            var returnValue = Wrapper.Wrapper.GetWrapper(servicecallproblemtypesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);

            return returnValue ;
        }
        
        public Object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            var returnValue = Wrapper.Wrapper.GetWrapper(servicecallproblemtypesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);

            return returnValue ;
        }
        
        public ServiceCallProblemTypeParams AddServiceCallProblemType(ServiceCallProblemType pIServiceCallProblemType)
        {
            // Because of the as cast, the argument must be a ServiceCallProblemTypeSap. A null or
            // any other implementation gives null here, and the member access throws
            // NullReferenceException before COM is reached.
            SAPbobsCOM.ServiceCallProblemType _piservicecallproblemtype = (pIServiceCallProblemType as ServiceCallProblemTypeSap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallProblemTypeParams>(servicecallproblemtypesservice.AddServiceCallProblemType(_piservicecallproblemtype), this);
            // The descriptor pairs the returned wrapper with a lambda that repeats the same COM
            // call with the same converted argument, plus the method name. When that lambda runs
            // is up to the base class.
            disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => { return servicecallproblemtypesservice.AddServiceCallProblemType(_piservicecallproblemtype); }, NameMethod = "AddServiceCallProblemType" });
            // Execute comes after the COM call and the registration, so an exception from COM
            // skips both.
            Execute(OriginalSapObject, "AddServiceCallProblemType");

            return returnValue;
        }
        
        public void UpdateServiceCallProblemType(ServiceCallProblemType pIServiceCallProblemType)
        {
            SAPbobsCOM.ServiceCallProblemType _piservicecallproblemtype = (pIServiceCallProblemType as ServiceCallProblemTypeSap).OriginalSapObject;
            // Update and delete return nothing, so nothing is added to disposables and only
            // Execute follows.
            servicecallproblemtypesservice.UpdateServiceCallProblemType(_piservicecallproblemtype);
            Execute(OriginalSapObject, "UpdateServiceCallProblemType");
        }
        
        public void DeleteServiceCallProblemType(ServiceCallProblemTypeParams pIServiceCallProblemTypeParams)
        {
            // The same as-cast rule applies: only a ServiceCallProblemTypeParamsSap can be
            // unwrapped.
            SAPbobsCOM.ServiceCallProblemTypeParams _piservicecallproblemtypeparams = (pIServiceCallProblemTypeParams as ServiceCallProblemTypeParamsSap).OriginalSapObject;
            servicecallproblemtypesservice.DeleteServiceCallProblemType(_piservicecallproblemtypeparams);
            Execute(OriginalSapObject, "DeleteServiceCallProblemType");
        }
        
        public ServiceCallProblemType GetServiceCallProblemType(ServiceCallProblemTypeParams pIServiceCallProblemTypeParams)
        {
            SAPbobsCOM.ServiceCallProblemTypeParams _piservicecallproblemtypeparams = (pIServiceCallProblemTypeParams as ServiceCallProblemTypeParamsSap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallProblemType>(servicecallproblemtypesservice.GetServiceCallProblemType(_piservicecallproblemtypeparams), this);
            disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => { return servicecallproblemtypesservice.GetServiceCallProblemType(_piservicecallproblemtypeparams); }, NameMethod = "GetServiceCallProblemType" });
            Execute(OriginalSapObject, "GetServiceCallProblemType");

            return returnValue;
        }

        public ServiceCallProblemTypeParamsCollection GetServiceCallProblemTypeList()
        {
            var returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallProblemTypeParamsCollection>(servicecallproblemtypesservice.GetServiceCallProblemTypeList(), this);
            // This lambda takes no arguments, and running it requests the whole list again from
            // the service.
            disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => { return servicecallproblemtypesservice.GetServiceCallProblemTypeList(); }, NameMethod = "GetServiceCallProblemTypeList" });
            Execute(OriginalSapObject, "GetServiceCallProblemTypeList");

            return returnValue;
        }
        
        public override void DisposeImp()
        {
            // The property setter writes the same field, so afterwards every method that uses the
            // service throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);OriginalSapObject = null;
        }
        
        public override Object GetOriginalSapObject()
        {
            // Returns the same field as the OriginalSapObject getter, typed as Object for the base
            // class.
            return servicecallproblemtypesservice;
        }
        
        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The dynamic value is converted at run time, so a value of the wrong type fails at
            // this assignment instead of at compile time.
            servicecallproblemtypesservice = newObject;
        }
    }
}
