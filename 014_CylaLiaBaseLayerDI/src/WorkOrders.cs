/*
 * Declares a work order record with a get-only Lines collection, dates, orderer and receiver text,
 * and totals. GetByKey takes an int key, Add, Update and Cancel return an int, and SaveXML,
 * SaveToFile and GetAsXML write XML. No Remove member is declared.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WorkOrders : System.IDisposable, IBaseSap
	{
		#region Public properties

		DataBrowser Browser { get; }

		WorkOrder_Lines Lines { get; }

		BoWorkOrderStat Status { get; set; }

		/// <summary>
		/// Canceled has no setter, and the interface exposes Cancel instead.
		/// </summary>
		BoYesNoEnum Canceled { get; }

		DateTime OrderDate { get; set; }

		DateTime WorkStartDate { get; set; }

		DateTime ExpectedCompletionDate { get; set; }

		DateTime WorkFinishDate { get; set; }

		string ReceiverName { get; set; }

		string OrdererCode { get; set; }

		string OrdererName { get; set; }

		string CustomerRefNo { get; set; }

		/// <summary>
		/// OrderTotal and TotalCurrency are get-only, while the header WorkSum further down is
		/// settable.
		/// </summary>
		double OrderTotal { get; }

		string TotalCurrency { get; }

		DateTime GenerationTime { get; set; }

		string Comment { get; set; }

		int InstructionNumber { get; }

		int ContactPerson { get; set; }

		int Series { get; set; }

		string ActiveAccountCode { get; set; }

		double WorkSum { get; set; }

		string JournalRemarks { get; set; }

		int PriceListNum { get; set; }

		int FinancialPeriod { get; }

		UserFields UserFields { get; }

		/// <summary>
		/// OrderNum is get-only, and GetByKey takes an int named WkoKey.
		/// </summary>
		int OrderNum { get; }

		#endregion

		#region Public methods

		/// <returns>System.Int32</returns>
		int Add();

		/// <param name="WkoKey">System.Int32</param>
		/// <returns>System.Boolean</returns>
		bool GetByKey(int WkoKey);

		/// <returns>System.Int32</returns>
		int Update();

		/// <param name="FileName">System.String</param>
		void SaveXML(ref string FileName);

		/// <returns>System.Int32</returns>
		int Cancel();

		/// <returns>System.String</returns>
		string GetAsXML();

		/// <param name="FileName">System.String</param>
		void SaveToFile(string FileName);

		#endregion
	}
}
