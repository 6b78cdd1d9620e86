/*
 * Declares a list of EmployeeFullNamesParams. GetEnumerator returns a non-generic IEnumerator, so
 * foreach (EmployeeFullNamesParams p in list) casts each object element and throws
 * InvalidCastException on a mismatch.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeFullNamesParamsCollection", "Purchase Opertations Layer N/A")]
    public interface EmployeeFullNamesParamsCollection : IDisposable, IBaseSap 
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeeFullNamesParams Item(Object vtIndex);
        EmployeeFullNamesParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
