/*
 * Pairs an employee ID with the RFID value to assign to that employee.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom
{
    public class RFIDdata
    {
        public int emplID { get; set; }
        public string assignRFID { get; set; }
    }
}
