/*
 * Declares the role setup service and its data-interface enum. Its methods carry the entity name,
 * unlike the Get/Add/Update/Delete/GetList services beside it, but the flow is the same. A full
 * EmployeeRoleSetup goes in for add and update, and an EmployeeRoleSetupParams key goes in for get
 * and delete and comes back from add.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeRolesSetupService", "N/A", "BO_EmployeeRolesSetupService")]
    public interface EmployeeRolesSetupService : IDisposable, IBaseSap 
    {
        Object GetDataInterface(EmployeeRolesSetupServiceDataInterfaces enumMSDI);
        Object GetDataInterfaceFromXMLFile(string bstrFileName);
        Object GetDataInterfaceFromXMLString(string bstrXMLString);
        EmployeeRoleSetupParams AddEmployeeRoleSetup(EmployeeRoleSetup pIEmployeeRoleSetup);
        void UpdateEmployeeRoleSetup(EmployeeRoleSetup pIEmployeeRoleSetup);
        void DeleteEmployeeRoleSetup(EmployeeRoleSetupParams pIEmployeeRoleSetupParams);
        EmployeeRoleSetup GetEmployeeRoleSetup(EmployeeRoleSetupParams pIEmployeeRoleSetupParams);
        EmployeeRoleSetupParamsCollection GetEmployeeRoleSetupList();
    }
    public enum EmployeeRolesSetupServiceDataInterfaces 
    { 
        erssEmployeeRoleSetup = 0,
        erssEmployeeRoleSetupParamsCollection = 1,
        erssEmployeeRoleSetupParams = 2
    }
}
