/*
 * Identifies a default element for DefaultElementsforCRService.Get. Code is settable here, unlike
 * on DefaultElementsforCR, and Name is read-only. The service's Add returns one of these for the
 * new element.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DefaultElementsforCRParams : System.IDisposable, IBaseSap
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

		int Code {get; set;}
		string Name {get;}
	}
}
