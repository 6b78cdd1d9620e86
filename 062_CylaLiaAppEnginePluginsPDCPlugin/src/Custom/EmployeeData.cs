/*
 * Links an employee ID to a settings code and an RscCode.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom
{
    public class EmployeeData
    {
        public int EmployeeID { get; set; }
        public string SettingsCode { get; set; }
        public string RscCode { get; set; }
    }
}
