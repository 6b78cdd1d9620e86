/*
 * Holds one default element as a read-only int Code and a settable Name, with XML round-trip
 * methods. DefaultElementsforCRService takes it for Add and returns it from Get. Code can be set
 * only on the params type.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DefaultElementsforCR : System.IDisposable, IBaseSap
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

		int Code {get;}
		string Name {get; set;}
	}
}
