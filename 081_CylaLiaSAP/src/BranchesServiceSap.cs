/*
 * Wraps a COM branches service behind the BranchesService interface so callers work only with
 * wrapper types. Each call unwraps wrapper arguments to their SAP objects, invokes the COM
 * service, and wraps any result through Wrapper.GetWrapper with this bridge passed along. Wrapped
 * results are recorded in the inherited disposables list before base.Execute receives the method
 * name. DisposeImp releases the held COM object, so no service method should be called after
 * disposal.
 */
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    using CylaLia.SAP.Wrapper;
    using System;
    using SL = CylaLia.SAP.Common.Memory;

    using PostSharp.Patterns.Diagnostics;

    [Wraps(WrapperType = typeof(SAPbobsCOM.BranchesService))]
    class BranchesServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, BranchesService
    {
        /// <summary>
        /// Shared by every method and by the override accessors below; null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.BranchesService branchesservice;
        private string _token;

        public SAPbobsCOM.BranchesService OriginalSapObject
        {
            get { return branchesservice; }
            private set { branchesservice = value; }
        }

        public BranchesServiceSap(SAPbobsCOM.BranchesService __branchesservice)
        {
            branchesservice = __branchesservice;
        }

        public object GetDataInterface(BranchesServiceDataInterfaces enumMSDI)
        {
            // The wrapper-side enum is converted to the SAP enum before the COM call, so both
            // enums must carry matching members.
            return Wrapper.Wrapper.GetWrapper(branchesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BranchesServiceDataInterfaces>(enumMSDI)), this);
        } 

        public object GetDataInterfaceFromXMLFile(System.String bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(branchesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(System.String bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(branchesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public BranchParams AddBranch(Branch pIBranch)
        {
            // The argument must be a BranchSap: any other implementation or null yields null from
            // the as-cast and a NullReferenceException here.
            SAPbobsCOM.Branch _pibranch = (pIBranch as BranchSap).OriginalSapObject;
            dynamic _result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BranchParams>(branchesservice.AddBranch(_pibranch), this);
            // The descriptor keeps a delegate that, if invoked, repeats the same COM call on the
            // captured SAP argument.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = _result, GetOriginSAPValueMethod = () => branchesservice.AddBranch(_pibranch), NameMethod = "AddBranch" });
            base.Execute(OriginalSapObject, "AddBranch");
            return _result;
        }

        public void UpdateBranch(Branch pIBranch)
        {
            SAPbobsCOM.Branch _pibranch = (pIBranch as BranchSap).OriginalSapObject;
            branchesservice.UpdateBranch(_pibranch);
            base.Execute(OriginalSapObject, "UpdateBranch");
        }

        public void DeleteBranch(BranchParams pIBranchParams)
        {
            // Same precondition as AddBranch: only a BranchParamsSap instance can be unwrapped.
            SAPbobsCOM.BranchParams _pibranchparams = (pIBranchParams as BranchParamsSap).OriginalSapObject;
            branchesservice.DeleteBranch(_pibranchparams);
            base.Execute(OriginalSapObject, "DeleteBranch");
        }

        public Branch GetBranch(BranchParams pIBranchParams)
        {
            SAPbobsCOM.BranchParams _pibranchparams = (pIBranchParams as BranchParamsSap).OriginalSapObject;
            dynamic _result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Branch>(branchesservice.GetBranch(_pibranchparams), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = _result, GetOriginSAPValueMethod = () => branchesservice.GetBranch(_pibranchparams), NameMethod = "GetBranch" });
            base.Execute(OriginalSapObject, "GetBranch");
            return _result;
        }

        public BranchesParams GetBranchList()
        {
            // Takes no arguments, so the stored delegate simply repeats GetBranchList on the
            // current service field.
            dynamic _result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BranchesParams>(branchesservice.GetBranchList(), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = _result, GetOriginSAPValueMethod = () => branchesservice.GetBranchList(), NameMethod = "GetBranchList" });
            base.Execute(OriginalSapObject, "GetBranchList");
            return _result;
        }       

        #region Dispose i Finalizers
        public override void DisposeImp()
        {
            // Clears the field through the private setter after release so GetOriginalSapObject
            // then returns null.
            SL.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion

        public override object GetOriginalSapObject()
        {
            return branchesservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Assigning a dynamic to the typed field converts at run time and throws if newObject
            // is not a BranchesService.
            branchesservice = (dynamic)newObject;
        }

        public string Token { get => _token; set => _token = value; }
    }
}
