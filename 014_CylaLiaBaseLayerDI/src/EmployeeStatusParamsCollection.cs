/*
 * Declares the list that EmployeeStatusService.GetList() returns. Its enumerator is non-generic,
 * so elements arrive as object and a foreach with an EmployeeStatusParams variable casts each one.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeStatusParamsCollection", "N/A", "BO_IEmployeeStatusParamsCollection")]
    public interface EmployeeStatusParamsCollection : IDisposable, IBaseSap 
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeeStatusParams Item(Object vtIndex);
        EmployeeStatusParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
