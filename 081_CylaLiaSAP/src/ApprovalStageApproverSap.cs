/*
 * Wraps an SAPbobsCOM approval stage approver COM object behind the ApprovalStageApprover
 * interface. UserID and the XML methods forward to the wrapped object, but Token is kept only in
 * this wrapper and never reaches it. DisposeImp releases the wrapped reference, and after that the
 * forwarding members would hit a null reference.
 */
using CylaLia.BaseLayer.DI;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalStageApprover))]
    class ApprovalStageApproverSap : BaseCOMBridge, ApprovalStageApprover
    {
        private SAPbobsCOM.ApprovalStageApprover approvalstageapprover;
        private string token;
        public SAPbobsCOM.ApprovalStageApprover OriginalSapObject
        {
            get { return approvalstageapprover; }
            private set { approvalstageapprover = value; }
        }
        public ApprovalStageApproverSap(SAPbobsCOM.ApprovalStageApprover __approvalstageapprover)
        {
            approvalstageapprover = __approvalstageapprover;
        }

        /// Type: System.String
        /// Default Value: ""
        /// Mandatory: tNO
        /// Description: Token upon which validation is being done
        public string Token { get { return token; } set { token = value; } }

        /// Type: System.Int32
        /// Mandatory: tYES
        /// Description: This is the UserSign of the approver
        public int UserID { get { return approvalstageapprover.UserID; } set { approvalstageapprover.UserID = value; } }

        public void ToXMLFile(string bstrFileName)
        {
            approvalstageapprover.ToXMLFile( bstrFileName);
            // The SAP call runs first, so if it throws, Execute is never reached; FromXMLFile and
            // FromXMLString follow the same order.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Unlike the methods that read or write files, this returns straight from the SAP
            // object with no Execute call.
            return approvalstageapprover.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return approvalstageapprover.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            approvalstageapprover.FromXMLFile( bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            approvalstageapprover.FromXMLString( bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After disposal, GetOriginalSapObject returns null rather than the released COM
            // object.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return approvalstageapprover;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of the wrong type throws
            // a RuntimeBinderException here.
            approvalstageapprover = (dynamic)newObject;
        }
    }
}
