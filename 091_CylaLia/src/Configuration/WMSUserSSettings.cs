/*
 * Holds one user's name, language code and enable flag within a company entry.
 */
namespace CylaLia.Configuration
{
    public class WMSUserSSettings
    {
        public WMSUserSSettings()
        {
        }

        public string Name { get; set; }
        public string Language { get; set; }
        public bool Enable { get; set; }
    }
}
