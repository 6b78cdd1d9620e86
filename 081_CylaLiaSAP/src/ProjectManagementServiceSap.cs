/*
 * Adapts the SAP Business One DI API project management service to the
 * CylaLia.BaseLayer.DI.ProjectManagementService interface. Each method unwraps the CylaLia
 * argument to its underlying SAP object and forwards the call to the single wrapped service held
 * in one field. Methods that return a value wrap the SAP result with this service as parent and
 * then register a dispose descriptor. Every project and subproject call then passes the service
 * and the method name to the base Execute. Disposal releases the COM object, and the base class
 * can read or replace it through the override hooks.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    /// <summary>
    /// Wraps links this adapter to the SAP type it stands for, and PostSharp's Log aspect adds
    /// diagnostic logging around the members.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ProjectManagementService))]
    [Log]
    internal class ProjectManagementServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ProjectManagementService
    {
        /// <summary>
        /// This is the only link to the SAP service and every forwarding method reads it. It is
        /// null after DisposeImp, and SetOriginalSapObject can swap it.
        /// </summary>
        private SAPbobsCOM.ProjectManagementService projectmanagementservice;
        public SAPbobsCOM.ProjectManagementService OriginalSapObject { get => projectmanagementservice; private set => projectmanagementservice = value; }
        /// <summary>
        /// The SAP service is stored as given, with no null check, so a null argument fails only on
        /// the first forwarded call.
        /// </summary>
        public ProjectManagementServiceSap(SAPbobsCOM.ProjectManagementService __projectmanagementservice)
        {
            projectmanagementservice = __projectmanagementservice;
        }
        private string token;
        /// <summary>
        /// Token is only stored here and nothing in this class reads it.
        /// </summary>
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// The CylaLia enum is converted by ConvertEnum into SAP's enum before the call. The raw
        /// result is wrapped with this service as parent, but unlike GetProject it gets no dispose
        /// descriptor.
        /// </summary>
        public object GetDataInterface(CylaLia.BaseLayer.DI.ProjectManagementServiceDataInterfaces enumMSDI)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(projectmanagementservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ProjectManagementServiceDataInterfaces>(enumMSDI)), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(projectmanagementservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(projectmanagementservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public CylaLia.BaseLayer.DI.PM_ProjectDocumentData GetProject(CylaLia.BaseLayer.DI.PM_ProjectDocumentParams pIPM_ProjectDocumentParams)
        {
            // The argument must be a PM_ProjectDocumentParamsSap. With any other implementation
            // the as-cast yields null, and reading OriginalSapObject throws
            // NullReferenceException.
            var _pipm_projectdocumentparams = ((pIPM_ProjectDocumentParams as PM_ProjectDocumentParamsSap).OriginalSapObject);
            var retValue = projectmanagementservice.GetProject(_pipm_projectdocumentparams).GetWrapper<SAPbobsCOM.PM_ProjectDocumentData>(this);
            // The descriptor pairs the returned wrapper with a lambda that captures the unwrapped
            // argument and repeats the same SAP call when invoked. NameMethod records which call
            // produced the value.
            disposables.Add(new DisposeDecriptor() { BaseObject = retValue, GetOriginSAPValueMethod = () => projectmanagementservice.GetProject(_pipm_projectdocumentparams), NameMethod = "GetProject" });
            // Execute runs only after the SAP call has returned. If GetProject throws, neither the
            // descriptor nor Execute is reached.
            Execute(OriginalSapObject, "GetProject");
            return retValue;
        }

        public CylaLia.BaseLayer.DI.PM_ProjectDocumentParams AddProject(CylaLia.BaseLayer.DI.PM_ProjectDocumentData pIPM_ProjectDocumentData)
        {
            var _pipm_projectdocumentdata = ((pIPM_ProjectDocumentData as PM_ProjectDocumentDataSap).OriginalSapObject);
            var retValue = projectmanagementservice.AddProject(_pipm_projectdocumentdata).GetWrapper<SAPbobsCOM.PM_ProjectDocumentParams>(this);
            // The lambda repeats AddProject with the same captured SAP data object.
            disposables.Add(new DisposeDecriptor() { BaseObject = retValue, GetOriginSAPValueMethod = () => projectmanagementservice.AddProject(_pipm_projectdocumentdata), NameMethod = "AddProject" });
            Execute(OriginalSapObject, "AddProject");
            return retValue;
        }

        public void UpdateProject(CylaLia.BaseLayer.DI.PM_ProjectDocumentData pIPM_ProjectDocumentData)
        {
            // UpdateProject returns nothing, so no wrapper or descriptor is registered and only
            // Execute follows the call.
            var p = ((pIPM_ProjectDocumentData as PM_ProjectDocumentDataSap).OriginalSapObject);
            projectmanagementservice.UpdateProject(p);
            Execute(OriginalSapObject, "UpdateProject");
        }

        public void CancelProject(CylaLia.BaseLayer.DI.PM_ProjectDocumentParams pIPM_ProjectDocumentParams)
        {
            var p = ((pIPM_ProjectDocumentParams as PM_ProjectDocumentParamsSap).OriginalSapObject);
            projectmanagementservice.CancelProject(p);
            Execute(OriginalSapObject, "CancelProject");
        }

        public CylaLia.BaseLayer.DI.PM_SubprojectDocumentsCollection GetSubprojectsList(CylaLia.BaseLayer.DI.PM_SubprojectParams pIPM_SubprojectParams)
        {
            // This follows the GetProject pattern, with the argument required to be a
            // PM_SubprojectParamsSap.
            var _pipm_subprojectparams = ((pIPM_SubprojectParams as PM_SubprojectParamsSap).OriginalSapObject);
            var retValue = projectmanagementservice.GetSubprojectsList(_pipm_subprojectparams).GetWrapper<SAPbobsCOM.PM_SubprojectDocumentsCollection>(this);
            disposables.Add(new DisposeDecriptor() { BaseObject = retValue, GetOriginSAPValueMethod = () => projectmanagementservice.GetSubprojectsList(_pipm_subprojectparams), NameMethod = "GetSubprojectsList" });
            Execute(OriginalSapObject, "GetSubprojectsList");
            return retValue;
        }

        public CylaLia.BaseLayer.DI.PM_SubprojectDocumentData GetSubproject(CylaLia.BaseLayer.DI.PM_SubprojectDocumentParams pIPM_SubprojectDocumentParams)
        {
            var _pipm_subprojectdocumentparams = ((pIPM_SubprojectDocumentParams as PM_SubprojectDocumentParamsSap).OriginalSapObject);
            var retValue = projectmanagementservice.GetSubproject(_pipm_subprojectdocumentparams).GetWrapper<SAPbobsCOM.PM_SubprojectDocumentData>(this);
            disposables.Add(new DisposeDecriptor() { BaseObject = retValue, GetOriginSAPValueMethod = () => projectmanagementservice.GetSubproject(_pipm_subprojectdocumentparams), NameMethod = "GetSubproject" });
            Execute(OriginalSapObject, "GetSubproject");
            return retValue;
        }

        public CylaLia.BaseLayer.DI.PM_SubprojectDocumentParams AddSubproject(CylaLia.BaseLayer.DI.PM_SubprojectDocumentData pIPM_SubprojectDocumentData)
        {
            var _pipm_subprojectdocumentdata = ((pIPM_SubprojectDocumentData as PM_SubprojectDocumentDataSap).OriginalSapObject);
            var retValue = projectmanagementservice.AddSubproject(_pipm_subprojectdocumentdata).GetWrapper<SAPbobsCOM.PM_SubprojectDocumentParams>(this);
            disposables.Add(new DisposeDecriptor() { BaseObject = retValue, GetOriginSAPValueMethod = () => projectmanagementservice.AddSubproject(_pipm_subprojectdocumentdata), NameMethod = "AddSubproject" });
            Execute(OriginalSapObject, "AddSubproject");
            return retValue;
        }

        public void UpdateSubproject(CylaLia.BaseLayer.DI.PM_SubprojectDocumentData pIPM_SubprojectDocumentData)
        {
            var p = ((pIPM_SubprojectDocumentData as PM_SubprojectDocumentDataSap).OriginalSapObject);
            projectmanagementservice.UpdateSubproject(p);
            Execute(OriginalSapObject, "UpdateSubproject");
        }

        public void DeleteSubproject(CylaLia.BaseLayer.DI.PM_SubprojectDocumentParams pIPM_SubprojectDocumentParams)
        {
            // This requires a PM_SubprojectDocumentParamsSap, the same wrapper type that
            // AddSubproject returns.
            var p = ((pIPM_SubprojectDocumentParams as PM_SubprojectDocumentParamsSap).OriginalSapObject);
            projectmanagementservice.DeleteSubproject(p);
            Execute(OriginalSapObject, "DeleteSubproject");
        }


        /// <summary>
        /// The COM object is released first and the reference is then cleared through the private
        /// setter. Any forwarding method called afterwards dereferences null.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            // This returns the same field that OriginalSapObject exposes.
            return this.projectmanagementservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time. An object that cannot convert to
            // SAPbobsCOM.ProjectManagementService throws a RuntimeBinderException here rather than
            // failing to compile.
            this.projectmanagementservice = (dynamic)newObject;
        }

    }
}
