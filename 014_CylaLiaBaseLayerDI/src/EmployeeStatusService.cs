/*
 * Declares the employee status service and its data-interface enum, shaped like the position
 * service. Full EmployeeStatus records go into Add and Update, and EmployeeStatusParams keys go
 * into Get and Delete and come out of Add. GetList returns a list of keys.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeStatusService", "N/A", "BO_IEmployeeStatusService")]
    public interface EmployeeStatusService : IDisposable, IBaseSap 
    {
        Object GetDataInterface(EmployeeStatusServiceDataInterfaces enumMSDI);
        Object GetDataInterfaceFromXMLFile(string bstrFileName);
        Object GetDataInterfaceFromXMLString(string bstrXMLString);
        EmployeeStatus Get(EmployeeStatusParams pIEmployeeStatusParams);
        EmployeeStatusParams Add(EmployeeStatus pIEmployeeStatus);
        void Update(EmployeeStatus pIEmployeeStatus);
        void Delete(EmployeeStatusParams pIEmployeeStatusParams);
        EmployeeStatusParamsCollection GetList();
    }
    public enum EmployeeStatusServiceDataInterfaces 
    { 
        essEmployeeStatus = 0,
        essEmployeeStatusParamsCollection = 1,
        essEmployeeStatusParams = 2
    }
}
