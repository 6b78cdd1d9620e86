/*
 * Wraps a SAP Business One DI API approval stage COM object behind the CylaLia ApprovalStage
 * interface, passing most property reads and writes straight through to it. The approvers
 * collection is wrapped lazily and registered in the base class's disposables list, so it can be
 * cleaned up or re-read later. The XML file and string load methods, and the XML file export, call
 * Execute after the COM call. DisposeImp releases the COM object, and Get/SetOriginalSapObject let
 * the base class read or swap it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(global::SAPbobsCOM.ApprovalStage))]

    internal class ApprovalStageSap :BaseCOMBridge, ApprovalStage
    {
        private SAPbobsCOM.ApprovalStage approvalstage;
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        [Log("detailed")]
        public SAPbobsCOM.ApprovalStage OriginalSapObject {get => approvalstage ; private set => approvalstage = value; }
        [Log("detailed")]
        public ApprovalStageSap(global::SAPbobsCOM.ApprovalStage __approvalstage)
        {
            approvalstage = __approvalstage;
        }
        [Log("detailed")]
        public string Token
        {
            get => token;
            set => token = value;
        }
        [Log("detailed")]
        public int Code => approvalstage.Code;
        [Log("detailed")]
        public string Name
        {
            get => approvalstage.Name;
            set => approvalstage.Name = value;
        }
        [Log("detailed")]
        public string Remarks
        {
            get => approvalstage.Remarks;
            set => approvalstage.Remarks = value;
        }
        [Log("detailed")]
        public int NoOfApproversRequired
        {
            get => approvalstage.NoOfApproversRequired;
            set => approvalstage.NoOfApproversRequired = value;
        }
        private CylaLia.BaseLayer.DI.ApprovalStageApprovers approvalstageapprovers;
        [Log("detailed")]
        public CylaLia.BaseLayer.DI.ApprovalStageApprovers ApprovalStageApprovers
        {
            get
            {
                // The first access wraps the COM collection once, with this object as its parent,
                // and later accesses return the cached wrapper.
                if (approvalstageapprovers == null)
                {
                    approvalstageapprovers = Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.ApprovalStageApprovers>(approvalstage.ApprovalStageApprovers, this);
                    // The lambda reads the approvalstage field when it runs, so after
                    // SetOriginalSapObject it returns the approvers of the new object.
                    disposables.Add(new DisposeDecriptor { BaseObject = approvalstageapprovers, GetOriginSAPValueMethod = () => approvalstage.ApprovalStageApprovers, NameProperty = "ApprovalStageApprovers" });
                }
                return approvalstageapprovers;
            }
        }
        [Log("detailed")]
        public void ToXMLFile(string bstrFileName)
        {
            approvalstage.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        [Log("detailed")]
        public string ToXMLString()
        {
            // Unlike the XML load methods, these read-only calls return the COM result without
            // calling Execute.
            return approvalstage.ToXMLString();
        }
        [Log("detailed")]
        public string GetXMLSchema()
        {
            return approvalstage.GetXMLSchema();
        }
        [Log("detailed")]
        public void FromXMLFile(string bstrFileName)
        {
            approvalstage.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        [Log("detailed")]
        public void FromXMLString(string bstrXML)
        {
            approvalstage.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        [Log("detailed")]
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Once this field is null, any member that reads approvalstage, such as Code or Name,
            // throws NullReferenceException.
            OriginalSapObject = null;
        }
        [Log("detailed")]
        public override object GetOriginalSapObject()
        {
            return approvalstage;
        }
        [Log("detailed")]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of the wrong type
            // fails here rather than at compile time.
            approvalstage = (dynamic)newObject;
        }
    }
}
