/*
 * Adapts a SAP DI API StockTransfer_ApprovalRequests COM object to the CylaLia base-layer
 * interface, forwarding most property reads and writes straight to the held object. The object
 * arrives through the constructor and can be replaced through SetOriginalSapObject. DisposeImp
 * releases the COM object and clears the field.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.StockTransfer_ApprovalRequests))]
	internal class StockTransfer_ApprovalRequestsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.StockTransfer_ApprovalRequests, IBaseSap
	{
		private SAPbobsCOM.StockTransfer_ApprovalRequests stocktransfer_approvalrequests;
		private string rin;

		[Log]
		public SAPbobsCOM.StockTransfer_ApprovalRequests OriginalSapObject
		{
			get => stocktransfer_approvalrequests;
			private set => stocktransfer_approvalrequests = value;
		}

		public StockTransfer_ApprovalRequestsSap(SAPbobsCOM.StockTransfer_ApprovalRequests __stocktransfer_approvalrequests)
		{
			OriginalSapObject = __stocktransfer_approvalrequests;
		}

		/// <summary>
		/// Token lives only in this wrapper and is never written to the SAP object.
		/// </summary>
		public string Token
		{
			get => rin;
			set => rin = value;
		}

		public int Count => stocktransfer_approvalrequests.Count;

		public int ApprovalTemplatesID => stocktransfer_approvalrequests.ApprovalTemplatesID;

		public string Remarks
		{
			set { stocktransfer_approvalrequests.Remarks = value; }
			get => stocktransfer_approvalrequests.Remarks;
		}

		public string ApprovalTemplatesName => stocktransfer_approvalrequests.ApprovalTemplatesName;

		/// <summary>
		/// The SAP enum is boxed and converted by Wrapper.ConvertEnum into the base-layer
		/// BoYesNoEnum.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum ActiveForUpdate => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>((object) stocktransfer_approvalrequests.ActiveForUpdate);

        [Log]
		public void SetCurrentLine(int LineNum)
		{
			stocktransfer_approvalrequests.SetCurrentLine(LineNum);
			// Runs only after the SAP cursor has moved, passing this method's name to the base
			// Execute.
			Execute(OriginalSapObject, nameof(SetCurrentLine));
		}

		public override void DisposeImp()
		{
			// Releases the COM reference first, then nulls the field, so GetOriginalSapObject
			// returns null afterwards.
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return stocktransfer_approvalrequests;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic assignment checks the type only at run time, so an incompatible object
			// fails here instead of at compile time.
			stocktransfer_approvalrequests = (dynamic) newObject;
		}
	}
}
