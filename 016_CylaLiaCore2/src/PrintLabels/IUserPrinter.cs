/*
 * Internal, get-only contract exposing user, company, employee and department identifiers plus a
 * printer name.
 */
namespace CylaLia.Core2.PrintLabels
{
    internal interface IUserPrinter
    {
        string UserName { get; }
        int UserId { get; }
        string CompanyName { get; }
        int EmployeeId { get; }
        int EmployeeDepartmentId { get; }
        string PrinterNameInSAP { get; }
    }
}
