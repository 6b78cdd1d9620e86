/*
 * Exposes an SAP Business One approval template stage through the
 * BaseLayer.DI.ApprovalTemplateStage interface by forwarding every property and XML call to the
 * wrapped COM object held in one field. After the COM call returns, the XML file export and both
 * XML imports also pass the object and the operation name to the inherited Execute; reads and
 * ToXMLString do not. DisposeImp releases the COM object and clears the field, and
 * SetOriginalSapObject can replace the wrapped instance.
 */
using CylaLia.SAP.BaseCom;
using System;


namespace CylaLia.SAP
{
    /// <summary>
    /// ApprovalTemplateStageSap wraps ApprovalTemplateStage
    /// </summary>

     [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalTemplateStage))]
    class ApprovalTemplateStageSap : BaseCOMBridge, BaseLayer.DI.ApprovalTemplateStage
    {
        /// <summary>
        /// All members read the COM object through this field, so once DisposeImp has nulled it,
        /// any property or method access throws a NullReferenceException.
        /// </summary>
        private SAPbobsCOM.ApprovalTemplateStage approvaltemplatestage;
    
        public SAPbobsCOM.ApprovalTemplateStage OriginalSapObject
        {
            get
            {
                return approvaltemplatestage;

            }
            private set
            {
                approvaltemplatestage = value;

            }
        }
        public ApprovalTemplateStageSap(SAPbobsCOM.ApprovalTemplateStage __approvaltemplatestage)
        {
            approvaltemplatestage = __approvaltemplatestage;
        }
    
        /// <summary>
        /// Kept only on the wrapper and never forwarded to the COM object.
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
    
        public int SortID
        {
            get
            {
                return approvaltemplatestage.SortID;

            }
            set
            {
                approvaltemplatestage.SortID = value;

            }
        }
    
        public string Remarks
        {
            get
            {
                return approvaltemplatestage.Remarks;
            }
            set
            {
                approvaltemplatestage.Remarks = value;

            }
        }
    
        public int ApprovalStageCode
        {
            get
            {
                return approvaltemplatestage.ApprovalStageCode;
            }
            set
            {
                approvaltemplatestage.ApprovalStageCode = value;

            }
        }
    
        public void ToXMLFile(string bstrFileName)
        {
            approvaltemplatestage.ToXMLFile(bstrFileName);
            // Runs only if the COM export returned normally, because an exception from it skips
            // this line.
            Execute(OriginalSapObject, "ToXMLFile");
        }
    
        public string ToXMLString()
        {
            return approvaltemplatestage.ToXMLString();
        }
    
        public string GetXMLSchema()
        {
            return approvaltemplatestage.GetXMLSchema();
        }
    
        public void FromXMLFile(string bstrFileName)
        {
            approvaltemplatestage.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
    
        public void FromXMLString(string bstrXML)
        {
            approvaltemplatestage.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
    
        public override void DisposeImp()
        {
            // Releases through the property and then nulls the field via the private setter, so
            // the wrapper keeps no reference to the released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return approvaltemplatestage;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an incompatible object fails here
            // and null is stored as is.
            approvaltemplatestage = (dynamic)newObject;
        }
    
    }

}
