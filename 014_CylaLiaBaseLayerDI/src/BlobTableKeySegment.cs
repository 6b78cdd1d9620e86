/*
 * One settable name and value pair used as a key segment, convertible to and from XML as a file or
 * string.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP()]
    public interface BlobTableKeySegment: System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
	    string Name{ get; set; }
	    string Value{ get; set; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
    }
}
