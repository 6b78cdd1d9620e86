/*
 * Holds the collection returned by DepositsService.GetDepositList. The non-generic enumerator
 * yields object, so entries need a cast to DepositParams. Item takes an object index, Add returns
 * a DepositParams, and the collection writes XML but has no From methods.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DepositsParams : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		IEnumerator GetEnumerator ();
		DepositParams Item (object vtIndex);
		DepositParams Add ();
		void ToXMLFile (string bstrFileName);
		string ToXMLString ();
		string GetXMLSchema ();

		// ================================================================
		// Properties
		// ================================================================

		int Count {get;}
	}
}
