/*
 * Associates a printer name with an employee ID for label settings.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom
{
    public class LabelSettings
    {

        public string Printer { get; set; }
        public int EmplID { get; set; }
    }
}
