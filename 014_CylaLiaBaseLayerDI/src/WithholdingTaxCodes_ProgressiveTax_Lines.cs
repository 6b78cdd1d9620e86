/*
 * Declares a line set of progressive tax bands, each with TaxRate, MinAmount and MaxAmount doubles
 * and UserFields. It is navigated with Count and SetCurrentLine and changed with Add and Delete.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WithholdingTaxCodes_ProgressiveTax_Lines : IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		UserFields UserFields { get; }

		double TaxRate { get; set; }

		double MinAmount { get; set; }

		double MaxAmount { get; set; }

		#endregion

		#region Public methods

		void Add();

		void Delete();

		/// <param name="LineNum">System.Int32</param>
		void SetCurrentLine(int LineNum);

		#endregion
	}
}
