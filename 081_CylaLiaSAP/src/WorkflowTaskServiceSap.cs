/*
 * Adapts an SAP DI API WorkflowTaskService COM object to the CylaLia WorkflowTaskService interface
 * by forwarding each call to the held SAP object. CylaLia parameter wrappers are unwrapped through
 * their OriginalSapObject before the call. SAP results are wrapped by Wrapper.GetWrapper with this
 * service as owner. Complete and GetApprovalTaskList call the inherited Execute after the SAP
 * call. DisposeImp releases the COM object and clears the field.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps (WrapperType = typeof(SAPbobsCOM.WorkflowTaskService))]
    [Log]
    internal class WorkflowTaskServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WorkflowTaskService
    {
        /// <summary>
        /// The one SAP object behind this wrapper; every forwarding method reads it,
        /// SetOriginalSapObject replaces it and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.WorkflowTaskService workflowtaskservice;

        /// <summary>
        /// Zwraca i ustawia użytkowany w klasie obiekt WorkflowTaskService
        /// </summary>
        public SAPbobsCOM.WorkflowTaskService OriginalSapObject
        {
            get { return workflowtaskservice; }
            private set { workflowtaskservice = value; }
        }

        /// <summary>
        /// Konstruktor klasy WorkflowTaskServiceSap
        /// </summary>
        public WorkflowTaskServiceSap(SAPbobsCOM.WorkflowTaskService __workflowtaskservice)
        {
            // The argument is stored without a null check, so a null service only fails at the
            // first forwarding call.
            workflowtaskservice = (SAPbobsCOM.WorkflowTaskService)__workflowtaskservice;
        }

        /// <summary>
        /// Stored and returned as given; no other member here reads it.
        /// </summary>
        string token;
        public string Token
        {
            get { return token; }
            set { token = (string)value; }
        }

        public Object GetDataInterface(CylaLia.BaseLayer.DI.WorkflowTaskServiceDataInterfaces enumMSDI)
        {
            // The CylaLia enum value is converted to the SAP enum before the call, and the result
            // is wrapped with this service as its owner.
            Object local = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(workflowtaskservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WorkflowTaskServiceDataInterfaces>(enumMSDI)), this);
            return local;
        }

        public Object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            // The file name goes to SAP unchanged, and the result is wrapped with this service as
            // owner, as in GetDataInterface.
            Object local = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(workflowtaskservice.GetDataInterfaceFromXMLFile((string)bstrFileName), this);
            return local;
        }

        public Object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            Object local = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(workflowtaskservice.GetDataInterfaceFromXMLString((string)bstrXMLString), this);
            return local;
        }

        public void Complete(CylaLia.BaseLayer.DI.WorkflowTaskCompleteParams pIWorkflowTaskCompleteParams)
        {
            // A null argument, or one that is not a WorkflowTaskCompleteParamsSap, makes the
            // as-cast yield null, so reading OriginalSapObject throws NullReferenceException
            // before SAP is called.
            SAPbobsCOM.WorkflowTaskCompleteParams _piworkflowtaskcompleteparams = (pIWorkflowTaskCompleteParams as WorkflowTaskCompleteParamsSap).OriginalSapObject;
            workflowtaskservice.Complete(_piworkflowtaskcompleteparams);
            // Reached only if the SAP Complete call returned without throwing.
            Execute(OriginalSapObject, "Complete");
        }

        public CylaLia.BaseLayer.DI.WorkflowTaskCollection GetApprovalTaskList(CylaLia.BaseLayer.DI.WorkflowApprovalTaskListParams pIWorkflowApprovalTaskListParams)
        {
            SAPbobsCOM.WorkflowApprovalTaskListParams _piworkflowapprovaltasklistparams = (pIWorkflowApprovalTaskListParams as WorkflowApprovalTaskListParamsSap).OriginalSapObject;
            Object local = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(workflowtaskservice.GetApprovalTaskList(_piworkflowapprovaltasklistparams), this);
            // The descriptor keeps the wrapper and a lambda that repeats the SAP call with the
            // same captured unwrapped parameters, under the method's name.
            disposables.Add(new DisposeDecriptor() { BaseObject = local, GetOriginSAPValueMethod = () => { return workflowtaskservice.GetApprovalTaskList(_piworkflowapprovaltasklistparams); }, NameMethod = "GetApprovalTaskList" });
            Execute(OriginalSapObject, "GetApprovalTaskList");
            return (CylaLia.BaseLayer.DI.WorkflowTaskCollection)local;
        }

        /// <summary>
        /// Metoda z polecenii zwalniajacymi wykorzystane zasoby
        /// </summary>
        public override void DisposeImp()
        {
            // Setting the property to null afterwards makes GetOriginalSapObject return null and
            // any later forwarding call throw NullReferenceException.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        /// <summary>
        /// Zwraca obiekt WorkflowTaskService
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return this.workflowtaskservice;
        }

        /// <summary>
        /// Zmienia obiekt WorkflowTaskService
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            // An object of another type throws InvalidCastException, while null is accepted and
            // stored.
            this.workflowtaskservice = (SAPbobsCOM.WorkflowTaskService)newObject;
        }
    }
}
