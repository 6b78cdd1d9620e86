/*
 * Holds the document-based lookup key, made of Protocol, SourceType and SourceObject, that
 * GetEcmActionByDoc takes. It can be written to and read from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface EcmActionDocParams : IDisposable, IBaseSap {
        string Protocol { get; set; }
        string SourceType { get; set; }
        int SourceObject { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
