/*
 * Serves as the key object for statuses. StatusId is its one settable member, so a caller sets it
 * before Get or Delete, while Name and Description are get-only.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeStatusParams", "N/A")]
    public interface EmployeeStatusParams : IDisposable, IBaseSap 
    {
        int StatusId { get; set; }
        string Name { get; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
