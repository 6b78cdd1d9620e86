/*
 * Holds rows of document defaults, handled through Add, SetCurrentLine and Count. Code is
 * read-only and ObjectType is a settable string. The print, rounding and keyboard options are
 * BoYesNoEnum flags, and NoofCopies and NoofCopiesforManualDoc are two separate int copy counts.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DefaultDocuments : System.IDisposable, IBaseSap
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
		string Code {get;}
		string ObjectType {get; set;}
		int NoofCopies {get; set;}
		BoYesNoEnum AddPrint {get; set;}
		BoYesNoEnum AddExport {get; set;}
		BoYesNoEnum TotalsRounding {get; set;}
		string PermanentRemark {get; set;}
		BoYesNoEnum PrintTotals {get; set;}
		BoYesNoEnum PrintVendorCatalogNo {get; set;}
		BoYesNoEnum PrintDiscountData {get; set;}
		int NoofCopiesforManualDoc {get; set;}
		BoYesNoEnum EnglishKeyboardEnteringItem {get; set;}
		BoYesNoEnum EnglishKeyboardEnteringBPC {get; set;}
	}
}
