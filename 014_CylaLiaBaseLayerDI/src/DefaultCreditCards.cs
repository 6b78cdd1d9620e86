/*
 * Holds rows of default credit card settings as a row collection: Add adds a row, SetCurrentLine
 * takes a line number and Count gives the total. Code is read-only, while CreditCardCode and
 * CreditAccountCode are settable.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DefaultCreditCards : System.IDisposable, IBaseSap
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
		int CreditCardCode {get; set;}
		string CreditAccountCode {get; set;}
	}
}
