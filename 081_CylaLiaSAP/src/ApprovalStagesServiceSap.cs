/*
 * Adapts an SAP Business One ApprovalStagesService COM object to the library's
 * ApprovalStagesService interface by holding the raw COM object and forwarding each call to it.
 * Arguments arrive as the library's wrapper types and are unwrapped to their OriginalSapObject
 * before the call. Results are wrapped again through Wrapper.GetWrapper, which is also passed this
 * service. Methods that return a stage or parameter object record a descriptor in the inherited
 * disposables list. AddApprovalStage through GetApprovalStageList each end by calling Execute with
 * the method's name, and DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

#pragma warning disable 1591

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalStagesService))]
    internal class ApprovalStagesServiceSap : BaseCom.BaseCOMBridge, ApprovalStagesService
    {
        /// <summary>
        /// The raw COM object that every call forwards to; it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.ApprovalStagesService approvalstagesservice;
        /// <summary>
        /// Stored and returned as is; nothing in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.ApprovalStagesService OriginalSapObject
        {
            get { return approvalstagesservice; }
            private set { approvalstagesservice = value; }
        }

        public ApprovalStagesServiceSap(SAPbobsCOM.ApprovalStagesService __approvalstagesservice)
        {
            approvalstagesservice = __approvalstagesservice;
        }
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public object GetDataInterface(ApprovalStagesServiceDataInterfaces enumMSDI)
        {
            // ConvertEnum maps the library enum to the SAP enum before the COM call, and the
            // returned data object is wrapped with this service passed along.
            return (Wrapper.Wrapper.GetWrapper(approvalstagesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ApprovalStagesServiceDataInterfaces>(enumMSDI)), this));
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return (Wrapper.Wrapper.GetWrapper(approvalstagesservice.GetDataInterfaceFromXMLFile(bstrFileName), this));
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return (Wrapper.Wrapper.GetWrapper(approvalstagesservice.GetDataInterfaceFromXMLString(bstrXMLString), this));
        }

        public ApprovalStageParams AddApprovalStage(ApprovalStage pApprovalStage)
        {
            // The as cast yields null for an argument that is not an ApprovalStageSap, and reading
            // OriginalSapObject then throws, so only this library's wrappers are accepted.
            var _papprovalstage = (pApprovalStage as ApprovalStageSap).OriginalSapObject;
            var obj = Wrapper.Wrapper.GetWrapper(approvalstagesservice.AddApprovalStage(_papprovalstage), this);
            // The descriptor pairs the wrapped result with a lambda that repeats the same COM call
            // with the same argument, under the method's name.
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = obj,
                GetOriginSAPValueMethod = () => approvalstagesservice.AddApprovalStage(_papprovalstage),
                NameMethod = "AddApprovalStage"
            });
            // Execute runs after the COM call has already completed, and it receives the raw
            // service and the method name.
            Execute(OriginalSapObject, "AddApprovalStage");
            return obj;
        }

        public ApprovalStage GetApprovalStage(ApprovalStageParams pIApprovalStageParams)
        {
            var _piapprovalstageparams = (pIApprovalStageParams as ApprovalStageParamsSap).OriginalSapObject;
            var obj = Wrapper.Wrapper.GetWrapper(approvalstagesservice.GetApprovalStage(_piapprovalstageparams), this);
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = obj,
                GetOriginSAPValueMethod = () => approvalstagesservice.GetApprovalStage(_piapprovalstageparams),
                NameMethod = "GetApprovalStage"
            });
            Execute(OriginalSapObject, "GetApprovalStage");
            return obj;
        }

        public void UpdateApprovalStage(ApprovalStage pIApprovalStage)
        {
            SAPbobsCOM.ApprovalStage p = (pIApprovalStage as ApprovalStageSap).OriginalSapObject;
            // Void calls register nothing in disposables, since there is no result to wrap.
            approvalstagesservice.UpdateApprovalStage(p);
            Execute(OriginalSapObject, "UpdateApprovalStage");
        }

        public void RemoveApprovalStage(ApprovalStageParams pIApprovalStageParams)
        {
            SAPbobsCOM.ApprovalStageParams p = (pIApprovalStageParams as ApprovalStageParamsSap).OriginalSapObject;
            approvalstagesservice.RemoveApprovalStage(p);
            Execute(OriginalSapObject, "RemoveApprovalStage");
        }

        public ApprovalStagesParams GetApprovalStageList()
        {
            var obj = Wrapper.Wrapper.GetWrapper(approvalstagesservice.GetApprovalStageList(), this);
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = obj,
                GetOriginSAPValueMethod = () => approvalstagesservice.GetApprovalStageList(),
                NameMethod = "GetApprovalStageList"
            });
            Execute(OriginalSapObject, "GetApprovalStageList");
            return obj;
        }

        public override void DisposeImp()
        {
            // Releases the COM object first, then clears the field so it no longer refers to a
            // released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            dynamic _approvalstagesservice = approvalstagesservice;
            return (_approvalstagesservice);
        }

        public override void SetOriginalSapObject(object newObject)
        {
            ApprovalStagesServiceSap _approvalstagesservice = this;
            // The dynamic cast checks the type at run time, so a newObject that is not an
            // SAPbobsCOM.ApprovalStagesService fails here.
            _approvalstagesservice.approvalstagesservice = (dynamic)newObject;
        }
    }
}
