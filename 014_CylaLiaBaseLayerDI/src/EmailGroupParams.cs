/*
 * Declares the key object for email groups. EmailGroupCode is settable and EmailGroupName is
 * read-only, and the object can be written to or loaded from an XML file or string.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmailGroupParams", "N/A")]
    public interface EmailGroupParams : IDisposable, IBaseSap {
        string EmailGroupCode { get; set; }
        string EmailGroupName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
