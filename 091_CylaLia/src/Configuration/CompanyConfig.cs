/*
 * Plain data classes for the JSON configuration: a company entry names a server and a database and
 * lists its users, and a server address entry carries an enable flag.
 */
using System.Collections.Generic;

namespace CylaLia.Configuration
{
    public class CompanyConfig
    {
        public CompanyConfig()
        {
            Users = new List<WMSUserSSettings>();
        }

        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public List<WMSUserSSettings> Users { get; set; }
    }

    public class ServerAdressConfig
    {
        public ServerAdressConfig()
        {
        }

        public string ServerAdress { get; set; }
        public bool Enable { get; set; }
    }
}
