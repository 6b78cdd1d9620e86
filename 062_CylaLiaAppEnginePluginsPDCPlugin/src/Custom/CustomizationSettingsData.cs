/*
 * Stores one employee's settings entry, made of a code and its data kept as a serialized string.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom
{
    public class CustomizationSettingsData
    {
        public int emplID { get; set; }
        public string code { get; set; }
        public string serializedData { get; set; }
    }
}
