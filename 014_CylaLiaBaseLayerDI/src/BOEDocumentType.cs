/*
 * Full BOEDocumentType record: DocEntry is read-only here, while DocType and DocDescription can be
 * edited, and the whole record converts to and from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEDocumentType : System.IDisposable, IBaseSap
    {
        int DocEntry { get; }
        string DocType { get; set; }
        string DocDescription { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
