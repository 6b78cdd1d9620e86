/*
 * Wraps an SAP COM approval-request parameter collection behind the CylaLia interface by
 * forwarding count, item lookup, adding and XML export to the held COM object. Item and Add wrap
 * each returned child through Wrapper.GetWrapper with this object as parent, and record a
 * descriptor whose delegate repeats the same COM call. They then pass the COM object and member
 * name to base.Execute. SetOriginalSapObject replaces the held reference, and DisposeImp releases
 * and clears it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP 
{ 
    [Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalRequestsParams))]
    class ApprovalRequestsParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ApprovalRequestsParams
    {
        private SAPbobsCOM.ApprovalRequestsParams approvalrequestsparams;
        public SAPbobsCOM.ApprovalRequestsParams OriginalSapObject
        {
            get 
            {
                    return approvalrequestsparams;
            }
            private set
            {
                    approvalrequestsparams = value;
            }
        }
        /// <summary>
        /// Backs Token only and is never passed to the COM object.
        /// </summary>
        string ifn;

        public ApprovalRequestsParamsSap(SAPbobsCOM.ApprovalRequestsParams __approvalrequestsparams)
        {
                approvalrequestsparams = __approvalrequestsparams;
        }
 
        public string Token
        {
            get 
            {
                    return ifn;
            }
            set
            {
                    ifn = value;
            }
        }


        	/// <summary>
        	/// Read live from the COM collection on every access, so it reflects items added since
        	/// the last read.
        	/// </summary>
        	public int Count 
	{
		 		get 
		 {
                        return approvalrequestsparams.Count;
		 }
	}

        
        public CylaLia.BaseLayer.DI.ApprovalRequestParams Item(object vtIndex)
        {
            var wrapperObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalRequestParams>(approvalrequestsparams.Item(vtIndex), this);
            // The lambda captures vtIndex and reads the field when invoked, so it fetches the same
            // index from whichever COM object is held at that moment.
            this.disposables.Add(new DisposeDecriptor { BaseObject = wrapperObject, GetOriginSAPValueMethod = () => approvalrequestsparams.Item(vtIndex), NameMethod = "Item" });
            base.Execute(this.OriginalSapObject ,"Item");
            return (CylaLia.BaseLayer.DI.ApprovalRequestParams)wrapperObject;
        }

        public CylaLia.BaseLayer.DI.ApprovalRequestParams Add()
        {
            var wrapperObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalRequestParams>(approvalrequestsparams.Add(), this);
            // When invoked, this delegate calls Add again instead of returning the entry created
            // above.
            this.disposables.Add(new DisposeDecriptor { BaseObject = wrapperObject, GetOriginSAPValueMethod = () => approvalrequestsparams.Add(), NameMethod = "Add" });
            base.Execute(this.OriginalSapObject ,"Add");
            return (CylaLia.BaseLayer.DI.ApprovalRequestParams)wrapperObject;
        }

        public void ToXMLFile(System.String bstrFileName)
        {
            approvalrequestsparams.ToXMLFile( bstrFileName);
            base.Execute(this.OriginalSapObject ,"ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this method and GetXMLSchema skip base.Execute.
        /// </summary>
        public System.String ToXMLString()
        {
            System.String __result;
            __result = approvalrequestsparams.ToXMLString();
            return  __result;
        }

        public System.String GetXMLSchema()
        {
            System.String __result;
            __result = approvalrequestsparams.GetXMLSchema();
            return  __result;
        }
        public override void DisposeImp()
        {
             // The release must come before nulling, or it would receive null.
             CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
             OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var __result = approvalrequestsparams;
            return __result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked only at run time, so an incompatible object throws here.
            this.approvalrequestsparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Callers iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
}
 } 
