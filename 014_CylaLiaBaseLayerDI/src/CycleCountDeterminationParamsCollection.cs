/*
 * Holds the params list returned by CycleCountDeterminationsService.GetList. GetEnumerator is
 * non-generic, so foreach yields object and each entry needs a cast. Item takes an object index
 * and Add returns a CycleCountDeterminationParams. The collection can be written to XML but has no
 * From methods.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface CycleCountDeterminationParamsCollection : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		IEnumerator GetEnumerator ();
		CycleCountDeterminationParams Item (object vtIndex);
		CycleCountDeterminationParams Add ();
		void ToXMLFile (string bstrFileName);
		string ToXMLString ();
		string GetXMLSchema ();

		// ================================================================
		// Properties
		// ================================================================

		int Count {get;}
	}
}
