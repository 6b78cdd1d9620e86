/*
 * Declares a position record. PositionID is read-only while Name and Description are settable, and
 * the whole object can be written to or loaded from an XML file or string.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeePosition", "N/A", "BO_EmployeePosition")]
    public interface EmployeePosition : IDisposable, IBaseSap
    {
        int PositionID { get; }
        string Name { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
