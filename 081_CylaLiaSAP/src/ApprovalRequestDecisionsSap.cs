/*
 * Wraps an SAP Business One DI API ApprovalRequestDecisions COM collection behind the
 * CylaLia.BaseLayer.DI interface. The constructor stores the SAP object, and Count, the XML
 * methods and the BaseCOMBridge overrides all read that one field. Item and Add wrap each decision
 * they return, record it with a re-fetch callback in the inherited disposables list, and then pass
 * the operation name to Execute. DisposeImp releases the COM object and leaves the field null
 * until SetOriginalSapObject supplies another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.BaseLayer;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalRequestDecisions))]
    partial class ApprovalRequestDecisionsSap : SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ApprovalRequestDecisions, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        #region Properties	

        private SAPbobsCOM.ApprovalRequestDecisions approvalrequestdecisions;

        public SAPbobsCOM.ApprovalRequestDecisions OriginalSapObject
        {
            get
            {
                return approvalrequestdecisions;
            }
            private set { approvalrequestdecisions = value; }
        }
        #endregion

        #region Constructors
        public ApprovalRequestDecisionsSap(SAPbobsCOM.ApprovalRequestDecisions __approvalrequestdecisions)
        {
            OriginalSapObject = __approvalrequestdecisions;
        }

        #endregion
        #region Internal Properties
        private string token;

        /// <summary>
        /// Plain storage; nothing in this class reads it.
        /// </summary>
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        #endregion

        #region IEnumerable interface
        /// <summary>
        /// Read from the COM collection on every call, not cached.
        /// </summary>
        public int Count
        {
            get {                
                return approvalrequestdecisions.Count;
            }
        }
        #endregion
        /// <summary>
        /// The wrapper gets this object as its parent. The lambda captures vtIndex so the
        /// descriptor can fetch the same element again later.
        /// </summary>
        public CylaLia.BaseLayer.DI.ApprovalRequestDecision Item(object vtIndex)
        {
            dynamic decision = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalRequestDecision>(approvalrequestdecisions.Item(vtIndex), this);
            this.disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = decision, GetOriginSAPValueMethod = () => { return approvalrequestdecisions.Item(vtIndex); }, NameMethod = "Item" });
            this.Execute(this.OriginalSapObject, "Item");
            return decision;
        }
        public CylaLia.BaseLayer.DI.ApprovalRequestDecision Add()
        {
            dynamic decision = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalRequestDecision>(approvalrequestdecisions.Add(), this);
            // When invoked, this callback calls Add on the collection again instead of returning
            // the first result.
            this.disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = decision, GetOriginSAPValueMethod = () => { return approvalrequestdecisions.Add(); }, NameMethod = "Add" });
            this.Execute(this.OriginalSapObject, "Add");
            return decision;
        }
        public void ToXMLFile(string bstrFileName)
        {
            approvalrequestdecisions.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");

        }
        public string ToXMLString()
        {
            return approvalrequestdecisions.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return approvalrequestdecisions.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            // Releases the COM reference before nulling it; clearing it first would leave nothing
            // to release.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);                
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return approvalrequestdecisions;
        }
        public override void SetOriginalSapObject(object newObject)
        {            
            // The dynamic conversion is checked only at runtime, so an object of another type
            // throws here rather than at compile time.
            approvalrequestdecisions = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
