/*
 * Holds the collection returned by DNFCodeSetupService.GetDNFCodeSetupList. Entries come from
 * Item, which takes an object index, or from the non-generic enumerator, which yields object and
 * needs a cast to DNFCodeSetupParams. Add also returns a DNFCodeSetupParams.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DNFCodeSetupParamsCollection : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		IEnumerator GetEnumerator ();
		DNFCodeSetupParams Item (object vtIndex);
		DNFCodeSetupParams Add ();
		void ToXMLFile (string bstrFileName);
		string ToXMLString ();
		string GetXMLSchema ();

		// ================================================================
		// Properties
		// ================================================================

		int Count {get;}
	}
}
