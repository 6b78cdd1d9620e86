/*
 * Declares the key for a bin location, settable as AbsEntry or as BinCode, plus XML
 * round-tripping.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BinLocationParams : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; set; }
        
        string BinCode { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
        
        void FromXMLFile(string bstrFileName);
        
        void FromXMLString(string bstrXML);
    }
}
