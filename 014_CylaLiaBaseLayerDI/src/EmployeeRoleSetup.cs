/*
 * Declares a role setup record. TypeID is read-only, Name and Description are settable, and the
 * XML methods write the record out or load it in.
 */
using System;

namespace CylaLia.BaseLayer.DI {

    [SAP("IEmployeeRoleSetup", "N/A", "BO_EmployeeRoleSetup")]
    public interface EmployeeRoleSetup : IDisposable, IBaseSap 
    {
        int TypeID { get; }
        string Name { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
