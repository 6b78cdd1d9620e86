/*
 * Declares the key for BatchNumberDetailsService. It holds a settable DocEntry, matching the
 * read-only DocEntry on BatchNumberDetail, plus XML round-tripping.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BatchNumberDetailParams : System.IDisposable, IBaseSap
    {
        int DocEntry { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
        
        void FromXMLFile(string bstrFileName);
        
        void FromXMLString(string bstrXML);
    }
}
