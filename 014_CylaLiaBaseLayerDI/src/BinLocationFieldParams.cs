/*
 * Declares the key for a bin location field: a single settable AbsEntry, plus XML round-tripping.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BinLocationFieldParams : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; set; }
        
        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
        
        void FromXMLFile(string bstrFileName);
        
        void FromXMLString(string bstrXML);
    }
}
