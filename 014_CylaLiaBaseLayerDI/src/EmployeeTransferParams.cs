/*
 * Serves as the key object for transfers, carrying only TransferID plus XML methods.
 * GetEmployeeTransfer and DeleteEmployeeTransfer take it, and AddEmployeeTransfer returns it.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeTransferParams", "N/A", "BO_EmployeeTransferParams")]
    public interface EmployeeTransferParams : IDisposable, IBaseSap 
    {
        int TransferID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
