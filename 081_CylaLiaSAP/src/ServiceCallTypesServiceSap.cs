/*
 * Wraps a SAPbobsCOM ServiceCallTypesService COM object behind the
 * CylaLia.BaseLayer.DI.ServiceCallTypesService interface. The add, update, delete and get methods
 * turn incoming wrapper arguments back into their SAP objects through OriginalSapObject, forward
 * the call to the COM service, and then call Execute with the raw service and the method name.
 * Methods that return a SAP object wrap it with Wrapper.GetWrapper, using this instance as the
 * parent. They also record a DisposeDecriptor in the inherited disposables list, which holds the
 * wrapper, the method name and a lambda that repeats the same SAP call. DisposeImp releases the
 * held COM object.
 */
using System;

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallTypesService))]
    class ServiceCallTypesServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallTypesService
    {
        SAPbobsCOM.ServiceCallTypesService servicecalltypesservice;
        /// <summary>
        /// Backing field for Token; nothing else in this class reads it.
        /// </summary>
        string rce;
        /// <summary>
        /// Hides the base member with new; the private setter lets DisposeImp clear the reference
        /// after release.
        /// </summary>
        public new SAPbobsCOM.ServiceCallTypesService OriginalSapObject { get { return servicecalltypesservice; } private set { servicecalltypesservice = value; } }

        public ServiceCallTypesServiceSap(SAPbobsCOM.ServiceCallTypesService __servicecalltypesservice)
        {
            servicecalltypesservice = __servicecalltypesservice;
        }

        public string Token
        {
            get
            {
                return rce;
            }

            set
            {
                rce = value;
            }
        }

        public object GetDataInterface(CylaLia.BaseLayer.DI.ServiceCallTypesServiceDataInterfaces enumMSDI)
        {
            // Converts the DI enum to the SAPbobsCOM enum before the call; unlike the
            // service-call-type methods, the three data-interface methods neither record a
            // disposable nor call Execute.
            return Wrapper.Wrapper.GetWrapper(servicecalltypesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ServiceCallTypesServiceDataInterfaces>(enumMSDI)), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(servicecalltypesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(servicecalltypesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public CylaLia.BaseLayer.DI.ServiceCallTypeParams AddServiceCallType(CylaLia.BaseLayer.DI.ServiceCallType pIServiceCallType)
        {
            // The argument must be a ServiceCallTypeSap: any other implementation makes the
            // as-cast yield null, and reading OriginalSapObject then throws
            // NullReferenceException.
            var _piservicecalltype = ((CylaLia.BaseLayer.DI.ServiceCallType)pIServiceCallType as ServiceCallTypeSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallTypeParams>(servicecalltypesservice.AddServiceCallType(_piservicecalltype), this);
            // The lambda captures the unwrapped argument, so invoking it runs AddServiceCallType
            // on the SAP service again with the same object.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => servicecalltypesservice.AddServiceCallType(_piservicecalltype),
                NameMethod = nameof(AddServiceCallType)
            });
            // Execute runs only after the SAP call has returned and the result has been wrapped
            // and registered.
            Execute(OriginalSapObject, "AddServiceCallType");
            return result;
        }

        public void UpdateServiceCallType(CylaLia.BaseLayer.DI.ServiceCallType pIServiceCallType)
        {
            var _piservicecalltype = ((CylaLia.BaseLayer.DI.ServiceCallType)pIServiceCallType as ServiceCallTypeSap).OriginalSapObject;
            // Returns nothing, so unlike Add and Get no disposable descriptor is recorded.
            servicecalltypesservice.UpdateServiceCallType(_piservicecalltype);
            Execute(OriginalSapObject, "UpdateServiceCallType");
        }

        public void DeleteServiceCallType(CylaLia.BaseLayer.DI.ServiceCallTypeParams pIServiceCallTypeParams)
        {
            // Same precondition as for ServiceCallType arguments: the params must be a
            // ServiceCallTypeParamsSap.
            var _piservicecalltypeparams = ((CylaLia.BaseLayer.DI.ServiceCallTypeParams)pIServiceCallTypeParams as ServiceCallTypeParamsSap).OriginalSapObject;
            servicecalltypesservice.DeleteServiceCallType(_piservicecalltypeparams);
            Execute(OriginalSapObject, "DeleteServiceCallType");
        }

        public CylaLia.BaseLayer.DI.ServiceCallType GetServiceCallType(CylaLia.BaseLayer.DI.ServiceCallTypeParams pIServiceCallTypeParams)
        {
            var _piservicecalltypeparams = ((CylaLia.BaseLayer.DI.ServiceCallTypeParams)pIServiceCallTypeParams as ServiceCallTypeParamsSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallType>(servicecalltypesservice.GetServiceCallType(_piservicecalltypeparams), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => servicecalltypesservice.GetServiceCallType(_piservicecalltypeparams),
                NameMethod = nameof(GetServiceCallType)
            });
            Execute(OriginalSapObject, "GetServiceCallType");
            return result;
        }

        public CylaLia.BaseLayer.DI.ServiceCallTypeParamsCollection GetServiceCallTypeList()
        {
            // The call takes no arguments, so the recorded lambda captures only the service field.
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallTypeParamsCollection>(servicecalltypesservice.GetServiceCallTypeList(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => servicecalltypesservice.GetServiceCallTypeList(),
                NameMethod = nameof(GetServiceCallTypeList)
            });
            Execute(OriginalSapObject, "GetServiceCallTypeList");
            return result;
        }

        public override void DisposeImp()
        {
            // The release has to come before the reference is cleared; in the reverse order the
            // COM object would be dropped without being released.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return servicecalltypesservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The object passes through dynamic, so conversion to the COM interface happens at
            // runtime; null stays null.
            servicecalltypesservice = newObject as dynamic;
        }
    }
}
