/*
 * Declares the list that GetEmployeeTransferList() returns. It holds EmployeeTransferParams keys,
 * and Item takes an object index whose type the compiler does not check.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeTransfersParams", "N/A", "BO_EmployeeTransfersParams")]
    public interface EmployeeTransfersParams : IDisposable, IBaseSap 
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeeTransferParams Item(Object vtIndex);
        EmployeeTransferParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
