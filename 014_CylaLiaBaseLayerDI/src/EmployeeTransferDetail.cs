/*
 * Declares one employee's entry in a transfer. TransferID is read-only here though settable on
 * EmployeeTransfer, and each entry has its own EmployeeID, date, time and comment. Its status
 * comes from EmployeeTransferProcessingStatusEnum rather than the transfer-level enum.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeTransferDetail", "N/A", "BO_EmployeeTransferDetail")]
    public interface EmployeeTransferDetail : IDisposable, IBaseSap 
    {
        int TransferID { get; }
        int EmployeeID { get; set; }
        DateTime TransferedDate { get; set; }
        DateTime TransferedTime { get; set; }
        EmployeeTransferProcessingStatusEnum Status { get; set; }
        string Comment { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
