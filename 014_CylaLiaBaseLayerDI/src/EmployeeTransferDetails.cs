/*
 * Declares the detail list exposed by EmployeeTransfer.EmployeeTransferDetails. Add() takes no
 * argument and returns an EmployeeTransferDetail, and the list can be exported to XML but not
 * loaded from it.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeTransferDetails", "N/A", "BO_EmployeeTransferDetails")]
    public interface EmployeeTransferDetails : IDisposable, IBaseSap 
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeeTransferDetail Item(Object vtIndex);
        EmployeeTransferDetail Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
