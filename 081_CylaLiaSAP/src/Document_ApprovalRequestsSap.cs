/*
 * Wraps an SAPbobsCOM approval-requests COM object behind the Document_ApprovalRequests interface,
 * forwarding counts, template details, remarks and line selection to the held object.
 * BaseCOMBridge reaches that object through the get/set overrides and frees it through DisposeImp.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Document_ApprovalRequests))]
    internal class Document_ApprovalRequestsSap : BaseCOMBridge, Document_ApprovalRequests
    {
        private SAPbobsCOM.Document_ApprovalRequests document_approvalrequests;
        /// <summary>
        /// Kept only in this wrapper; it is never passed to the COM object.
        /// </summary>
        private string lot;
        public SAPbobsCOM.Document_ApprovalRequests OriginalSapObject { get => document_approvalrequests; private set => document_approvalrequests = value; }
        public Document_ApprovalRequestsSap(SAPbobsCOM.Document_ApprovalRequests __document_approvalrequests)
        {
            document_approvalrequests = __document_approvalrequests;
        }
        public string Token { get => lot; set => lot = value; }
        public int Count => document_approvalrequests.Count;

        public int ApprovalTemplatesID => document_approvalrequests.ApprovalTemplatesID;

        public string Remarks { get => document_approvalrequests.Remarks; set => document_approvalrequests.Remarks = value; }
        public string ApprovalTemplatesName => document_approvalrequests.ApprovalTemplatesName;

        /// <summary>
        /// Maps the COM enum value onto the wrapper's own BoYesNoEnum.
        /// </summary>
        public BoYesNoEnum ActiveForUpdate => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(document_approvalrequests.ActiveForUpdate);
        public void SetCurrentLine(int LineNum)
        {
            document_approvalrequests.SetCurrentLine(LineNum);
            // Runs after the COM call, passing the wrapped object and the method name.
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clears the shared field, so GetOriginalSapObject returns null after disposal.
            OriginalSapObject = default;
        }
        public override object GetOriginalSapObject()
        {
            return this.document_approvalrequests;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast makes a wrong object type fail at run time, not at compile time.
            this.document_approvalrequests = (dynamic)newObject;
        }
    }
}
