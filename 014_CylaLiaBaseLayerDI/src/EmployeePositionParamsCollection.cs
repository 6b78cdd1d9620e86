/*
 * Declares the list that GetList() returns, holding EmployeePositionParams. Item takes an object
 * index, so an int argument is boxed and the compiler checks nothing about the index type.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeePositionParamsCollection", "N/A", "BO_IEmployeePositionParamsCollection")]
    public interface EmployeePositionParamsCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeePositionParams Item(Object vtIndex);
        EmployeePositionParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
