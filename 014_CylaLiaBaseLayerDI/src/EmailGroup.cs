/*
 * Holds an e-mail group's code and name, both of which can be set, and can be written to and read
 * from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface EmailGroup : IDisposable, IBaseSap {
        string EmailGroupCode { get; set; }
        string EmailGroupName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
