/*
 * Holds a single text Content value, with XML export and import through a file or string.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP()]
    public interface Blob: System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
	    string Content{ get; set; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
    }
}
