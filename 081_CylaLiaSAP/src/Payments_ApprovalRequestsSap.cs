/*
 * Wraps an SAP Business One COM payment approval request object and forwards property reads, the
 * Remarks write and line selection to it. Token is the only value kept locally rather than on the
 * COM object. DisposeImp releases the COM object, after which the wrapped reference is null.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Payments_ApprovalRequests))]
    internal class Payments_ApprovalRequestsSap : BaseCOMBridge, Payments_ApprovalRequests
    {
        [Log]

        public SAPbobsCOM.Payments_ApprovalRequests OriginalSapObject
        {
            get { return payments_approvalrequests; }
            private set { payments_approvalrequests = value; }
        }
        [Log]
        public Payments_ApprovalRequestsSap(SAPbobsCOM.Payments_ApprovalRequests __payments_approvalrequests)
            : base()
        {
            payments_approvalrequests = __payments_approvalrequests;
        }

        private SAPbobsCOM.Payments_ApprovalRequests payments_approvalrequests;
        /// <summary>
        /// Held only by this wrapper and never passed to the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            [Log]
            get { return token; }
            [Log]
            set { token = value; }
        }

        public int Count
        {
            [Log]
            get { return payments_approvalrequests.Count; }
        }

        public int ApprovalTemplatesID
        {
            [Log]
            get { return payments_approvalrequests.ApprovalTemplatesID; }
        }

        [Log]
        public string Remarks
        {
            get { return payments_approvalrequests.Remarks; }
            set { payments_approvalrequests.Remarks = value; }
        }

        public string ApprovalTemplatesName
        {
            [Log]
            get { return payments_approvalrequests.ApprovalTemplatesName; }
        }

        public BoYesNoEnum ActiveForUpdate
        {
            [Log]
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(payments_approvalrequests.ActiveForUpdate); }
        }

        [Log]
        public void SetCurrentLine(int LineNum)
        {
            // The COM object moves to the requested line before the base Execute call receives the
            // object and the method name.
            payments_approvalrequests.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        [Log]
        public override void DisposeImp()
        {
            // Releases the COM reference, then clears the field through the private setter so the
            // released object is no longer held.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log]
        public override object GetOriginalSapObject()
        {

            return payments_approvalrequests;
        }
        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of another type
            // fails here rather than at compile time.
            payments_approvalrequests = (dynamic)newObject;
        }
    }
}
