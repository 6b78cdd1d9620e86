/*
 * Holds the basic task details for an item: its code and description, quantity, unit of measure
 * and resource name.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask
{
    public class BaseTaskInformation
    {
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public double Qty { get; set; }
        public string UOM { get; set; }
        public string ResourceName { get; set; }
    }
}
