namespace CylaLia.License.Data.Models.TerminalUsers
{
    /// <summary>
    /// Terminal user holding both employee and SAP login fields.
    /// </summary>
    public interface ITerminalUser_
    {
        string UserCode { get; set; }
        string EmployeeName { get; set; }
        string EmployeePassword { get; set; }

        string SapName { get; set; }
        string SapPassword { get; set; }
        bool IsActive { get; set; }
    }
}
