/*
 * Serves as the key object for the ID type service and carries only the IDType string. Its member
 * list is identical to EmployeeIDType's, yet the compiler will not convert between the two types.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeIDTypeParams", "N/A")]
    public interface EmployeeIDTypeParams : IDisposable, IBaseSap 
    {
        string IDType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
