/*
 * Looks up a user's language in the loaded WMS configuration through a lazily created singleton
 * that holds no state, and falls back to English when nothing is found.
 */
using System.Linq;

namespace CylaLia.Configuration
{
    public class WMSConfigurationHelper
    {
        private static WMSConfigurationHelper _manager;

        public static WMSConfigurationHelper Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new WMSConfigurationHelper();
                }
                return _manager;
            }
        }

        public string GetUserLanguager(string serverName, string databaseName, string wmsUserName)
        {
            // Server and database names must match exactly, while the user name ignores case, so
            // "ADMIN" finds "admin"; a missing company, user list, user or language yields null.
            var lang = CylaLia.ConfigurationWMS.WMSConfiguration.Manager.Companies.FirstOrDefault(prp => prp.ServerName.Equals(serverName) && prp.DatabaseName.Equals(databaseName))?.Users?.FirstOrDefault(prp => prp.Name.Equals(wmsUserName, System.StringComparison.InvariantCultureIgnoreCase))?.Language;
            if (string.IsNullOrEmpty(lang))
            {
                return "en";
            }

            return lang;
        }
    }
}
