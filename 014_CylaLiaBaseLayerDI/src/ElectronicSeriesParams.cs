/*
 * Holds the settable int ElectronicSeries key and can be written to and read from XML.
 */
using System;
namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ElectronicSeriesParams : IDisposable, IBaseSap {
        int ElectronicSeries { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
