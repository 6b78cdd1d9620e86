/*
 * Wraps a SAPbobsCOM sales opportunity: the opportunity type is converted between the SAPbobsCOM
 * enum and the wrapper enum in both directions, and the update date and time are read-only. Add,
 * Update and Remove run the COM call directly when TransactionManager reports an open transaction
 * for Token. Otherwise they run it through SingleExecutionWithoutTransaction with the same Token.
 */
using System;

using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using SO = SAPbobsCOM;

namespace CylaLia.SAP
{
	partial class SalesOpportunitiesSap : BaseCOMBridge, SalesOpportunities
	{
		public OpportunityTypeEnum OpportunityType
		{
			get
			{
				return salesopportunities.OpportunityType.ConvertEnum<OpportunityTypeEnum>();
			}
			set
			{
				salesopportunities.OpportunityType = value.ConvertEnum<SO.OpportunityTypeEnum>();
			}
		}
		public DateTime UpdateDate
		{
			get
			{
				return salesopportunities.UpdateDate;
			}
		}
		public DateTime UpdateTime
		{
			get
			{
				return salesopportunities.UpdateTime;
			}
		}

		public int Add()
		{
			if (TransactionManager.InTransaction(Token))
			{
				int result = salesopportunities.Add();
				// Execute runs after the COM call, and the COM return code is passed back
				// unchanged without being checked here.
				this.Execute(OriginalSapObject, "Add");
				return result;
			}
			else
			return TransactionManager.SingleExecutionWithoutTransaction(() =>
			{
				int result = salesopportunities.Add();
				this.Execute(OriginalSapObject, "Add");
				return result;
			},Token);
		}

		/// <summary>
		/// Unlike the write methods, this call does not go through TransactionManager, and FileName
		/// is passed by ref straight to the COM method.
		/// </summary>
		public void SaveXML(ref string FileName)
		{
			salesopportunities.SaveXML(ref FileName);
			this.Execute(OriginalSapObject, "SaveXML");
		}

		public int Update()
		{
			// Branches on the open transaction for Token in the same way as Add.
			if (TransactionManager.InTransaction(Token))
			{
				int result = salesopportunities.Update();
				this.Execute(OriginalSapObject, "Update");
				return result;
			}
			else
				return TransactionManager.SingleExecutionWithoutTransaction(() =>
				{
					int result = salesopportunities.Update();
					this.Execute(OriginalSapObject, "Update");
					return result;
				}, Token);
		}

		public int Remove()
		{
			// Branches on the open transaction for Token in the same way as Add.
			if (TransactionManager.InTransaction(Token))
			{
				int result = salesopportunities.Remove();
				this.Execute(OriginalSapObject, "Remove");
				return result;
			}
			else
				return TransactionManager.SingleExecutionWithoutTransaction(() =>
				{
					int result = salesopportunities.Remove();
					this.Execute(OriginalSapObject, "Remove");
					return result;
				}, Token);
		}
	}
}
