/*
 * Serves as the key object for role setups. TypeID is settable and Name is read-only, and it has
 * no Description, so among these types only the full EmployeeRoleSetup exposes one.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeRoleSetupParams", "N/A", "BO_EmployeeRoleSetupParams")]
    public interface EmployeeRoleSetupParams : IDisposable, IBaseSap
    {
        int TypeID { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
