/*
 * Declares the list from GetEmployeeRoleSetupList(), holding EmployeeRoleSetupParams entries. It
 * offers Count, enumeration, Item(object) and Add(), and supports XML export only.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    
    
    [SAP("IEmployeeRoleSetupParamsCollection", "N/A", "BO_EmployeeRoleSetupParamsCollection")]
    public interface EmployeeRoleSetupParamsCollection : IDisposable, IBaseSap 
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeeRoleSetupParams Item(Object vtIndex);
        EmployeeRoleSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
