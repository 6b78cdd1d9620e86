/*
 * One booked quantity line, tagged with a reason code, a reason type and a time type.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask
{
    public class TimeRegisterLine
    {
        public string ReasonCode { get; set; }
        public string TimeType { get; set; }
        public double Quantity { get; set; }
        public string ReasonType { get; set; }
    }
}
