/*
 * Describes one electronic protocol entry, with its protocol code, generation type, mapping ID,
 * confirmation text and related documents. TestingMode can only be read, and the entry can be
 * written to and read from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ElectronicProtocol : IDisposable, IBaseSap {
        ElectronicDocProtocolCodeEnum ProtocolCode { get; set; }
        ElectronicDocGenTypeEnum GenerationType { get; set; }
        int MappingID { get; set; }
        BoYesNoEnum TestingMode { get; }
        /// <summary>
        /// This is typed as RelatedDocumentCollection, whereas ElectronicProtocols uses
        /// RelatedDocuments.
        /// </summary>
        RelatedDocumentCollection RelatedDocuments { get; }
        string Confirmation { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
