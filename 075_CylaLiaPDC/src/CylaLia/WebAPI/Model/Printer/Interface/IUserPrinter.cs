/*
 * Read-only user, company and employee details plus a printer name, for implementers to supply.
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
