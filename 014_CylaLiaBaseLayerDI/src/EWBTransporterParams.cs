/*
 * Serves as the key for reading or deleting a transporter, and it is what AddTransporter returns.
 * Only AbsEntry can be set, while code, name and ID are read-only copies.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface EWBTransporterParams : IDisposable, IBaseSap {
        int AbsEntry { get; set; }
        string TransporterCode { get; }
        string TransporterName { get; }
        string TransporterID { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
