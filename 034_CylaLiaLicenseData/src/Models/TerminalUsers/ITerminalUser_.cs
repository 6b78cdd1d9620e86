/*
 * Contract for a terminal user: a code, employee credentials, SAP credentials and an active flag.
 */
using System;

namespace CylaLia.License.Data.Models.TerminalUsers
{
    public interface ITerminalUser_
    {
        String UserCode { get; set; }
        String EmployeeName { get; set; }
        String EmployeePassword { get; set; }
        String SapName { get; set; }
        String SapPassword { get; set; }
        Boolean IsActive { get; set; }
    }
}
