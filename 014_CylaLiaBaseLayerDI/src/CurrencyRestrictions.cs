/*
 * Exposes currency restriction lines as a row collection: Add adds a row, SetCurrentLine takes a
 * line number and Count reports the rows. Only CurrencyCode and Choose are settable;
 * PaymentMethodCode and CurrencyName are read-only.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface CurrencyRestrictions : System.IDisposable, IBaseSap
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
		string PaymentMethodCode {get;}
		string CurrencyCode {get; set;}
		string CurrencyName {get;}
		BoYesNoEnum Choose {get; set;}
	}
}
