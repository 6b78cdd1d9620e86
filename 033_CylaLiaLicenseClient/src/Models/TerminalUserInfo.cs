/*
 * Password-free terminal user record returned by GetTerminalsUsers; SapName is the only property
 * not initialized, so it starts null.
 */
namespace CylaLia.License.Client.Models
{
    public class TerminalUserInfo
    {
        public TerminalUserInfo()
        {
            UserCode = "";
            EmployeeName = "";
            IsActive = false;
        }

        public string UserCode { get; set; }
        
        public string EmployeeName { get; set; }

        public string SapName { get; set; }


        public bool IsActive { get; set; }
    }
}
