/*
 * Holds the two-part key of a log entry, ActionID and LogID, both settable, which GetEcmActionLog
 * takes. It can be written to and read from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface EcmActionLogParams : IDisposable, IBaseSap {
        int ActionID { get; set; }
        int LogID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
