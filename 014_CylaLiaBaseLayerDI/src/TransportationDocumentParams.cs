/*
 * Key object for a transportation document. It holds only TranspDocNumber, settable here, plus XML
 * round-tripping, and the service's get and cancel calls take it.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface TransportationDocumentParams : IDisposable, IBaseSap
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int TranspDocNumber { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }
}
