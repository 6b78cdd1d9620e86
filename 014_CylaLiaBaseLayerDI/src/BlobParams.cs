/*
 * Parameters holding table, field and file name strings plus a get-only collection of key
 * segments, with XML export and import by file or string.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP()]
    public interface BlobParams: System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
	    CylaLia.BaseLayer.DI.BlobTableKeySegments BlobTableKeySegments{ get; }
	    string Table{ get; set; }
	    string Field{ get; set; }
	    string FileName{ get; set; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
    }
}
