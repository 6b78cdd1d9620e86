/*
 * Holds the rows behind DeductionTaxHierarchies.Lines: Add adds a row, SetCurrentLine takes a line
 * number and Count reports the rows. RowNumber is read-only, and DeductionPercent is an int here,
 * unlike the double on the header.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DeductionTaxHierarchies_Lines : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		void Add ();
		void SetCurrentLine (int LineNum);

		// ================================================================
		// Properties
		// ================================================================

		int Count {get;}
		UserFields UserFields {get;}
		int RowNumber {get;}
		int DeductionPercent {get; set;}
		double MaximumTotal {get; set;}
	}
}
