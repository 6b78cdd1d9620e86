/*
 * Key object for a BOE document type: only DocEntry can be set, and DocType is read back; the
 * service's Get and Delete calls take it.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEDocumentTypeParams : System.IDisposable, IBaseSap
    {
        int DocEntry { get; set; }
        string DocType { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
