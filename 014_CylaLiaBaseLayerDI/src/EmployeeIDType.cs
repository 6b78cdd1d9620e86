/*
 * Declares an employee ID type whose only data is the settable IDType string, with XML import and
 * export. EmployeesInfo also has a string IDType property.
 */
using System;

namespace CylaLia.BaseLayer.DI {

    [SAP("IEmployeeIDType", "N/A", "BO_EmployeeIDType")]
    public interface EmployeeIDType : IDisposable, IBaseSap 
    {
        string IDType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
