/*
 * Internal read-only contract that exposes a user's name and id, company, employee, department and
 * printer name.
 */
namespace CylaLia.ProcessForce.API.PrintLabels
{
    interface IUserPrinter
    {
        string UserName { get; }
        int UserId { get; }
        string CompanyName { get; }
        int EmployeeId { get; }
        int EmployeeDepartmentId { get; }
        string PrinterNameInSAP { get; }
    }
}
