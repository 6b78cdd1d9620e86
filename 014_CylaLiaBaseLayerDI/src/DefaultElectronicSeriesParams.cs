/*
 * Pairs an int Series with an int ElectronicSeries, both settable, and round-trips them through
 * XML files and strings. GetXMLSchema returns the schema as a string.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DefaultElectronicSeriesParams : System.IDisposable, IBaseSap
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

		int Series {get; set;}
		int ElectronicSeries {get; set;}
	}
}
