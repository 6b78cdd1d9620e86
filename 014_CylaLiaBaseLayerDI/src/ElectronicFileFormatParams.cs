/*
 * Serves as the key for reading or deleting a file format. It carries a settable FormatID and Name
 * and can be written to and read from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ElectronicFileFormatParams : IDisposable, IBaseSap {
        int FormatID { get; set; }
        string Name { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
