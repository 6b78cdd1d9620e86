/*
 * Identifies a DNF code setup for DNFCodeSetupService get and delete calls. AbsEntry is settable,
 * while NCMCode and DNFCode are read-only here. AddDNFCodeSetup returns one of these for a newly
 * added row.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DNFCodeSetupParams : System.IDisposable, IBaseSap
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

		int AbsEntry {get; set;}
		int NCMCode {get;}
		string DNFCode {get;}
	}
}
