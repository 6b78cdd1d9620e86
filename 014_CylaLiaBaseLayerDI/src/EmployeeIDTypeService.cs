/*
 * Declares the employee ID type service and its data-interface enum. Add takes a full
 * EmployeeIDType and returns a params key, and Get and Delete both take such a key. A round trip
 * is therefore Add, then Get with the key Add returned.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeIDTypeService", "N/A", "BO_IEmployeeIDTypeService")]
    public interface EmployeeIDTypeService : IDisposable, IBaseSap 
    {
        Object GetDataInterface(EmployeeIDTypeServiceDataInterfaces enumMSDI);
        Object GetDataInterfaceFromXMLFile(string bstrFileName);
        Object GetDataInterfaceFromXMLString(string bstrXMLString);
        EmployeeIDTypeParams Add(EmployeeIDType pIEmployeeIDType);
        void Update(EmployeeIDType pIEmployeeIDType);
        void Delete(EmployeeIDTypeParams pIEmployeeIDTypeParams);
        EmployeeIDType Get(EmployeeIDTypeParams pIEmployeeIDTypeParams);
        EmployeeIDTypeParamsCollection GetList();
    }
    /// <summary>
    /// Only three values, 0 to 2, are defined; casting any other int gives an enum value with no
    /// named member, which C# allows without error.
    /// </summary>
    public enum EmployeeIDTypeServiceDataInterfaces 
    { 
        eidtsEmployeeIDType = 0,
        eidtsEmployeeIDTypeParamsCollection = 1,
        eidtsEmployeeIDTypeParams = 2
    }
}
