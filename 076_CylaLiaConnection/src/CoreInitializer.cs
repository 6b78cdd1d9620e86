/*
 * Brings up the core connection layer for the session named by a token: it looks the server
 * connection up in the Core2 connection manager, copies its credentials into a Credentials object
 * held by ConnectionHolder, and builds the DI connection on top of the already open company
 * object. After that it starts the data layer against the CT licence server if one is configured.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.Core.Connection;
using CylaLia.Core.Connection.Factory;
using CylaLia.Core.DI.Database;
using Credentials = CylaLia.Core.Connection.Credentials;

namespace CylaLia.Connection
{
    public static class CoreInitializer
    {
        public static void Initialize(string token)
        {
            var serverConnection = Core2.Connection.ConnectionManager.GetConnection(token);
            InitializeCoreConnection(serverConnection, token);
            InitializCoreDataLayer(serverConnection.Credentials.CT_LicenceServer, token);
        }

        private static void InitializeCoreConnection(BaseLayer.Connection.IDIConnection company, string token)
        {
            ConnectionHolder.ConType = Core.Connection.ConnectionType.DI;
            ConnectionHolder.InitializeEventWatcher = false;
            Credentials credentials = new Credentials();

            credentials.SetServer(company.Credentials.Server);
            credentials.SetDatabaseServerType((SAPbobsCOM.BoDataServerTypes)ConfigurationWMS.WMSConfiguration.Manager.DbServerType);
            credentials.SetLicenceServer(company.Credentials.SAP_LicenceServer);
            // Language is carried over by enum name, so the source value's name must exist in
            // BoSuppLangs or Enum.Parse throws.
            credentials.SetLanguage((SAPbobsCOM.BoSuppLangs)System.Enum.Parse(typeof(SAPbobsCOM.BoSuppLangs), company.Credentials.Language.ToString()));
            credentials.SetCompany(company.Credentials.CompanyDB);
            credentials.SetSapUserName(company.Credentials.UserName);
            credentials.SetSapPassword(company.Credentials.Password);

            // Only HANA maps to DatabaseType.Hana; any other server type is treated as SQL.
            if (credentials.GetDatabaseServerType() == SAPbobsCOM.BoDataServerTypes.dst_HANADB)
                ConnectionHolder.DbType = DatabaseType.Hana;
            else
                ConnectionHolder.DbType = DatabaseType.SQL;

            ConnectionHolder.ConnectionInfo = credentials;
            DIConnectionFactory diConnFactory = ConnectionHolder.DIConnection;
            diConnFactory.CreateBasedOnExistingConnection(Core2.Connection.ConnectionManager.GetCompany(company.Token).GetCompany(), credentials, token);
        }

        /// <summary>
        /// The licence server is host or host:port; "lic:40000" gives port 40000, "lic" alone gives
        /// the default 30002, and a null or empty value skips data layer setup.
        /// </summary>
        private static void InitializCoreDataLayer(string ctLicenseServer, string token)
        {
            if (string.IsNullOrEmpty(ctLicenseServer))
                return;

            string[] ctLicenseServerParts = ctLicenseServer.Split(':');
            string ctLicServer = ctLicenseServerParts[0];
            string ctLicPort = ctLicenseServerParts.Length == 1 ? "30002" : ctLicenseServerParts[1];
            DataLayer.InitializeConnectionSilent(token, ctLicServer, ctLicPort);
        }
    }
}
