/*
 * Holds the settings needed to open a database connection: login, licence and SLD servers, server,
 * company database, server type and language. These are exposed through ICredentials as plain
 * read-write properties. The PostSharp [Log] aspect on the class logs member calls.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP.DbConnection
{
    [Log]
    public class Credentials : ICredentials
    {
        public string UserName { get => userName; set => userName = value; }
        /// <summary>
        /// Excluded from the class-wide logging so the password value is not written to logs
        /// through this property.
        /// </summary>
        [Log(AttributeExclude = true)]
        public string Password { get => password; set => password = value; }
        public string CT_LicenceServer { get => cT_LicenceServer; set => cT_LicenceServer = value; }
        public string SAP_LicenceServer { get => sAP_LicenceServer; set => sAP_LicenceServer = value; }
        public string SLDServer { get => sLDServer; set => sLDServer = value; }
        public string Server { get => server; set => server = value; }
        public string CompanyDB { get => companyDB; set => companyDB = value; }
        public BoDataServerTypes ServerType { get => serverType; set => serverType = value; }
        public BoSuppLangs Language { get => language; set => language = value; }

        /// <summary>
        /// Backing fields have no validation, so null or empty strings are stored as given; unset
        /// fields stay null, and the enum fields hold their zero value.
        /// </summary>
        string userName;
        string password;
        string cT_LicenceServer;
        string sAP_LicenceServer;
        string sLDServer;
        string server;
        string companyDB;
        BoDataServerTypes serverType;
        BoSuppLangs language;
    }
}
