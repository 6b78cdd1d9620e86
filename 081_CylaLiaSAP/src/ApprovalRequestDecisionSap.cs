/*
 * Adapts a SAPbobsCOM ApprovalRequestDecision COM object to the library's ApprovalRequestDecision
 * interface by holding one reference to it and forwarding the approver, remarks, status and XML
 * members. Status crosses between the two enum types through Wrapper.ConvertEnum in both
 * directions. ToXMLFile, FromXMLFile and FromXMLString call the COM method first, then pass the
 * object and the method's name to the base Execute. DisposeImp releases the COM object and clears
 * the reference, so forwarding members can't be used after it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalRequestDecision))]
	internal class ApprovalRequestDecisionSap : BaseCOMBridge, ApprovalRequestDecision
	{

		// Internal usage
		public SAPbobsCOM.ApprovalRequestDecision OriginalSapObject
		{
			get
			{
				return approvalrequestdecision;
			}
			private set
			{
				approvalrequestdecision = value;
			}
		}

		public ApprovalRequestDecisionSap(SAPbobsCOM.ApprovalRequestDecision __approvalrequestdecision)
        {
            approvalrequestdecision = __approvalrequestdecision;
        }

		//Properties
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

		public string ApproverUserName
		{
			get
			{
				return this.approvalrequestdecision.ApproverUserName;
			}
			set
			{
				this.approvalrequestdecision.ApproverUserName = value;
			}
		}

		public string ApproverPassword
		{
			get
			{
				return this.approvalrequestdecision.ApproverPassword;
			}
			set
			{
				this.approvalrequestdecision.ApproverPassword = value;
			}
		}

		public BoApprovalRequestDecisionEnum Status
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<BoApprovalRequestDecisionEnum>(this.approvalrequestdecision.Status);
			}
			set
			{
				this.approvalrequestdecision.Status = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoApprovalRequestDecisionEnum>(value);
			}
		}

		public string Remarks
		{
			get
			{
				return this.approvalrequestdecision.Remarks;
			}
			set
			{
				this.approvalrequestdecision.Remarks = value;
			}
		}
		//Методы
		public void ToXMLFile(string bstrFileName)
		{
			this.approvalrequestdecision.ToXMLFile(bstrFileName);
			Execute(this.OriginalSapObject, "ToXMLFile");
		}

		/// <summary>
		/// Unlike the file and loading methods, ToXMLString and GetXMLSchema return the COM result
		/// without calling Execute.
		/// </summary>
		public string ToXMLString()
		{
			string result;
			result = this.approvalrequestdecision.ToXMLString();
			return result;
		}

		public string GetXMLSchema()
		{
			string result;
			result = this.approvalrequestdecision.GetXMLSchema();
			return result;
		}

		public void FromXMLFile(string bstrFileName)
		{
			this.approvalrequestdecision.FromXMLFile(bstrFileName);
			Execute(this.OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			this.approvalrequestdecision.FromXMLString(bstrXML);
			Execute(this.OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return this.approvalrequestdecision;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The cast goes through dynamic, so an object of the wrong type is rejected only at
			// run time, when the assignment converts it.
			this.approvalrequestdecision = (dynamic)newObject;
		}

		/// <summary>
		/// This is the single backing reference behind OriginalSapObject, GetOriginalSapObject and
		/// SetOriginalSapObject, and it is null after DisposeImp.
		/// </summary>
		private SAPbobsCOM.ApprovalRequestDecision approvalrequestdecision;

		/// <summary>
		/// Token is kept only in this wrapper and is never written to the COM object.
		/// </summary>
		private string token;

	}
}
