/*
 * Declares the key for an attribute. It has the same members as BinLocationAttribute, but AbsEntry
 * is settable here so a caller can name the entry to load.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BinLocationAttributeParams : System.IDisposable, IBaseSap
    {
        int Attribute { get; set; }
		
		string Code { get; set; }
		
		int AbsEntry { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
        
        void FromXMLFile(string bstrFileName);
        
        void FromXMLString(string bstrXML);
    }
}
