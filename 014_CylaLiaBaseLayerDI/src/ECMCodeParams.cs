/*
 * Holds the settable AbsEntry key that each ElectronicCommunicationActionService method except
 * UpdateAction takes, and it can be written to and read from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ECMCodeParams : IDisposable, IBaseSap {
        int AbsEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
