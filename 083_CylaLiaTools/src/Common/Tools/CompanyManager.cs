/*
 * Holds the company, database and server names, read from configuration through ConfigReader when
 * the single shared instance is first created. SetCompany replaces all three in memory and writes
 * them back to configuration. Through doLogOut it reports whether any of the three differed from
 * the values held before.
 */
using CylaLia.Tools.Config;
using CylaLia.Tools.Desktop;

namespace CylaLia.Tools.Common.Tools
{
    public class CompanyManager
    {
        private static CompanyManager _manager { get; set; }

        public static CompanyManager Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new CompanyManager();
                }
                return _manager;
            }
        }

        public CompanyManager()
        {
            LoadCompanyDetails();
        }

        public string CompanyName { get; set; }

        public string DatabaseName { get; set; }

        public string ServerName { get; set; }

        private void LoadCompanyDetails()
        {
            IWMSConfiguration configReader = new ConfigReader();

            this.CompanyName = configReader.ReadValue("CompanyName");
            this.DatabaseName = configReader.ReadValue("DatabaseName");
            this.ServerName = configReader.ReadValue("ServerName");
        }

        public void SetCompany(string companyName, string dataBaseName, string serverName, out bool doLogOut)
        {
            doLogOut = false;
            // The comparison is ordinal and case-sensitive. A change in any one name is enough:
            // the same company and database with a new server still gives true.
            if (!CompanyName.Equals(companyName) || !DatabaseName.Equals(dataBaseName) || !ServerName.Equals(serverName))
            {
                doLogOut = true;
            }

            // The values are stored and saved even when nothing changed and doLogOut stays false.
            CompanyName = companyName;
            DatabaseName = dataBaseName;
            ServerName = serverName;
            IWMSConfiguration configReader = new ConfigReader();
            configReader.SetValue("CompanyName", companyName);
            configReader.SetValue("DatabaseName", dataBaseName);
            configReader.SetValue("ServerName", serverName);
        }
    }
}
