/*
 * Declares an employee status record. StatusId is read-only, Name and Description are settable,
 * and the record can be written to or loaded from XML, while the service's Add hands back the key.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    
    [SAP("IEmployeeStatus", "N/A", "BO_EmployeeStatus")]
    public interface EmployeeStatus : IDisposable, IBaseSap 
    {
        int StatusId { get; }
        string Name { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
