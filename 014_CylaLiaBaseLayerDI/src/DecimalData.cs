/*
 * Carries a double Value together with a RoundingContextEnum Context and a Currency string, all
 * settable, plus XML round-trip methods. The rounding context and the currency travel with the
 * number instead of being implied by the caller.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DecimalData : System.IDisposable, IBaseSap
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
		double Value {get; set;}
		RoundingContextEnum Context {get; set;}
		string Currency {get; set;}
	}
}
