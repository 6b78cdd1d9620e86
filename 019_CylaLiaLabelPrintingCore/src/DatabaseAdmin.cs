using System;

namespace CylaLia.LabelPrinting.Core
{
    /// <summary>
    /// The service's database profile (da.xml): the service database, its type (9 = HANA, other nonzero = SQL
    /// Server, 0 = not installed), its connection string, the web address and the licence servers.
    /// </summary>
    [Serializable]
    public class DatabaseAdmin
    {
        public string DBName { get; set; }
        public string DBUserName { get; set; }
        public string DBPassword { get; set; }
        public string ServerName { get; set; }
        public int DbType { get; set; }
        public string DBConnectionString { get; set; }
        public string LicenseServerName { get; set; }
        public string CTLicenseServerName { get; set; }
        public string WebServerName { get; set; }
        public string Language { get; set; }
    }
}
