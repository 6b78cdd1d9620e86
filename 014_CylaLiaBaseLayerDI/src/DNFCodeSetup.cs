/*
 * Holds one DNF code setup row that links an int NCMCode to a DNFCode string, a UoM string and a
 * double Factor, with XML round-trip methods. AbsEntry is read-only here and is settable on
 * DNFCodeSetupParams, which DNFCodeSetupService takes for get and delete.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DNFCodeSetup : System.IDisposable, IBaseSap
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

		int AbsEntry {get;}
		int NCMCode {get; set;}
		string DNFCode {get; set;}
		string UoM {get; set;}
		double Factor {get; set;}
	}
}
