/*
 * Read-only user context for printing: user name and id, company, employee and department ids, and
 * PrinterNameInSAP.
 */
namespace CylaLia.WebAPI.Model.Printer.Interface
{
    public interface IUserPrinter
    {
        string UserName { get; }

        int UserId { get; }

        string CompanyName { get; }

        int EmployeeId { get; }

        int EmployeeDepartmentId { get; }

        string PrinterNameInSAP { get; }
    }
}
