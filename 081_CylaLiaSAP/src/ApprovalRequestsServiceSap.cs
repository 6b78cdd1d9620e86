/*
 * Wraps a COM approval-requests service behind the base-layer interface, forwarding each call to
 * the wrapped object and wrapping any COM result with Wrapper.GetWrapper, passing this instance as
 * the owner. The three list getters and GetApprovalRequest also add a DisposeDecriptor to the
 * inherited disposables list. Each descriptor holds the returned wrapper, a lambda that repeats
 * the same COM call, and the method name. Every method except the data-interface getters then
 * calls Execute with the wrapped object and the method name. DisposeImp releases the COM object,
 * and Get/SetOriginalSapObject let the base class read or swap it.
 */
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalRequestsService))]
    class ApprovalRequestsServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ApprovalRequestsService, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Holds the wrapped COM service; DisposeImp sets it to null, so any call made after
        /// disposal fails on this reference.
        /// </summary>
        private SAPbobsCOM.ApprovalRequestsService approvalrequestsservice;
        System.String token;
        public SAPbobsCOM.ApprovalRequestsService OriginalSapObject

        {
            
            get
            {
                return approvalrequestsservice;
            }
            
            // The setter is private, so only the constructor and DisposeImp go through it;
            // SetOriginalSapObject writes the field directly.
            private set
            {
                
                approvalrequestsservice = value;
            }
            
        }
        public ApprovalRequestsServiceSap(SAPbobsCOM.ApprovalRequestsService __approvalrequestsservice) :
            base()
        {
            OriginalSapObject = __approvalrequestsservice;
        }
        public System.String Token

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
        public object GetDataInterface(CylaLia.BaseLayer.DI.ApprovalRequestsServiceDataInterfaces enumMSDI)
        {
            // The base-layer enum is converted to the COM enum, so each base value must have a
            // counterpart there.
            SAPbobsCOM.ApprovalRequestsServiceDataInterfaces sapDataInterface = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ApprovalRequestsServiceDataInterfaces>(enumMSDI);
            // Data interfaces are wrapped but not added to disposables, and no Execute call
            // follows.
            object dataInterface = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(approvalrequestsservice.GetDataInterface(sapDataInterface)
                , this);
            return dataInterface;
        }
        public object GetDataInterfaceFromXMLFile(System.String bstrFileName)
        {
            object dataInterface = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(approvalrequestsservice.GetDataInterfaceFromXMLFile(bstrFileName)
                , this);
            return dataInterface;
        }
        public object GetDataInterfaceFromXMLString(System.String bstrXMLString)
        {
            object dataInterface = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(approvalrequestsservice.GetDataInterfaceFromXMLString(bstrXMLString)
                , this);
            return dataInterface;
        }
        public void UpdateRequest(CylaLia.BaseLayer.DI.ApprovalRequest pIApprovalRequest)
        {
            // With 'as', a null argument or one that is not an ApprovalRequestSap yields null, so
            // reading OriginalSapObject throws NullReferenceException before the COM service is
            // called.
            SAPbobsCOM.ApprovalRequest _piapprovalrequest = (((pIApprovalRequest)) as ApprovalRequestSap).OriginalSapObject;
            approvalrequestsservice.UpdateRequest(_piapprovalrequest);
            // Execute runs only after the COM update returns; if UpdateRequest throws, it is
            // skipped.
            Execute(OriginalSapObject, "UpdateRequest");
        }
        public CylaLia.BaseLayer.DI.ApprovalRequest GetApprovalRequest(CylaLia.BaseLayer.DI.ApprovalRequestParams pIApprovalRequestParams)
        {
            SAPbobsCOM.ApprovalRequestParams _piapprovalrequestparams = (((pIApprovalRequestParams)) as ApprovalRequestParamsSap).OriginalSapObject;
            dynamic __ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalRequest>(approvalrequestsservice.GetApprovalRequest(_piapprovalrequestparams)
                , this);
            // The lambda captures the unwrapped params, so the descriptor can fetch a fresh COM
            // object for the same request later.
            disposables.Add(new DisposeDecriptor() { BaseObject = __ret, GetOriginSAPValueMethod = () =>
            {
                return approvalrequestsservice.GetApprovalRequest(_piapprovalrequestparams);
            }
            , NameMethod = "GetApprovalRequest" });
            // Execute runs after the descriptor is registered, so the result is tracked even if
            // Execute throws.
            Execute(OriginalSapObject, "GetApprovalRequest");
            return __ret;
        }
        public CylaLia.BaseLayer.DI.ApprovalRequestsParams GetApprovalRequestList()
        {
            // Same pattern as GetApprovalRequest, but with no arguments, so the stored lambda
            // simply repeats the list call.
            dynamic __ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalRequestsParams>(approvalrequestsservice.GetApprovalRequestList()
                , this);
            disposables.Add(new DisposeDecriptor() { BaseObject = __ret, GetOriginSAPValueMethod = () =>
            {
                return approvalrequestsservice.GetApprovalRequestList();
            }
            , NameMethod = "GetApprovalRequestList" });
            Execute(OriginalSapObject, "GetApprovalRequestList");
            return __ret;
        }
        public CylaLia.BaseLayer.DI.ApprovalRequestsParams GetOpenApprovalRequestList()
        {
            dynamic __ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalRequestsParams>(approvalrequestsservice.GetOpenApprovalRequestList()
                , this);
            disposables.Add(new DisposeDecriptor() { BaseObject = __ret, GetOriginSAPValueMethod = () =>
            {
                return approvalrequestsservice.GetOpenApprovalRequestList();
            }
            , NameMethod = "GetOpenApprovalRequestList" });
            Execute(OriginalSapObject, "GetOpenApprovalRequestList");
            return __ret;
        }
        public CylaLia.BaseLayer.DI.ApprovalRequestsParams GetAllApprovalRequestsList()
        {
            dynamic __ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalRequestsParams>(approvalrequestsservice.GetAllApprovalRequestsList()
                , this);
            disposables.Add(new DisposeDecriptor() { BaseObject = __ret, GetOriginSAPValueMethod = () =>
            {
                return approvalrequestsservice.GetAllApprovalRequestsList();
            }
            , NameMethod = "GetAllApprovalRequestsList" });
            Execute(OriginalSapObject, "GetAllApprovalRequestsList");
            return __ret;
        }
        public override void DisposeImp()
        {
            // The COM object is released first and the reference cleared after, so this wrapper
            // cannot hand out a released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); 
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return approvalrequestsservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime; an object that is not the service type fails
            // here with a runtime binder exception.
            approvalrequestsservice = (dynamic)newObject;
        }
    }
}
