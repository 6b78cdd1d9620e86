/*
 * Carries only CCDNum, the string that CustomsDeclarationService uses to identify a declaration.
 * AddCustomsDeclaration returns one, and GetCustomsDeclaration and DeleteCustomsDeclaration take
 * one. It serializes to and from XML like the declaration itself.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface CustomsDeclarationParams : System.IDisposable, IBaseSap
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

		string CCDNum {get; set;}
	}
}
