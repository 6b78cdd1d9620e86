/*
 * Adapts a SAPbobsCOM ApprovalTemplateParams COM object to the
 * CylaLia.BaseLayer.DI.ApprovalTemplateParams interface by forwarding Code, Name and the XML
 * methods to the held COM object. The XML file and string import and export calls also pass that
 * object and the method name to the inherited Execute once the COM call returns. Token lives only
 * in this wrapper. DisposeImp releases the COM object and clears the reference, so members that
 * use it cannot be called afterwards.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalTemplateParams))]

    class ApprovalTemplateParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ApprovalTemplateParams
    {
        /// <summary>
        /// Sole backing field for the constructor, OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject, so all of them always see the same reference.
        /// </summary>
        private SAPbobsCOM.ApprovalTemplateParams approvaltemplateparams;
       
        public SAPbobsCOM.ApprovalTemplateParams OriginalSapObject 
        {
            get 
            {
                return approvaltemplateparams;
            }
            private set 
            {
                  approvaltemplateparams = value;
            }
        }

        public ApprovalTemplateParamsSap(SAPbobsCOM.ApprovalTemplateParams __approvaltemplateparams) 
        {
            approvaltemplateparams = __approvaltemplateparams;
        }

        /// <summary>
        /// No member passes this value to the COM object.
        /// </summary>
        private string token;

        public String Token 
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

        public int Code 
        {
            get 
            {
                return approvaltemplateparams.Code;
            }
            set 
            {
                approvaltemplateparams.Code = value;
            }
        }

        public string Name 
        {
            get 
            {
                // No setter here, so Name is read-only through this wrapper.
                return approvaltemplateparams.Name;
            }
        }

        public void ToXMLFile(string bstrFileName) 
        {
            approvaltemplateparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so if ToXMLFile throws, Execute is
            // skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() 
        {
            return approvaltemplateparams.ToXMLString();
        }

        public string GetXMLSchema() 
        {
            return approvaltemplateparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName) 
        {
            approvaltemplateparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML) 
        {
            approvaltemplateparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once the field is null, Code, Name and the XML methods throw NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return approvaltemplateparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that cannot become
            // ApprovalTemplateParams fails here rather than at compile time.
            this.approvaltemplateparams = (dynamic)newObject;
        }
    }
}
