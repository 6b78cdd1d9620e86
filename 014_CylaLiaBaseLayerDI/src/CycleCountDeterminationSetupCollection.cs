/*
 * Holds the rows exposed by CycleCountDetermination.CycleCountDeterminationSetupCollection. The
 * enumerator is non-generic, so foreach yields object and each item needs a cast. Item takes an
 * object index and Add returns a CycleCountDeterminationSetup. The collection can be written to
 * XML but not read back from it.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface CycleCountDeterminationSetupCollection : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		IEnumerator GetEnumerator ();
		CycleCountDeterminationSetup Item (object vtIndex);
		CycleCountDeterminationSetup Add ();
		void ToXMLFile (string bstrFileName);
		string ToXMLString ();
		string GetXMLSchema ();

		// ================================================================
		// Properties
		// ================================================================

		int Count {get;}
	}
}
