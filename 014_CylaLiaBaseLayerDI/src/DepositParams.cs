/*
 * Identifies a deposit for DepositsService get and cancel calls. DepositNumber and AbsEntry, which
 * are read-only on Deposit, are settable here along with Series. AddDeposit returns one, and
 * GetDepositList returns a collection of them.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DepositParams : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		void ToXMLFile (string bstrFileName);
		string ToXMLString ();
		string GetXMLSchema ();
		void FromXMLFile (string bstrFileName);
		void FromXMLString (string bstrXML);

		// ================================================================
		// Properties
		// ================================================================

		int DepositNumber {get; set;}
		int AbsEntry {get; set;}
		int Series {get; set;}
	}
}
