/*
 * Declares a transfer record that holds a list of EmployeeTransferDetail rows. Start and end are
 * each split into a date DateTime and a time DateTime, and TransferID and Status are settable. The
 * detail list is get-only, so rows are added through its Add() rather than by assigning a new
 * list.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    
    [SAP("IEmployeeTransfer", "N/A", "BO_EmployeeTransfer")]
    public interface EmployeeTransfer : IDisposable, IBaseSap 
    {
        int TransferID { get; set; }
        DateTime TransStartDate { get; set; }
        DateTime TransStartTime { get; set; }
        DateTime TransEndDate { get; set; }
        DateTime TransEndTime { get; set; }
        EmployeeTransferStatusEnum Status { get; set; }
        string Comment { get; set; }
        EmployeeTransferDetails EmployeeTransferDetails { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
