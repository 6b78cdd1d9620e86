/*
 * Adapts an SAPbobsCOM ApprovalRequestLine COM object to the CylaLia.BaseLayer.DI
 * ApprovalRequestLine interface. The constructor stores the COM object, and the read-only
 * properties and XML methods forward to it, with Status translated into the base-layer enum. Token
 * is kept only in this wrapper and is never passed to the COM object. The three XML methods that
 * return nothing then report their method name to the inherited Execute, and DisposeImp releases
 * the COM object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

using SAPbobsCOM;
namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalRequestLine))]
    internal class ApprovalRequestLineSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ApprovalRequestLine
    {
        /// <summary>
        /// This single reference is what every forwarding member, DisposeImp, GetOriginalSapObject
        /// and SetOriginalSapObject read or replace.
        /// </summary>
        private SAPbobsCOM.ApprovalRequestLine approvalrequestline;
        public SAPbobsCOM.ApprovalRequestLine OriginalSapObject
        {
            get
            {
                return this.approvalrequestline;
            }
            private set
            {
                this.approvalrequestline = value;
            }
        }
        public ApprovalRequestLineSap(SAPbobsCOM.ApprovalRequestLine __approvalrequestline)
        {
            this.approvalrequestline = __approvalrequestline;
        }
        private string token;
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }
        public int StageCode
        {
            get
            {
                return this.approvalrequestline.StageCode;
            }
        }
        public int UserID
        {
            get
            {
                return this.approvalrequestline.UserID;
            }
        }
        public CylaLia.BaseLayer.DI.BoApprovalRequestDecisionEnum Status
        {
            get
            {
                // The SAPbobsCOM decision value goes through ConvertEnum to produce the base-layer
                // enum type that the interface declares.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoApprovalRequestDecisionEnum>(this.approvalrequestline.Status);
            }
        }
        public string Remarks
        {
            get
            {
                return this.approvalrequestline.Remarks;
            }
        }
        public System.DateTime UpdateDate
        {
            get
            {
                return this.approvalrequestline.UpdateDate;
            }
        }
        public System.DateTime UpdateTime
        {
            get
            {
                return this.approvalrequestline.UpdateTime;
            }
        }
        public System.DateTime CreationDate
        {
            get
            {
                return this.approvalrequestline.CreationDate;
            }
        }
        public System.DateTime CreationTime
        {
            get
            {
                return this.approvalrequestline.CreationTime;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            this.approvalrequestline.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, so an exception thrown by the COM call skips
            // it.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string _result;
            // Unlike the void XML methods, ToXMLString and GetXMLSchema return the COM result
            // directly and never call Execute.
            _result = this.approvalrequestline.ToXMLString();
            return _result;
        }
        public string GetXMLSchema()
        {
            string _result;
            _result = this.approvalrequestline.GetXMLSchema();
            return _result;
        }
        public void FromXMLFile(string bstrFileName)
        {
            this.approvalrequestline.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            this.approvalrequestline.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // The object is released through the getter before the setter nulls the field.
            // Reversing the two steps would pass null to ReleaseCOMObject and leave the COM object
            // unreleased.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            object _result;
            _result = this.approvalrequestline;
            return _result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type. A null argument passes the
            // cast and leaves the wrapper with no COM object, so forwarding members would then
            // fail.
            this.approvalrequestline = (SAPbobsCOM.ApprovalRequestLine)newObject;
        }
    }
}
