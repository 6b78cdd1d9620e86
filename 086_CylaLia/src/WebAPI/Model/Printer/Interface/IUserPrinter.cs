/*
 * Describes a user's identity, company and employee data together with the printer configured for
 * them.
 */
namespace CylaLia.WebAPI.Model.Printer.Interface
{
    public interface IUserPrinter
    {
        string PrinterNameInSAP { get; }
        string UserName { get; }
        int UserId { get; }
        string CompanyName { get; }
        int EmployeeId { get; }
        int EmployeeDepartmentId { get; }
    }
}
