/*
 * Identifies a report by code and type, along with a SapUserName and an employee ID.
 */
using System;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom
{
    public class ReportModel
    {
        public string Code { get; set; }
        public string Type { get; set; }
        public string SapUserName { get; set; }
        public int EmployeeID { get; set; }
    }
}
