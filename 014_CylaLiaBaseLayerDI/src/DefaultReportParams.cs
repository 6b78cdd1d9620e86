/*
 * Carries the values of a default report assignment: ReportCode, LayoutCode, an int UserID and a
 * CardCode. All four are settable and round-trip through XML files and strings, and GetXMLSchema
 * returns the schema as a string.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DefaultReportParams : System.IDisposable, IBaseSap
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
        string ReportCode {get; set;}
        string LayoutCode {get; set;}
        int UserID {get; set;}
        string CardCode {get; set;}
    }
}
