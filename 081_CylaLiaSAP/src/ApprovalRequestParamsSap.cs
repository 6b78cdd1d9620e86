/*
 * Wraps an SAPbobsCOM ApprovalRequestParams COM object behind the ApprovalRequestParams interface,
 * forwarding Code, Remarks, Status and the XML methods to the held object. Token is the exception:
 * it lives only in this wrapper. The file-writing and XML-loading calls also pass the COM object
 * and method name to the base Execute once the COM call returns. DisposeImp releases the COM
 * object and nulls the reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalRequestParams))]
    class ApprovalRequestParamsSap : BaseCOMBridge, ApprovalRequestParams
    {
        public SAPbobsCOM.ApprovalRequestParams OriginalSapObject { get; private set; }
        public ApprovalRequestParamsSap(SAPbobsCOM.ApprovalRequestParams __approvalrequestparams)
        {
            OriginalSapObject = __approvalrequestparams;
        }
        /// <summary>
        /// Backing field for Token; it is never written to or read from OriginalSapObject, so it
        /// does not travel with the COM object or its XML.
        /// </summary>
        private string token;
        public string Token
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
                return OriginalSapObject.Code;
            }

            set
            {
                OriginalSapObject.Code = value;
            }
        }

        /// <summary>
        /// Read-only here; the wrapper offers no way to set remarks.
        /// </summary>
        public string Remarks
        {
            get
            {
                return OriginalSapObject.Remarks;
            }
        }

        public BoApprovalRequestStatusEnum Status
        {
            get
            {
                // The COM status is boxed so the generic ConvertEnum can turn it into the local
                // BoApprovalRequestStatusEnum.
                return Wrapper.Wrapper.ConvertEnum<BoApprovalRequestStatusEnum>((object)OriginalSapObject.Status);
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string result = OriginalSapObject.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            string result = OriginalSapObject.GetXMLSchema();
            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            OriginalSapObject.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            OriginalSapObject.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM object before nulling the reference, so members that read
            // OriginalSapObject afterwards dereference null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time: an object not convertible to
            // SAPbobsCOM.ApprovalRequestParams throws RuntimeBinderException here.
            OriginalSapObject = (dynamic)newObject;
        }

    }
}
