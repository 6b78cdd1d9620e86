/*
 * Wraps an SAP DI API ApprovalRequest COM object behind the BaseLayer ApprovalRequest interface,
 * and most properties read straight through to it. The two child collections, lines and decisions,
 * are wrapped on first access and registered in the base class's disposables list. Three of the
 * XML methods call Execute after the COM call, while ToXMLString and GetXMLSchema return the COM
 * result directly. Disposal releases the COM object, and the original-object overrides let the
 * base class read or replace the wrapped instance.
 */
using PostSharp.Patterns.Diagnostics;

#pragma warning disable
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{ 
 	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalRequest))]
	[Log]
	internal class ApprovalRequestSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ApprovalRequest
	{
		/// <summary>
		/// Wrapped COM instance that backs every read-only property, so none of them may be read
		/// after DisposeImp clears it.
		/// </summary>
		private SAPbobsCOM.ApprovalRequest approvalrequest;
		public SAPbobsCOM.ApprovalRequest OriginalSapObject { 
				get { return approvalrequest; }
				private set { approvalrequest = value; }
		}

		/// <summary>
		/// Stores the COM object as given, with no null check.
		/// </summary>
		public ApprovalRequestSap(SAPbobsCOM.ApprovalRequest __approvalrequest) {
		
			approvalrequest = __approvalrequest;

		} 
		/// <summary>
		/// Token is held only in this wrapper and is never passed to the COM object.
		/// </summary>
		private string token;
		public string Token{
			get { return token; } 
			set { token = value; } 
		}
		public int Code{
			get { return approvalrequest.Code; } 
		}
		public string ObjectType{
			get { return approvalrequest.ObjectType; } 
		}
		public string IsDraft{
			get { return approvalrequest.IsDraft; } 
		}
		public int ObjectEntry{
			get { return approvalrequest.ObjectEntry; } 
		}
		public CylaLia.BaseLayer.DI.BoApprovalRequestStatusEnum Status{
			// Converts SAP's status enum to the BaseLayer enum through ConvertEnum on every read.
			get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoApprovalRequestStatusEnum>(approvalrequest.Status); } 
		}
		public string Remarks{
			get { return approvalrequest.Remarks; } 
		}
		public int CurrentStage{
			get { return approvalrequest.CurrentStage; } 
		}
		public int OriginatorID{
			get { return approvalrequest.OriginatorID; } 
		}
		private CylaLia.BaseLayer.DI.ApprovalRequestLines approvalrequestlines;
		public CylaLia.BaseLayer.DI.ApprovalRequestLines ApprovalRequestLines{
			get  { 
				// Built once with this object as parent; later reads return the cached wrapper.
				if(approvalrequestlines==null){
					approvalrequestlines = (CylaLia.BaseLayer.DI.ApprovalRequestLines)CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalRequestLines>(approvalrequest.ApprovalRequestLines, this);
    				// The lambda reads the property from whatever approvalrequest holds at call
    				// time, so it follows a swap made by SetOriginalSapObject.
    				disposables.Add(new DisposeDecriptor { BaseObject = approvalrequestlines ,GetOriginSAPValueMethod = () => approvalrequest.ApprovalRequestLines,NameProperty="ApprovalRequestLines"}); 
				}
				return approvalrequestlines; 
			} 
		}
		private CylaLia.BaseLayer.DI.ApprovalRequestDecisions approvalrequestdecisions;
		public CylaLia.BaseLayer.DI.ApprovalRequestDecisions ApprovalRequestDecisions{
			get  { 
				// Cached and registered the same way as ApprovalRequestLines.
				if(approvalrequestdecisions==null){
					approvalrequestdecisions = (CylaLia.BaseLayer.DI.ApprovalRequestDecisions)CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalRequestDecisions>(approvalrequest.ApprovalRequestDecisions, this);
    				disposables.Add(new DisposeDecriptor { BaseObject = approvalrequestdecisions ,GetOriginSAPValueMethod = () => approvalrequest.ApprovalRequestDecisions,NameProperty="ApprovalRequestDecisions"}); 
				}
				return approvalrequestdecisions; 
			} 
		}
		public System.DateTime CreationDate{
			get { return approvalrequest.CreationDate; } 
		}
		public System.DateTime CreationTime{
			get { return approvalrequest.CreationTime; } 
		}
		public int ApprovalTemplatesID{
			get { return approvalrequest.ApprovalTemplatesID; } 
		}
		public int DraftEntry{
			get { return approvalrequest.DraftEntry; } 
		}
		public string DraftType{
			get { return approvalrequest.DraftType; } 
		}
		public void ToXMLFile(System.String bstrFileName) { 
			approvalrequest.ToXMLFile(bstrFileName);
			// Runs only after the COM call returns, so a COM exception skips it.
			Execute(OriginalSapObject, "ToXMLFile"); 
		}
		public System.String ToXMLString() { 
			return approvalrequest.ToXMLString(); 
		}
		public System.String GetXMLSchema() { 
			return approvalrequest.GetXMLSchema(); 
		}
		public void FromXMLFile(System.String bstrFileName) { 
			approvalrequest.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile"); 
		}
		public void FromXMLString(System.String bstrXML) { 
			approvalrequest.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString"); 
		}
        /// <summary>
        ///To implement disposing COM object
        /// </summary>
        public override void DisposeImp()
        {
            // Releases the COM object, then nulls the reference so that GetOriginalSapObject
            // returns null afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
/// <summary>
        ///To implement getting original COM object
        /// </summary>
public override object GetOriginalSapObject()
{
	return approvalrequest;
}
/// <summary>
        ///To implement setting original COM object
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, and the cached child
            // wrappers are left as they are.
            approvalrequest = (SAPbobsCOM.ApprovalRequest)newObject;
        }


	}
}
#pragma warning restore
