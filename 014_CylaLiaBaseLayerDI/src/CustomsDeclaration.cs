/*
 * Holds one customs declaration as plain data that round-trips through XML files and strings, and
 * GetXMLSchema returns the schema as a string. The interface has no save methods of its own;
 * CustomsDeclarationService takes it for add and update calls.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface CustomsDeclaration : System.IDisposable, IBaseSap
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
		DateTime Date {get; set;}
		string CustomsBroker {get; set;}
		string DocNum {get; set;}
		DateTime DocDate {get; set;}
		string SupplyNum {get; set;}
		DateTime SupplyDate {get; set;}
		string CustomsTerminal {get; set;}
		string PaymentKey {get; set;}
		/// <summary>
		/// User fields here are typed as Fields, not as the UserFields type that record objects
		/// such as Currencies expose.
		/// </summary>
		Fields UserFields {get;}
	}
}
