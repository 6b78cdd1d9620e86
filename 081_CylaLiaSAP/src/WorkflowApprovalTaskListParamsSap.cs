/*
 * Wraps a SAP Business One COM object holding workflow approval task list parameters, forwarding
 * its Status property and XML import and export calls to it. Callers build it around an existing
 * COM object, can swap that object through SetOriginalSapObject, and end with DisposeImp, which
 * releases it. The XML file methods and FromXMLString also hand the object and the operation name
 * to the base bridge's Execute.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WorkflowApprovalTaskListParams))]
    class WorkflowApprovalTaskListParamsSap : BaseCOMBridge, WorkflowApprovalTaskListParams, IDisposable, IBaseSap
    {
        /// <summary>
        /// Every forwarding member reads this field, and the OriginalSapObject setter writes the
        /// same field.
        /// </summary>
        private SAPbobsCOM.WorkflowApprovalTaskListParams workflowapprovaltasklistparams;
        public SAPbobsCOM.WorkflowApprovalTaskListParams OriginalSapObject { get { return workflowapprovaltasklistparams; } private set { workflowapprovaltasklistparams = value; } }
        public WorkflowApprovalTaskListParamsSap(SAPbobsCOM.WorkflowApprovalTaskListParams __workflowapprovaltasklistparams)
        {
            workflowapprovaltasklistparams = __workflowapprovaltasklistparams;
        }

        /// <summary>
        /// Token lives only in this wrapper; no member passes it to the COM object.
        /// </summary>
        string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string Status
        {
            get { return workflowapprovaltasklistparams.Status; }
            set { workflowapprovaltasklistparams.Status = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {

            workflowapprovaltasklistparams.ToXMLFile(bstrFileName);
            // The two string getters, ToXMLString and GetXMLSchema, make no matching Execute call.
            Execute(OriginalSapObject, "ToXMLFile");
            return;
        }

        public string ToXMLString()
        {

            var str = workflowapprovaltasklistparams.ToXMLString();

            return str;
        }

        public string GetXMLSchema()
        {

            var str = workflowapprovaltasklistparams.GetXMLSchema();

            return str;
        }

        public void FromXMLFile(string bstrFileName)
        {

            workflowapprovaltasklistparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
            return;
        }

        public void FromXMLString(string bstrXML)
        {

            workflowapprovaltasklistparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
            return;
        }
        public override void DisposeImp()
        {

            // After the release the field is null, so members called later read null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
            return;
        }
        public override object GetOriginalSapObject()
        {

            var returnValue = workflowapprovaltasklistparams;

            return returnValue;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast checks the type at run time, so an object of the wrong type throws
            // here.
            workflowapprovaltasklistparams = (dynamic)newObject;
            return;
        }
    }
}
