/*
 * Mirrors EmployeePosition with writability reversed. PositionID is settable, since it is the key
 * passed to Get and Delete, while Name and Description are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeePositionParams", "N/A")]
    public interface EmployeePositionParams : IDisposable, IBaseSap
    {
        int PositionID { get; set; }
        string Name { get; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
