/*
 * Holds per-server, per-database login data loaded from an XML file under CommonApplicationData
 * and hands out encrypted copies. LoadCredentials deserializes the file into shared state under a
 * lock. GetDbCredentialsnew looks up the server and database there, stores a fresh random salt in
 * that database via DatabaseTools, and returns the login encrypted with that salt plus the
 * identifier the store returned. One lazily created instance serves all callers.
 */
using CylaLia.LicenseServer.API.Tools;
using CylaLia.License.Data.Models.DatabaseCredentials;
using CylaLia.License.Data.Tools;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CylaLia.LicenseServer.API.Tools;

namespace CylaLia.LicenseServer.API.Managers.DataBase
{
    using NLog;
    internal class DataBaseLicenceManager
    {

        public static bool IsRunning = true;

        private const int SECONDS_TO_FREE_DB_CREDENTIONALS = 600;

        private const string DATABASE_SALT_KEY = "DatabaseUserNameString1";

        private const int MILISECONDS_TO_CHECK_FOR_OLD_ENTRIES = 30000;

        private CylaLia.LicenseServer.API.Tools.DatabaseTools databaseTools;
        private DatabaseCredentials _dbcredentials;
        private XmlSerializer dbSerializer;
        private static Logger log = LogManager.GetLogger("CTLicenseServer");
        private static DataBaseLicenceManager instance;
        /// <summary>
        /// Created on first access; the private constructor keeps other code from making more.
        /// </summary>
        public static DataBaseLicenceManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new DataBaseLicenceManager();
                return instance;
            }
        }
        protected readonly object _syncLock = new object();

        private DataBaseLicenceManager()
        {
            databaseTools = new DatabaseTools(string.Empty,log);
            _dbcredentials = new DatabaseCredentials();
            dbSerializer = new XmlSerializer(typeof(DatabaseCredentials));
        }

        /// <summary>
        /// Recomputed on each read, giving CompanyData.xml inside the CompanyLicenses service
        /// directory under CommonApplicationData.
        /// </summary>
        public string DatabaseCredentialsProp
        {
            get
            {
                // CommonApplicationData - C:\\ProgramData
                string commonApplicationDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string databaseCredentialFolder = FileManager.CreateLicenceServiceDataDirectory(commonApplicationDataFolder, "CompanyLicenses");
                return Path.Combine(databaseCredentialFolder, "CompanyData.xml");
            }
        }

        public void LoadCredentials()
        {
            lock (_syncLock)
            {
                try
                {
                    // A missing file keeps whatever credentials were loaded before, or the empty
                    // set from the constructor.
                    if (File.Exists(DatabaseCredentialsProp))
                    {
                        log.Debug("Loading database credentials...");
                        using (var fileStream = File.OpenRead(DatabaseCredentialsProp))
                        {
                            try
                            {
                                _dbcredentials = dbSerializer.Deserialize(fileStream) as DatabaseCredentials;
                            }
                            catch (Exception)
                            {
                                // An unreadable or malformed file resets the state to an empty set
                                // instead of failing.
                                _dbcredentials = new DatabaseCredentials();
                            }

                        }
                    }
                }
                catch (Exception exception)
                {
                    // Errors opening the file are logged and rethrown to the caller, which here is
                    // the controller constructor.
                    log.Error(exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// Counts null arguments: 2 when the server is unknown (the database lookup is then null
        /// too), and 1 when only the database is missing.
        /// </summary>
        private int getDbCredentialsFaultCode(object server, object company)
        {
            int i = 0;
            if (server == null)
                i = i + 1;
            if (company == null)
                i = i + 1;
            return i;
        }

        internal string[] GetDbCredentialsnew(string companyName, string serverAddress)
        {
            // Both matches ignore case and take the first hit; companyName is compared against
            // DatabaseName.
            var serverCredentials = _dbcredentials.Servers?.FirstOrDefault(c => c.DatabaseServerAddress.Equals(serverAddress, StringComparison.InvariantCultureIgnoreCase));
            var databaseCreds = serverCredentials?.Companies.FirstOrDefault(d => d.DatabaseName.Equals(companyName, StringComparison.InvariantCultureIgnoreCase));

            if (serverCredentials == null || databaseCreds == null)
            {
                var faultcode = getDbCredentialsFaultCode(serverCredentials, databaseCreds);

                var msg = string.Format("There is no matching DatabaseName and ServerName in configuration file. [{0}][{1}] code:{2}", companyName, serverAddress, faultcode);

                log.Error(msg);
                // Thrown before the try block, so it is logged once rather than again by the catch
                // below.
                throw new Exception(msg);
            }

            try
            {
                // A new 20-character salt each call, stored in the target database and used for
                // this response's encryption.
                string salt = CylaLia.LicenseServer.API.Tools.Utilities.RandomString(20);
                using (IDbConnection connection = databaseTools.CreateConnection(serverCredentials, databaseCreds))
                {
                    var guid = databaseTools.SaveSecretInDb(salt, connection, databaseCreds.DatabaseName);
                    var encryptedCredentials = DatabaseCredentials.EncryptCredentialsWithSalt(databaseCreds.DatabaseUserNameString, databaseCreds.DatabasePasswordString, salt);
                    // Result layout: the two values from EncryptCredentialsWithSalt in their
                    // returned order, then the identifier from SaveSecretInDb.
                    return new String[] { encryptedCredentials[0],
                    encryptedCredentials[1],
                    guid};
                }
            }
            catch (Exception exception)
            {
                log.Error(exception);
                throw;
            }
        }
    }
}
