/*
 * Holds the collection of DeductionTaxSubGroupParams entries returned by
 * GetDeductionTaxSubGroupList. The non-generic enumerator yields object, so each entry needs a
 * cast. Item accepts an object index, Add returns a new entry, and the collection writes to XML
 * only.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DeductionTaxSubGroupsParams : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		IEnumerator GetEnumerator ();
		DeductionTaxSubGroupParams Item (object vtIndex);
		DeductionTaxSubGroupParams Add ();
		void ToXMLFile (string bstrFileName);
		string ToXMLString ();
		string GetXMLSchema ();

		// ================================================================
		// Properties
		// ================================================================

		int Count {get;}
	}
}
