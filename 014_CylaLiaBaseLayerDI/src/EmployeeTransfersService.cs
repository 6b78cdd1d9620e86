/*
 * Declares the transfer service and its data-interface enum. Transfers go in whole through
 * AddEmployeeTransfer and UpdateEmployeeTransfer, come out by key through GetEmployeeTransfer, and
 * are listed as keys.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeTransfersService", "N/A", "BO_IEmployeeTransfersService")]
    public interface EmployeeTransfersService : IDisposable, IBaseSap 
    {
    Object GetDataInterface(EmployeeTransfersServiceDataInterfaces enumMSDI);
    Object GetDataInterfaceFromXMLFile(string bstrFileName);
    Object GetDataInterfaceFromXMLString(string bstrXMLString);
    EmployeeTransfer GetEmployeeTransfer(EmployeeTransferParams pIEmployeeTransferParams);
    EmployeeTransferParams AddEmployeeTransfer(EmployeeTransfer pIEmployeeTransfer);
    void UpdateEmployeeTransfer(EmployeeTransfer pIEmployeeTransfer);
        void DeleteEmployeeTransfer(EmployeeTransferParams pIEmployeeTransferParams);
        EmployeeTransfersParams GetEmployeeTransferList();
    }
    /// <summary>
    /// Has five values, unlike the three or two of the other services here: the detail list (1) and
    /// a single detail (2) sit between the transfer (0) and its key types (3, 4), and each number
    /// is fixed explicitly.
    /// </summary>
    public enum EmployeeTransfersServiceDataInterfaces 
    { 
        etsEmployeeTransfer = 0,
        etsEmployeeTransferDetails = 1,
        etsEmployeeTransferDetail = 2,
        etsEmployeeTransfersParams = 3,
        etsEmployeeTransferParams = 4
    }
}
