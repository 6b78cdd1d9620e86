/*
 * Wraps an SAP Business One approval-stage approvers collection so callers use the CylaLia
 * ApprovalStageApprovers interface instead of the COM object. Each approver that Item or Add
 * returns is wrapped and recorded in the inherited disposables list, along with a delegate that
 * can fetch its COM value again. DisposeImp releases the held COM reference and leaves the wrapper
 * holding null.
 */
using System;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalStageApprovers))]
	internal class ApprovalStageApproversSap : BaseCom.BaseCOMBridge, ApprovalStageApprovers
	{
		

		/// <summary>
		/// The constructor, SetOriginalSapObject or the private setter sets this COM collection,
		/// and dispose clears it.
		/// </summary>
		private SAPbobsCOM.ApprovalStageApprovers approvalstageapprovers;
		public SAPbobsCOM.ApprovalStageApprovers OriginalSapObject
		{
			get
			{
				return approvalstageapprovers;
			}
			private set
			{
				approvalstageapprovers = value;
			}
		}
		public ApprovalStageApproversSap(SAPbobsCOM.ApprovalStageApprovers __approvalstageapprovers)
		{
			approvalstageapprovers = __approvalstageapprovers;;
		}
		#region Properties

		/// <summary>
		/// Token is stored only in this wrapper and is never passed to the COM object.
		/// </summary>
		private string token;
		public string Token
		{
			get { return token; }
			set { token = value; }
		}
		public int Count
		{
			get { return this.approvalstageapprovers.Count; }
		}
		
		#endregion

		#region Methods
		public ApprovalStageApprover Item(object vtIndex)
		{
			var NewObj = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalStageApprover>(this.approvalstageapprovers.Item(vtIndex), this);
			// The delegate reads the same index again, so the recorded entry can fetch that
			// approver's COM value later.
			this.disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = NewObj, GetOriginSAPValueMethod = () => { return this.approvalstageapprovers.Item(vtIndex); }, NameMethod = "Item" });
			Execute(this.OriginalSapObject, "Item");
						
			return NewObj;
		}
		public ApprovalStageApprover Add()
		{
			var NewObj = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalStageApprover>(this.approvalstageapprovers.Add(), this);
			this.disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = NewObj, GetOriginSAPValueMethod = () => { return this.approvalstageapprovers.Add(); }, NameMethod = "Add" });
			Execute(this.OriginalSapObject, "Add");
						
			return NewObj;
		}
		public void ToXMLFile(string bstrFileName)
		{ 
			this.approvalstageapprovers.ToXMLFile(bstrFileName);
			Execute(this.OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			var retValue = this.approvalstageapprovers.ToXMLString();
			return retValue;
		}
		public string GetXMLSchema()
		{
			var retValue = this.approvalstageapprovers.GetXMLSchema();
			return retValue;
		}
		#endregion

		#region IBaseSap
		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			// After this, any member call that reads the collection, such as Count, meets a null
			// reference.
			this.OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return this.approvalstageapprovers;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check, so an object that is not an
			// ApprovalStageApprovers fails only at run time.
			this.approvalstageapprovers = (dynamic)newObject;
		}
		#endregion

		/// <summary>
		/// Enumeration is not offered, so callers reach items through Count and Item.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
	}
}
