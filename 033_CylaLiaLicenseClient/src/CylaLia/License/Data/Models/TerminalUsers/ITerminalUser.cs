/*
 * Declares the contract of a terminal user record: code, employee name, SapName and an active
 * flag.
 */
namespace CylaLia.License.Data.Models.TerminalUsers
{
    public interface ITerminalUser
    {
        string UserCode { get; set; }

        string EmployeeName { get; set; }

        string SapName { get; set; }


        bool IsActive { get; set; }
    }
}
