/*
 * Declares a bin location attribute value with a settable attribute number and code, a read-only
 * AbsEntry, and XML round-tripping.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BinLocationAttribute : System.IDisposable, IBaseSap
    {
        int Attribute { get; set; }
		
		string Code { get; set; }
		
		int AbsEntry { get; }

		void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
        
        void FromXMLFile(string bstrFileName);
        
        void FromXMLString(string bstrXML);
    }
}
