/*
 * Declares the role rows reached through EmployeesInfo.EmployeeRolesInfo, each pairing an int
 * RoleID with an EmployeeID. SetCurrentLine(int) is the only member that takes an index.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmployeeRolesInfo", "N/A", "BO_EmployeeRolesInfo")]
    public interface EmployeeRolesInfo : IDisposable, IBaseSap 
    {
        int RoleID { get; set; }
        int EmployeeID { get; set; }
        int LineNum { get; }
        UserFields UserFields { get; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }
}
