/*
 * Declares a line set of value ranges, each with ValueFrom, WTaxToBeDeductible and Rate doubles
 * plus UserFields. It is navigated with Count and SetCurrentLine and changed with Add and Delete.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WithholdingTaxCodes_ValueRange_Lines : IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		UserFields UserFields { get; }

		double ValueFrom { get; set; }

		double WTaxToBeDeductible { get; set; }

		double Rate { get; set; }

		#endregion

		#region Public methods

		void Add();

		void Delete();

		/// <param name="LineNum">System.Int32</param>
		void SetCurrentLine(int LineNum);

		#endregion
	}
}
