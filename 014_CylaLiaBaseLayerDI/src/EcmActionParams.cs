/*
 * Holds the settable ActionID key that GetEcmAction takes, and it can be written to and read from
 * XML.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface EcmActionParams : IDisposable, IBaseSap {
        int ActionID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
