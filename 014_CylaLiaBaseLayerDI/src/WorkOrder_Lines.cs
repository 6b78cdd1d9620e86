/*
 * Declares the lines of a work order. Count and SetCurrentLine navigate by number and Add appends
 * a line. Each line carries item, quantity, price, currency, warehouse, account and work sum
 * fields, and there is no Delete member.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WorkOrder_Lines : IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		int RowNumber { get; }

		string ItemCode { get; set; }

		string ItemDescription { get; }

		double ItemQuantity { get; set; }

		double ItemPrice { get; set; }

		string PriceCurrency { get; set; }

		string ItemWarehouse { get; set; }

		string ActiveAccountCode { get; set; }

		double WorkSum { get; set; }

		UserFields UserFields { get; }

		#endregion

		#region Public methods

		void Add();

		/// <param name="LineNum">System.Int32</param>
		void SetCurrentLine(int LineNum);

		#endregion
	}
}
