/*
 * Declares the position service and its data-interface enum. Position records go in through Add
 * and Update, and keys come back from Add and GetList. Get and Delete take a key, so a caller
 * needs a params object with PositionID set before fetching or deleting.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeePositionService", "N/A", "BO_IEmployeePositionService")]
    public interface EmployeePositionService : IDisposable, IBaseSap
    {
        Object GetDataInterface(EmployeePositionServiceDataInterfaces enumMSDI);
        Object GetDataInterfaceFromXMLFile(string bstrFileName);
       Object GetDataInterfaceFromXMLString(string bstrXMLString);
       EmployeePosition Get(EmployeePositionParams pIEmployeePositionParams);
       EmployeePositionParams Add(EmployeePosition pIEmployeePosition);
       void Update(EmployeePosition pIEmployeePosition);
        void Delete(EmployeePositionParams pIEmployeePositionParams);
        EmployeePositionParamsCollection GetList();
    }
    public enum EmployeePositionServiceDataInterfaces 
    { 
        epsEmployeePosition = 0,
        epsEmployeePositionParamsCollection = 1,
        epsEmployeePositionParams = 2
    }
}
